/*
 * A plain C# pool for instances of one prefab: free objects wait on a stack and handed-out ones
 * are tracked in a list, and subscribers to reset_object_event receive the affected GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class allows for pooling of game objects.
/// 
/// Note: This pool asusmes the same tag on both the pooling stack and
/// used list makes this not suitable for pooling multiple different
/// types of objects.
/// </summary>
public class GameObjectPool
{
	/// <summary>
	/// Unity appends this text to the name of every object made by Instantiate, so a clone of a
	/// prefab named Coin is called Coin(Clone).
	/// </summary>
	private const string UNITY_INSTANTIATED_PREFAB_SUFFIX = "(Clone)";
	private const int MINIMUM_POOLED_OBJECTS = 1;
	
	/// <summary>
	/// Stack order means the most recently freed object is the next one handed out.
	/// </summary>
	private Stack < GameObject > m_free_objects;
	private List < GameObject > m_used_objects;
	
	private GameObject m_object_prefab;
	
	public GameObjectPool()
	{
    }

    public event Action <GameObject> reset_object_event;
	
	
	public void initialize(int initial_count, GameObject object_prefab)
	{
    }
	
    public void recycle_object(GameObject game_object)
    {
    }
	
    public void recycle_all_objects()
    {
    }

    private void add_to_free_container(GameObject game_object)
    {
    }
}
