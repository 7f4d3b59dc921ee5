// Stand-in for the Syncfusion SfListView enums, event arguments and layouts (Syncfusion.SfListView.XForms,
// not served here). Only the values and members the pages use.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum AutoFitMode
    {
        Height,
        DynamicHeight
    }

    /// <summary>
    /// Syncfusion also has Manual and Auto here; this stub lacks them.
    /// </summary>
    public enum LoadMoreOption
    {
        None,
        AutoOnScroll
    }

    public enum Orientation
    {
        Vertical,
        Horizontal
    }

    /// <summary>
    /// Syncfusion also has SingleDeselect here; this stub lacks it.
    /// </summary>
    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData)
        {
            ItemData = itemData;
        }

        public object ItemData { get; }
    }

    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public ItemSelectionChangedEventArgs(IList<object> addedItems)
        {
            AddedItems = addedItems;
        }

        public IList<object> AddedItems { get; }
    }

    public class ItemDoubleTappedEventArgs : EventArgs
    {
    }

    public abstract class LayoutBase : BindableObject
    {
    }

    public class GridLayout : LayoutBase
    {
        public int SpanCount { get; set; } = 1;
    }

    public class LinearLayout : LayoutBase
    {
    }
}
