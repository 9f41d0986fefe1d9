/*
 * The prompts (dialogs asked for by type) that the dialog manager can show.
 */

public enum PromptTypes
{
	COLLECTION_MANAGER,
	HIGH_WIN_PROMPT,
	SPIN_WON_BIG_DIALOG,
	SPIN_WON_BLAST_OFF_DIALOG,
} // PromptTypes
