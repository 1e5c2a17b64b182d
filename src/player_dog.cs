/*
 * Dog form; Player matches this class name to drive the dog_ animator flags.
 */
using UnityEngine;

public class Player_Dog : Player {
}
