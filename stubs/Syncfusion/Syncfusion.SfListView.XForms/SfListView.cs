// Stand-in for Syncfusion SfListView (Syncfusion.SfListView.XForms, not served here): the list the pages show.
// Its rows are real Forms views (ItemsSource × ItemTemplate, each row's BindingContext = its item) held in a
// StackLayout as the Content, so bindings flow and the phone stand-in can walk, print and tap them.
// The phone uses Rows, TapItem(item) and LoadMore(). Layout and styling members are only kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    /// <summary>
    /// Every row is built at once into a plain StackLayout with no scrolling; Syncfusion's list
    /// scrolls and reuses row views instead. Rows, TapItem and LoadMore stand in for a finger on
    /// the screen and are not part of the Syncfusion class.
    /// </summary>
    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null,
            propertyChanged: (b, o, n) => ((SfListView)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));

        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(
            nameof(IsBusy), typeof(bool), typeof(SfListView), false);

        public static readonly BindableProperty LoadMoreCommandProperty = BindableProperty.Create(
            nameof(LoadMoreCommand), typeof(ICommand), typeof(SfListView), null);

        public static readonly BindableProperty LoadMoreCommandParameterProperty = BindableProperty.Create(
            nameof(LoadMoreCommandParameter), typeof(object), typeof(SfListView), null);

        private readonly StackLayout _rows = new StackLayout { Spacing = 0 };
        private DataTemplate _itemTemplate;
        private object _selectedItem;

        public SfListView()
        {
            Content = _rows;
        }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => _itemTemplate;
            set
            {
                _itemTemplate = value;
                ReloadRows();
            }
        }

        /// <summary>Selecting another item raises SelectionChanged.</summary>
        public object SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (Equals(value, _selectedItem))
                    return;
                _selectedItem = value;
                var added = value == null ? new List<object>() : new List<object> { value };
                SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(added));
            }
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public ICommand LoadMoreCommand
        {
            get => (ICommand)GetValue(LoadMoreCommandProperty);
            set => SetValue(LoadMoreCommandProperty, value);
        }

        public object LoadMoreCommandParameter
        {
            get => GetValue(LoadMoreCommandParameterProperty);
            set => SetValue(LoadMoreCommandParameterProperty, value);
        }

        /// <summary>
        /// These layout, scrolling and styling settings are only stored here and never change the
        /// rows, unlike Syncfusion, where they size, orient, space and scroll the list.
        /// </summary>
        public LoadMoreOption LoadMoreOption { get; set; }
        public SelectionMode SelectionMode { get; set; } = SelectionMode.Single;
        public AutoFitMode AutoFitMode { get; set; }
        public Orientation Orientation { get; set; }
        public double ItemSize { get; set; }
        public Thickness ItemSpacing { get; set; }
        public bool IsScrollBarVisible { get; set; } = true;
        public bool IsScrollingEnabled { get; set; } = true;
        public DataTemplate SelectedItemTemplate { get; set; }
        public LayoutBase LayoutManager { get; set; }

        /// <summary>The row views, one per item in ItemsSource order; each row's BindingContext is its item.</summary>
        public IReadOnlyList<View> Rows => _rows.Children.ToList();

        /// <summary>
        /// A finger on the row of this item: raises ItemTapped, then selects the item unless SelectionMode is None.
        /// </summary>
        public void TapItem(object item)
        {
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(item));
            if (SelectionMode != SelectionMode.None)
                SelectedItem = item;
        }

        /// <summary>
        /// The list scrolled to its end: runs LoadMoreCommand with LoadMoreCommandParameter when load-more is on.
        /// </summary>
        public void LoadMore()
        {
            var command = LoadMoreCommand;
            if (LoadMoreOption == LoadMoreOption.None || command == null || !command.CanExecute(LoadMoreCommandParameter))
                return;
            command.Execute(LoadMoreCommandParameter);
        }

        private void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnCollectionChanged;
            ReloadRows();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewStartingIndex >= 0 && _itemTemplate != null)
            {
                for (var i = 0; i < e.NewItems.Count; i++)
                    _rows.Children.Insert(e.NewStartingIndex + i, CreateRow(e.NewItems[i]));
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldStartingIndex >= 0 && _itemTemplate != null)
            {
                for (var i = 0; i < e.OldItems.Count; i++)
                    _rows.Children.RemoveAt(e.OldStartingIndex);
            }
            else
            {
                ReloadRows();
            }
        }

        private void ReloadRows()
        {
            _rows.Children.Clear();
            if (_itemTemplate == null)
                return;
            foreach (var item in Items())
                _rows.Children.Add(CreateRow(item));
        }

        private View CreateRow(object item)
        {
            var content = _itemTemplate.CreateContent();
            var row = content is ViewCell cell ? cell.View : (View)content;
            row.BindingContext = item;
            return row;
        }

        private IList<object> Items()
        {
            return ItemsSource?.Cast<object>().ToList() ?? new List<object>();
        }
    }
}
