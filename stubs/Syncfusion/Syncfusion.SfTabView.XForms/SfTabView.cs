// Stand-in for Syncfusion SfTabView (Syncfusion.SfTabView.XForms, not served here): a ContentView that shows
// the selected tab's Content and passes its BindingContext to every tab. The phone stand-in reads the headers
// from Items (Title) and switches tabs by setting SelectedIndex. Header styling is only kept.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    [ContentProperty(nameof(Items))]
    public class SfTabView : ContentView
    {
        private int _selectedIndex;

        public SfTabView()
        {
            Items.CollectionChanged += OnItemsChanged;
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public ObservableCollection<SfTabItem> Items { get; } = new ObservableCollection<SfTabItem>();

        /// <summary>Setting another index shows that tab and raises SelectionChanged.</summary>
        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (value == _selectedIndex || value < 0 || value >= Items.Count)
                    return;
                _selectedIndex = value;
                ShowSelected();
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(value, Items[value].Title));
            }
        }

        /// <summary>
        /// No tab header strip is drawn here, so these header settings are only stored, and swiping
        /// does nothing; Syncfusion draws and styles the headers and switches tabs on a swipe.
        /// </summary>
        public TabDisplayMode DisplayMode { get; set; }
        public bool EnableSwiping { get; set; }
        public Color TabHeaderBackgroundColor { get; set; }
        public TabHeaderPosition TabHeaderPosition { get; set; }
        public double TabHeight { get; set; }
        public int VisibleHeaderCount { get; set; }
        public SelectionIndicatorSettings SelectionIndicatorSettings { get; set; }

        internal void ShowSelected()
        {
            Content = _selectedIndex < Items.Count ? Items[_selectedIndex].Content : null;
            PassBindingContext();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            PassBindingContext();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var item in Items)
                item.Parent = this;
            ShowSelected();
        }

        private void PassBindingContext()
        {
            // A hidden tab's content has no parent, so it is given the context directly.
            foreach (var item in Items)
            {
                SetInheritedBindingContext(item, BindingContext);
                if (item.Content != null)
                    SetInheritedBindingContext(item.Content, BindingContext);
            }
        }
    }

    public class SfTabItem : Element
    {
        private View _content;

        public string Title { get; set; }

        public View Content
        {
            get => _content;
            set
            {
                _content = value;
                (Parent as SfTabView)?.ShowSelected();
            }
        }

        public Color FontIconFontColor { get; set; }
        public string FontIconFontFamily { get; set; }
        public string IconFont { get; set; }
        public Color SelectionColor { get; set; }
        public Color TitleFontColor { get; set; }
        public string TitleFontFamily { get; set; }
        public double TitleFontSize { get; set; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int index, string name)
        {
            Index = index;
            Name = name;
        }

        public int Index { get; }
        /// <summary>The Title of the selected tab.</summary>
        public string Name { get; }
    }

    public class SelectionIndicatorSettings
    {
        public Color Color { get; set; }
    }

    public enum TabDisplayMode
    {
        Text
    }

    public enum TabHeaderPosition
    {
        Top
    }
}
