/*
 * Two static damage flags, false by default; the boss tests set them per level.
 */
using UnityEngine;

public class CharacterController2D : MonoBehaviour
{
    public static bool DamageBoost = false;
    public static bool DamageActive = false;
}
