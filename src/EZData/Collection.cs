/*
 * Declares the abstract contract for a list of contexts that bindings can watch: item count,
 * selection state, item access, reordering and removal. Subclasses own the storage and raise the
 * events through the protected Invoke helpers after each change. Listeners then see insertions,
 * removals, clears, selection changes and moves in the order they happen.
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
}
