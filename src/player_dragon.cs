/*
 * Dragon form; the only type name for which Player sets fireResistance.
 */
using UnityEngine;

public class Player_Dragon : Player {
}
