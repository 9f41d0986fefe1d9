/*
 * Configuration.cs - the settings component on the CONFIGURATION object of the scene: how many
 * stages the machine has and whether it keeps the legacy storage of its starting stage.
 */
using UnityEngine;

public class Configuration : MonoBehaviour
{
	public bool legacy_starting_stage_storage = false;
	public int stage_no_count = 1;
} // Configuration
