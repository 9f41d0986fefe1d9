/*
 * The scaled main lobby; it holds the store sale the lobby jumps to.
 */
using UnityEngine;

public class MainLobbyV2Scaled : MonoBehaviour
{
	public SmartValue<IIAPSale> iap_sale_to_jump_to = new SmartValue<IIAPSale>("iap_sale_to_jump_to");
} // MainLobbyV2Scaled
