// Stand-in for the PlayHaven ad plug-in's types: no content is ever shown, so no reward is granted.
namespace PlayHaven
{
	public class Reward
	{
		public int get_quantity()
		{
			return 0;
		}

		public string get_type()
		{
			return string.Empty;
		}
	} // Reward

	public class Error
	{
	} // Error

	public enum DismissType
	{
	} // DismissType
}
