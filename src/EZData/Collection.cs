/*
 * Declares the abstract contract for a list of contexts that bindings can watch: item count,
 * selection state, item access, reordering and removal. Subclasses own the storage and raise the
 * events through the protected Invoke helpers after each change. Listeners then see insertions,
 * removals, clears, selection changes and moves in the order they happen. Collection<T> is the
 * list-backed form.
 */
using System.Collections.Generic;

namespace EZData
{
	/// <summary>
	///  Provides a wrapper for a collection of context instances along with convenient methods to manage them
	///  
	///  Initialization time: Initialized with a collection of Context instances
	///  Run-time use: Can be modified in run-time
	/// </summary>
	public abstract class Collection : Context {
		public abstract int ItemsCount { get; protected set; } // Important note, you should use ItemsCount and NOT BaseItems.Count in data-bindings (IMPORTANT!)
		public abstract int SelectedIndex { get; set; }
		public abstract bool FirstItemSelected { get; protected set; }
		public abstract bool LastItemSelected { get; protected set; }
		
		public abstract Context GetBaseItem(int index);
		public abstract void SelectItem(int index);
		public abstract void MoveItem(int from, int to);
		public abstract void Remove(int index);
		public abstract IEnumerable<Context> BaseItems { get; }

		public abstract VariableContext GetItemPlaceholder(int collectionItemIndex);
		
		public event ItemInsertDelegate OnItemInsert;
		public event ItemRemoveDelegate OnItemRemove;
		public event ItemsClearDelegate OnItemsClear;
		public event SelectionChangeDelegate OnSelectionChange;
		public event ItemsReorderDelegate OnItemsReorder; // Triggered when the position of one item changes
		
		/// <summary>
		/// Each Invoke helper does nothing when no handler is subscribed, so subclasses may call
		/// them unconditionally.
		/// </summary>
		protected void InvokeOnItemInsert(int position, Context insertedItem)
		{
			if(OnItemInsert!=null)
				OnItemInsert(position, insertedItem);
		}

		protected void InvokeOnItemRemove(int position)
		{
			if(OnItemRemove!=null)
				OnItemRemove(position);
		}

		protected void InvokeOnItemsClear()
		{
			if(OnItemsClear!=null)
				OnItemsClear();
		}

		protected void InvokeOnSelectionChange()
		{
			if(OnSelectionChange!=null)
				OnSelectionChange();
		}
		
		/// <summary>
		/// Passes the old and new positions of the single moved item.
		/// </summary>
		protected void InvokeOnItemsReorder(int from, int to)
		{
			if(OnItemsReorder!=null)
				OnItemsReorder(from, to);
		}
	}

	/// <summary>
	///  A Collection of T items kept in a list. Remove and MoveItem raise the matching events,
	///  and the selection follows the items it points at; -1 means nothing is selected.
	/// </summary>
	public class Collection<T> : Collection where T : Context
	{
		readonly List<T> _items = new List<T>();
		int _itemsCount = 0;
		int _selectedIndex = -1;
		bool _firstItemSelected = false;
		bool _lastItemSelected = false;

		public override int ItemsCount
		{
			get { return _itemsCount; }
			protected set { _itemsCount = value; }
		}

		public override bool FirstItemSelected
		{
			get { return _firstItemSelected; }
			protected set { _firstItemSelected = value; }
		}

		public override bool LastItemSelected
		{
			get { return _lastItemSelected; }
			protected set { _lastItemSelected = value; }
		}

		/// <summary>
		/// Out-of-range indices select nothing.
		/// </summary>
		public override int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				_selectedIndex = (value >= 0 && value < _items.Count) ? value : -1;
				FirstItemSelected = (_selectedIndex == 0);
				LastItemSelected = (_selectedIndex >= 0 && _selectedIndex == _items.Count - 1);
				InvokeOnSelectionChange();
			}
		}

		public override IEnumerable<Context> BaseItems
		{
			get
			{
				foreach (T item in _items)
					yield return item;
			}
		}

		public override Context GetBaseItem(int index)
		{
			return _items[index];
		}

		public override void SelectItem(int index)
		{
			SelectedIndex = index;
		}

		public override void MoveItem(int from, int to)
		{
			T item = _items[from];
			_items.RemoveAt(from);
			_items.Insert(to, item);
			InvokeOnItemsReorder(from, to);

			if (_selectedIndex == from)
				SelectedIndex = to;
		}

		public override void Remove(int index)
		{
			_items.RemoveAt(index);
			ItemsCount = _items.Count;
			InvokeOnItemRemove(index);

			if (_selectedIndex == index)
				SelectedIndex = -1;
			else if (_selectedIndex > index)
				SelectedIndex = _selectedIndex - 1;
		}

		/// <summary>
		/// A variable holding the item now at collectionItemIndex, or null when there is none.
		/// </summary>
		public override VariableContext GetItemPlaceholder(int collectionItemIndex)
		{
			T item = (collectionItemIndex >= 0 && collectionItemIndex < _items.Count) ? _items[collectionItemIndex] : null;
			return new VariableContext<T>(item);
		}
	}
}
