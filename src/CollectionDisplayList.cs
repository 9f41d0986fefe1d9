/*
 * CollectionDisplayList: the list of collection rows on the collections screen. init attaches each
 * collection to the CollectionUI row on its object.
 */
using UnityEngine;

public class CollectionDisplayList : MonoBehaviour
{
	private Collection[] m_collections = new Collection[0];

	//==========================================================================
	public void init(Collection[] collections)
	{
		this.m_collections = collections;

		foreach (Collection collection in this.m_collections)
		{
			collection.GetComponent<CollectionUI>().init(collection);
		} // foreach

		return;
	} // init()
} // CollectionDisplayList
