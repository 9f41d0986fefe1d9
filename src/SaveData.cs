/*
 * Saved sets of named variables, kept through SaveLoad in PlayerPrefs. A set is registered under a
 * key (registered_set) and read back with registered_get; each variable is saved as text and read
 * back as the type asked for. A SaveData object is one saved record whose strings can be read.
 */
using System.Globalization;

public static class SaveDataConstants
{
	public const string INDEX = "index";

	public enum VariableType
	{
		String,
		Int,
		UInt,
		Float,
		Bool,
	} // VariableType
} // SaveDataConstants

public class SaveData
{
	private const string REGISTERED_SUFFIX = ".registered";

	/// <summary>
	/// Whose data a set is: the player's (moves with the player) or the device's.
	/// </summary>
	public enum Context
	{
		Player,
		Device,
	} // Context

	/// <summary>
	/// Thrown when a set that was never registered is asked for.
	/// </summary>
	public class SaveDataException : System.Exception
	{
		public SaveDataException(string message) : base(message)
		{
		} // SaveDataException()
	} // SaveDataException

	/// <summary>
	/// The variables of one registered set.
	/// </summary>
	public class RegisteredSetVariables
	{
		private readonly string m_set_key;

		public RegisteredSetVariables(string set_key)
		{
			m_set_key = set_key;
		} // RegisteredSetVariables()

		//======================================================================================

		public void set_variable(string name, object value, SaveDataConstants.VariableType type = SaveDataConstants.VariableType.String)
		{
			SaveLoad.set_string(m_set_key + "." + name, System.Convert.ToString(value, CultureInfo.InvariantCulture));

			return;
		} // set_variable()

		//======================================================================================

		/// <summary>
		/// The saved variable as the type asked for (boxed), or that type's default when it was never saved.
		/// </summary>
		public object get_variable(string name, SaveDataConstants.VariableType type)
		{
			string text = SaveLoad.get_string(m_set_key + "." + name, "");

			switch (type)
			{
				case SaveDataConstants.VariableType.Int:
					return text == "" ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
				case SaveDataConstants.VariableType.UInt:
					return text == "" ? 0u : uint.Parse(text, CultureInfo.InvariantCulture);
				case SaveDataConstants.VariableType.Float:
					return text == "" ? 0.0f : float.Parse(text, CultureInfo.InvariantCulture);
				case SaveDataConstants.VariableType.Bool:
					return text == "" ? false : bool.Parse(text);
				default:
					return text;
			} // switch
		} // get_variable()
	} // RegisteredSetVariables

	private readonly string m_record_key;

	/// <summary>
	/// The saved record under the key.
	/// </summary>
	public SaveData(string record_key)
	{
		m_record_key = record_key;
	} // SaveData()

	//==========================================================================================

	public string get_string(string name)
	{
		return SaveLoad.get_string(m_record_key + "." + name, "");
	} // get_string()

	//==========================================================================================

	/// <summary>
	/// Whether a set is registered under the key for the context.
	/// </summary>
	public static bool is_key_valid(string key, Context context)
	{
		return !string.IsNullOrEmpty(key) && SaveLoad.get_bool(context_key(key, context) + REGISTERED_SUFFIX, false);
	} // is_key_valid()

	//==========================================================================================

	/// <summary>
	/// The player's set registered under the key; throws SaveDataException when there is none.
	/// </summary>
	public static RegisteredSetVariables registered_get(string key)
	{
		if (!is_key_valid(key, Context.Player))
		{
			throw new SaveDataException("No set is registered under '" + key + "'");
		} // if

		return new RegisteredSetVariables(context_key(key, Context.Player));
	} // registered_get()

	//==========================================================================================

	/// <summary>
	/// Registers the player's set under the key (if it is not yet) and returns it.
	/// </summary>
	public static RegisteredSetVariables registered_set(string key)
	{
		SaveLoad.set_bool(context_key(key, Context.Player) + REGISTERED_SUFFIX, true);

		return new RegisteredSetVariables(context_key(key, Context.Player));
	} // registered_set()

	//==========================================================================================

	private static string context_key(string key, Context context)
	{
		return context.ToString() + "." + key;
	} // context_key()
} // SaveData
