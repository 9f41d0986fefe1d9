/*
 * Inspector-set display data of a collection, read by the collections dialog, the popups and the
 * upgrade button.
 */
using UnityEngine;

public class CollectionDisplayInfo : MonoBehaviour {
    public string collection_name;
    public string prize_name;
    public string base_bonus_text;
    public string higher_tier_bonus_text;
    public int sell_value;
    public GameObject[] display_prefabs;
}
