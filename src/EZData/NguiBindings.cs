/*
 * Delegates and an interface for the EZData binding layer, covering property changes, selection
 * changes and list inserts, removals, clears and reorders. Two enums set which way a binding
 * carries values and whether the model or the view supplies the starting value.
 */
namespace EZData
{
    public delegate void NotifyPropertyChanged();
    public delegate void SelectionChangeDelegate();
    public delegate void ItemInsertDelegate(int position, Context insertedItem);
    public delegate void ItemRemoveDelegate(int position);
    public delegate void ItemsClearDelegate();
    public delegate void ItemsReorderDelegate(int oldPosition, int newPosition);

    public delegate void VariableContextChangeDelegate<T>(T value);

    public interface IBinding
    {
        void OnContextChange();
        System.Collections.Generic.IList<string> ReferencedPaths
        {
            get;
        }
    }
}

namespace EZData
{
    public delegate void Command();
}

public enum NguiBindingDirection
{
    TwoWay,
    ModelToViewOnly,
    ViewToModelOnly
}

public enum NguiBindingInitialValue
{
    TakeFromModel,
    TakeFromView
}
