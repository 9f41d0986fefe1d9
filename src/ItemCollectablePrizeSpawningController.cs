/*
 * ItemCollectablePrizeSpawningController: sits on a prize collectable that was spawned from prize data. It
 * holds that data, whose group id indexes the prize's metrics id.
 */
using UnityEngine;

public class ItemCollectablePrizeSpawningController : MonoBehaviour
{
	public PrizeSpawningData prize_data_scriptable_obj = null;
} // ItemCollectablePrizeSpawningController

/*
 * PrizeSpawningData: the data asset a prize is spawned from; _group_id is the prize group it belongs to.
 */
public class PrizeSpawningData : ScriptableObject
{
	public int _group_id = 0;
} // PrizeSpawningData
