/*
 * Serializable bundle of one collection's display texts, its value and its display trinket
 * objects.
 */
using System;
using UnityEngine;

[Serializable]
public class CollectionDisplayData {
    public string collection_name;
    public string base_bonus_text;
    public string higher_tier_bonus_text;
    public string prize_name;
    public int collection_value;
    public GameObject[] display_trinkets;
}
