/*
 * Uses the base joystick behaviour unchanged and adds no members.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : Joystick
{
}
