/*
 * Data context for one generated list item. It remembers its index in an NguiItemsSourceBinding,
 * reports clicks as a selection of that index, and raises OnSelectedChange when told its selection
 * state. Update rechecks each frame that _context still points at the collection item at _index.
 */
using EZData;
using UnityEngine;

[System.Serializable]
public class NguiItemDataContext : NguiDataContext {
	public event System.Action OnSelectedChange;
	bool _selected;
	NguiItemsSourceBinding _itemsSource;
	int _index;
	public NguiItemsSourceBinding ItemsSource { get { return _itemsSource; } private set { _itemsSource = value; } }
	public bool Selected { get { return _selected; } private set { _selected = value; } }
	public int Index { get { return _index; } private set { _index = value; } }
	
	void Update()
	{
		// We need to watch for value changes from the source all the time, because asynchronous updates can break connection into the list
		// AutoKey is one of those things that breaks the connections to the (Itemsource) data provider after we have subscribed to it as data-context
		
		if(_itemsSource!=null &&
			_index>=0 &&
			_index<_itemsSource.Collection.ItemsCount &&
			_context!=_itemsSource.Collection.GetBaseItem(_index))
		{
			_context = _itemsSource.Collection.GetBaseItem(_index); // Maintain correct data-context linking no matter what
		}
	}

	void OnClick()
	{
		if (ItemsSource != null)
		{
			ItemsSource.SelectedIndex = Index;
		}
	}
	
	public void SetSelected(bool selected)
	{
		_selected = selected;
		
		if(OnSelectedChange!=null)
			OnSelectedChange();
	}
	
	public void SetIndex(int index)
	{
		_index = index;
	}
	
	public void SetContext(Context c)
	{
		_context = c;
	}
}
