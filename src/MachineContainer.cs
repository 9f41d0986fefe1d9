/*
 * Holds the machine the player plays on, for the parts of the game that need it.
 */
using UnityEngine;

public class MachineContainer : MonoBehaviour
{
	public static Machine main_machine = null;

	[SerializeField] private Machine m_machine;

	//==========================================================================
	private void Awake()
	{
		MachineContainer.main_machine = m_machine;

		return;
	} // Awake()
} // MachineContainer
