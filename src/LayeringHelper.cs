/*
 * Helpers for the naming and layering of dialog objects.
 */

public static class LayeringHelper
{
	//==========================================================================
	// True when the text ends with a digit, as in the unique dialog names "Name#".
	public static bool is_number_in_end_of_string(string text)
	{
		return !string.IsNullOrEmpty(text) && char.IsDigit(text[text.Length - 1]);
	} // is_number_in_end_of_string()
} // LayeringHelper
