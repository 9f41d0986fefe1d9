/*
 * Binds a list to an EZData.Collection found at Path. Item contexts read the Collection through
 * it, and SelectedIndex reads and sets the collection's selection.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/ItemsSource Binding")]
public class NguiItemsSourceBinding : NguiBinding
{
	private EZData.Collection m_collection = null;

	public EZData.Collection Collection
	{
		get { return m_collection; }
	}

	/// <summary>
	/// The selected item of the bound collection; -1 while no collection is bound.
	/// </summary>
	public int SelectedIndex
	{
		get { return (m_collection != null) ? m_collection.SelectedIndex : -1; }
		set
		{
			if (m_collection != null)
			{
				m_collection.SelectedIndex = value;
			}
		}
	}

	//==========================================================================
	public override void UpdateBinding()
	{
		base.UpdateBinding();
		UpdateFromOwner(ref m_collection);

		return;
	} // UpdateBinding()
} // NguiItemsSourceBinding
