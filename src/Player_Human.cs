/*
 * Human form; Player reads this class name to pick the human_ animator flags.
 */
using UnityEngine;

public class Player_Human : Player {
}
