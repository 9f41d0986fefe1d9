/*
 * BonusTestTimer.cs - the timer of the bonus tests of the original machine.
 */
using UnityEngine;

public class BonusTestTimer : MonoBehaviour
{
} // BonusTestTimer
