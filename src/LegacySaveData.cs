/// <summary>
/// Legacy puzzle setup hooks called by ItemStorage.patch_legacy_data; both bodies are empty.
/// </summary>
public static class LegacySaveData
{
	public static void setup_puzzle_board_data()
	{
	}

	public static void setup_puzzle_item_data()
	{
	}
}
