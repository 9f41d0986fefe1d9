/*
 * Common functions of the game: text helpers (replace, comma-separated values), writing a text file
 * on the device, broadcasting a message through the scene, and putting a dialog in place of the main
 * menu.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class GJCommonFunctions
{
	private const char CSV_SEPARATOR = ',';
	private const char CSV_QUOTE = '"';

	//==========================================================================================

	public static string replace_all(string text, string old_value, string new_value)
	{
		return text.Replace(old_value, new_value);
	} // replace_all()

	//==========================================================================================

	/// <summary>
	/// Joins the fields into one comma-separated line, quoting fields that hold a comma or a quote.
	/// </summary>
	public static string csv_join(string[] fields)
	{
		StringBuilder line = new StringBuilder();

		for (int i = 0; i < fields.Length; ++i)
		{
			if (i > 0)
			{
				line.Append(CSV_SEPARATOR);
			} // if

			string field = fields[i] ?? "";

			if (field.IndexOf(CSV_SEPARATOR) >= 0 || field.IndexOf(CSV_QUOTE) >= 0)
			{
				line.Append(CSV_QUOTE);
				line.Append(field.Replace("\"", "\"\""));
				line.Append(CSV_QUOTE);
			} // if
			else
			{
				line.Append(field);
			} // else
		} // for

		return line.ToString();
	} // csv_join()

	//==========================================================================================

	/// <summary>
	/// Splits a comma-separated line made by csv_join back into its fields.
	/// </summary>
	public static string[] csv_split(string line)
	{
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool in_quotes = false;

		for (int i = 0; i < line.Length; ++i)
		{
			char c = line[i];

			if (in_quotes)
			{
				if (c == CSV_QUOTE && i + 1 < line.Length && line[i + 1] == CSV_QUOTE)
				{
					field.Append(CSV_QUOTE);
					++i;
				} // if
				else if (c == CSV_QUOTE)
				{
					in_quotes = false;
				} // else if
				else
				{
					field.Append(c);
				} // else
			} // if
			else if (c == CSV_QUOTE)
			{
				in_quotes = true;
			} // else if
			else if (c == CSV_SEPARATOR)
			{
				fields.Add(field.ToString());
				field.Length = 0;
			} // else if
			else
			{
				field.Append(c);
			} // else
		} // for

		fields.Add(field.ToString());

		return fields.ToArray();
	} // csv_split()

	//==========================================================================================

	/// <summary>
	/// Writes the text to a file of that name in the persistent data folder of the device.
	/// </summary>
	public static void create_text_file_on_device(string file_name, string text)
	{
		File.WriteAllText(Path.Combine(Application.persistentDataPath, file_name), text);

		return;
	} // create_text_file_on_device()

	//==========================================================================================

	/// <summary>
	/// Sends the message to every active game object of the scene that has no parent, and down to
	/// all their children.
	/// </summary>
	public static void broadcast_message_to_children(string message, object parameter)
	{
		foreach (Object found in Object.FindObjectsOfType(typeof(GameObject)))
		{
			GameObject game_object = found as GameObject;

			if (game_object != null && game_object.transform.parent == null)
			{
				game_object.BroadcastMessage(message, parameter, SendMessageOptions.DontRequireReceiver);
			} // if
		} // foreach

		return;
	} // broadcast_message_to_children()

	//==========================================================================================

	/// <summary>
	/// Closes the dialogs that are open over the main menu and shows the dialog of the prompt.
	/// </summary>
	public static void replace_main_menu_with_dialog(PromptTypes prompt)
	{
		DialogManager dialog_manager = Object.FindObjectOfType<DialogManager>();

		if (dialog_manager == null)
		{
			return;
		} // if

		dialog_manager.close_all_dialogs();
		dialog_manager.show(prompt);

		return;
	} // replace_main_menu_with_dialog()
} // GJCommonFunctions
