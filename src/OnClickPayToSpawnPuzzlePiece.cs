/*
 * A dialog button that spends dozer dollars to spawn a puzzle piece. The dialog's parameter list
 * supplies the board identifier, the cost and a completion callback. On click, a player below the
 * cost gets the insufficient dozer dollars dialog instead; otherwise the cost is spent, the
 * callback runs and the dialogs above the puzzle board close. The static dialog manager is shared
 * by every instance and must be set through init before the first click.
 */
using UnityEngine;
using System.Collections.Generic;
using EZData;

public class OnClickPayToSpawnPuzzlePiece : MonoBehaviour, IDialogCallbacks
{
	/// <summary>
	/// Name handed to close_up_to_dialog once the piece is paid for.
	/// </summary>
	private const string TOP_LEVEL_PUZZLE_BOARD_DIALOG_NAME = "PuzzleCarnivalScrollBase";

	[SerializeField] private GameObject m_insufficient_dozer_dollars_dialog_prefab = null;

	private static DialogManager s_dialog_manager = null;

	private System.Action m_purchase_complete_callback;

	private string m_puzzle_board_identifier;
	private int m_dozer_dollar_cost;
	private Texture m_game_icon_round;

	void IDialogCallbacks.on_create() {}
	void IDialogCallbacks.on_destroy() {}
	/// <summary>
	/// Each parameter is optional: a missing key leaves its field as it was, so the cost stays 0
	/// and the callback null unless supplied. A value of the wrong type throws on the cast.
	/// </summary>
	void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list)
	{
		object value;
		if (param_list.TryGetValue(DialogParamType.PuzzleBoardIdentifier, out value)) { m_puzzle_board_identifier = (string)value; }
		if (param_list.TryGetValue(DialogParamType.DozerDollarCost, out value)) { m_dozer_dollar_cost = (int)value; }
		if (param_list.TryGetValue(DialogParamType.PieceSpawnedWithDozerDollarCallback, out value)) { m_purchase_complete_callback = (System.Action)value; }
	}

	void IDialogCallbacks.on_enable() {}
	void IDialogCallbacks.on_disable() {}
	
	void IDialogCallbacks.on_showing() {}
	void IDialogCallbacks.on_shown() {}
	
	void IDialogCallbacks.on_covering() {}
	void IDialogCallbacks.on_covered() {}
	
	void IDialogCallbacks.on_uncovering() {}
	void IDialogCallbacks.on_uncovered() {}
	
	void IDialogCallbacks.on_hiding() {}
	void IDialogCallbacks.on_hidden() {}

	private void Awake()
	{
		validity_checks();
	}

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
	}

	public static void init(DialogManager dialog_manager)
	{
		s_dialog_manager = dialog_manager;
	}

	public void OnClick()
	{
		if (s_dialog_manager == null)
		{
			Debug.LogError("s_dialog_manager is null! Have you called init?");
			return;
		}

		// Short of dozer dollars: the dialog that leads to the dozer dollar shop
		if (DozerDollarManager.DozerDollars < m_dozer_dollar_cost)
		{
			// Reached only when the balance is strictly below the cost; a balance of 5 against a
			// cost of 5 falls through and pays.
			s_dialog_manager.open_dialog(m_insufficient_dozer_dollars_dialog_prefab, DialogManager.ClosedDialog.Other);
			return;
		}

		// The board identifier goes with the spend so it is recorded against the SpawnPuzzlePiece
		// spend type.
		DozerDollarManager.instance.spend_dozer_dollars(m_dozer_dollar_cost, DozerDollarManager.SpendType.SpawnPuzzlePiece, m_puzzle_board_identifier);

		if (m_purchase_complete_callback != null)
		{
			m_purchase_complete_callback();
		}

		// Paid: the dialogs above the puzzle board close
		s_dialog_manager.close_up_to_dialog(TOP_LEVEL_PUZZLE_BOARD_DIALOG_NAME);
	}
}
