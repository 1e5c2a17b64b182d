/*
 * Spider form; Player matches this class name to pick the spider_ animator flags.
 */
using UnityEngine;

public class Player_Spider : Player {
}
