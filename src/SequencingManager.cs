/*
 * SequencingManager.cs - the special sequences of the machine: which coin types the player has
 * unlocked, which sequences are unlocked, playing one of them, and whether a toilet topper is
 * equipped. ItemSequenceData names the sequences, ToiletTopper the toppers.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemSequenceData
{
	public enum PayloadSpecialSequence
	{
		Commode_Crystal
	} // PayloadSpecialSequence
} // ItemSequenceData

//===========================================================
public class ToiletTopper
{
	public enum Type
	{
		NONE,
		COMMODE_CRYSTAL
	} // Type
} // ToiletTopper

//===========================================================
public class SequencingManager : MonoBehaviour
{
	[System.Serializable]
	private class SequenceData
	{
		public ItemSequenceData.PayloadSpecialSequence sequence;
		public Coin.Type unlocked_by_coin_type;
		public GameObject sequence_object;
	} // SequenceData

	public static SequencingManager instance = null;

	[SerializeField] private SequenceData[] m_sequences = new SequenceData[0];

	private HashSet<Coin.Type> m_unlocked_coin_types = new HashSet<Coin.Type>();

	//===========================================================
	private void Awake()
	{
		instance = this;

		return;
	} // Awake()

	//===========================================================
	// Collecting a coin of a type unlocks the sequences of that type.
	//===========================================================
	public void unlock_coin_type(Coin.Type coin_type)
	{
		m_unlocked_coin_types.Add(coin_type);

		return;
	} // unlock_coin_type()

	//===========================================================
	public bool is_toilet_topper_equipped(ToiletTopper.Type topper_type)
	{
		return TopperManager.instance != null && TopperManager.instance.EquippedTopper == topper_type;
	} // is_toilet_topper_equipped()

	//===========================================================
	// Plays the sequence from its start, once, if the coin type it needs is unlocked.
	//===========================================================
	public void play_single_sequence_if_unlocked(ItemSequenceData.PayloadSpecialSequence sequence)
	{
		foreach (SequenceData sequence_data in m_sequences)
		{
			if (sequence_data.sequence == sequence &&
				m_unlocked_coin_types.Contains(sequence_data.unlocked_by_coin_type) &&
				sequence_data.sequence_object != null)
			{
				sequence_data.sequence_object.SetActive(false);
				sequence_data.sequence_object.SetActive(true);
			}
		}

		return;
	} // play_single_sequence_if_unlocked()
} // SequencingManager
