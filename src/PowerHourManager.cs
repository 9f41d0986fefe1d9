/*
 * Scene component of the power hour, found next to Main.
 */
using UnityEngine;

public class PowerHourManager : MonoBehaviour
{
} // PowerHourManager
