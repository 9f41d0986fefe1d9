/*
 * Dialog kinds whose last showing BaseDialogManager keeps, for spacing offers apart.
 */
public enum DialogType
{
	PURCHASE_STANDARD,
} // DialogType
