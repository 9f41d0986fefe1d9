/*
 * The vault of the game's counted things (the lines played, for one), each kept by its name.
 */
using System.Collections.Generic;

// A counted thing of the vault.
public class RSVaultObject
{
	public string Name;
	public int Amount;

	//==========================================================================
	public RSVaultObject(string name, int amount)
	{
		Name = name;
		Amount = amount;

		return;
	} // RSVaultObject()
} // RSVaultObject

public static class GameVault
{
	private static Dictionary<string, RSVaultObject> s_vault_items = new Dictionary<string, RSVaultObject>();

	//==========================================================================
	// The vault item of the name, or null.
	public static RSVaultObject get_vault_item(string name)
	{
		RSVaultObject vault_item;
		if (s_vault_items.TryGetValue(name, out vault_item))
		{
			return vault_item;
		} // if

		return null;
	} // get_vault_item()
} // GameVault
