/*
 * Application info asset, loaded from the resources by sGame.
 */
using UnityEngine;

public class AppInfo : ScriptableObject
{
} // AppInfo
