// Stand-in for the phone's screen: what the user sees of the top page (popup, else modal, else the navigation
// page's current page), every element the finger can reach numbered, with its text, children indented.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Services;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.Cards;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing.Net.Mobile.Forms;
using ListView = Xamarin.Forms.ListView;

namespace BrilaVel.Phone
{
    using View = Xamarin.Forms.View;

    /// <summary>A numbered element of the screen: what it is and what a tap on it does.</summary>
    public sealed class ScreenElement
    {
        public ScreenElement(int number, Element target, Action tap)
        {
            Number = number;
            Target = target;
            Tap = tap;
        }

        public int Number { get; }

        /// <summary>The view; for a tab header its SfTabView.</summary>
        public Element Target { get; }

        /// <summary>What the finger does on it; null when a tap does nothing.</summary>
        public Action Tap { get; }
    }

    /// <summary>One look at the screen: its text and its numbered elements.</summary>
    public sealed class PhoneScreen
    {
        // The views the phone made for CarouselView items (Forms' renderers make them on a phone).
        private static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> _itemViews =
            new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

        private readonly StringBuilder _text = new StringBuilder();
        private readonly List<ScreenElement> _elements = new List<ScreenElement>();

        private PhoneScreen()
        {
        }

        public string Text => _text.ToString();

        public IReadOnlyList<ScreenElement> Elements => _elements;

        /// <summary>The page on top: the newest popup, else the newest modal page, else the main page, down to the current page.</summary>
        public static Page TopPage(Application application)
        {
            Page page = PopupNavigation.Instance.PopupStack.LastOrDefault();
            page ??= application?.NavigationProxy.ModalStack.LastOrDefault() ?? application?.MainPage;
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
                page = container.CurrentPage;
            return page;
        }

        public static PhoneScreen Read(Application application)
        {
            var screen = new PhoneScreen();
            var page = TopPage(application);
            if (page == null)
            {
                screen._text.AppendLine("(nothing on the screen)");
                return screen;
            }
            var where = PopupNavigation.Instance.PopupStack.Contains(page) ? " (popup)"
                : application.NavigationProxy.ModalStack.Contains(page) ? " (modal)" : string.Empty;
            screen._text.AppendLine("== " + page.GetType().Name + where + (string.IsNullOrEmpty(page.Title) ? string.Empty : " \"" + Clean(page.Title) + "\"") + " ==");
            foreach (var item in page.ToolbarItems)
                screen.Add(0, "Toolbar: " + Clean(item.Text), item, () => ((IMenuItemController)item).Activate());
            if (page is ContentPage contentPage)
                screen.Walk(contentPage.Content, 0, null);
            return screen;
        }

        private void Walk(Element element, int depth, Action inheritedTap)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                return;
            var view = element as View;
            var ownTap = OwnTap(view);
            switch (element)
            {
                case Button button:
                    Add(depth, "Button" + Disabled(button) + ": " + Clean(button.Text), button, button.SendClicked);
                    return;
                case ImageButton imageButton:
                    Add(depth, "ImageButton" + Disabled(imageButton) + ": " + Describe(imageButton.Source), imageButton, imageButton.SendClicked);
                    return;
                case Entry entry:
                    Add(depth, "Entry" + Hint(entry.Placeholder, entry.IsPassword) + ": " + (entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : Clean(entry.Text)), entry, ownTap);
                    return;
                case Editor editor:
                    Add(depth, "Editor" + Hint(editor.Placeholder, false) + ": " + Clean(editor.Text), editor, ownTap);
                    return;
                case Switch toggle:
                    // Here a tap flips the switch even when it is disabled, and the line only
                    // marks it "(disabled)"; on an Android phone a disabled Forms Switch does not
                    // change under the finger.
                    Add(depth, "Switch" + Disabled(toggle) + ": " + (toggle.IsToggled ? "on" : "off"), toggle, () => toggle.IsToggled = !toggle.IsToggled);
                    return;
                case CheckBox checkBox:
                    // As with the switch, a tap here checks or unchecks a disabled CheckBox, which
                    // the finger cannot do on an Android phone.
                    Add(depth, "CheckBox" + Disabled(checkBox) + ": " + (checkBox.IsChecked ? "checked" : "unchecked"), checkBox, () => checkBox.IsChecked = !checkBox.IsChecked);
                    return;
                case SfCheckBox sfCheckBox:
                    var state = sfCheckBox.IsChecked == null ? "indeterminate" : sfCheckBox.IsChecked.Value ? "checked" : "unchecked";
                    Add(depth, "CheckBox" + Hint(sfCheckBox.Text, false) + ": " + state, sfCheckBox, sfCheckBox.Toggle);
                    return;
                case Picker picker:
                    var items = string.Join(" | ", picker.Items.Select((text, index) => index + " " + Clean(text)));
                    Add(depth, "Picker" + Hint(picker.Title, false) + ": " + Clean(picker.SelectedItem?.ToString() ?? (picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : null)) + "  [" + items + "]", picker, ownTap);
                    return;
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    Add(depth, "Label: " + Clean(text), label, ownTap ?? inheritedTap);
                    // A span with its own tap (a link inside the text) is a place of its own for the finger.
                    foreach (var span in label.FormattedText?.Spans ?? Enumerable.Empty<Span>())
                    {
                        var spanTaps = span.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                        if (spanTaps.Count > 0)
                            Add(depth + 1, "Link: " + Clean(span.Text), label, () => spanTaps.ForEach(t => t.SendTapped(label)));
                    }
                    return;
                case SfListView sfListView:
                    var rows = sfListView.Rows;
                    Add(depth, "List: " + rows.Count + " rows", sfListView, null);
                    foreach (var row in rows.Where(r => r.IsVisible))
                    {
                        var item = row.BindingContext;
                        var rowTap = OwnTap(row) ?? (() => sfListView.TapItem(item));
                        Add(depth + 1, "Row", row, rowTap);
                        WalkRow(row, depth + 2, rowTap);
                    }
                    return;
                case ListView listView:
                    var cells = ((ITemplatedItemsView<Cell>)listView).TemplatedItems.Cast<Cell>().ToList();
                    Add(depth, "List: " + cells.Count + " rows", listView, null);
                    Walk(listView.Header as View, depth + 1, null);
                    for (var index = 0; index < cells.Count; index++)
                    {
                        var cell = cells[index];
                        var rowIndex = index;
                        Action cellTap = () => listView.NotifyRowTapped(rowIndex, cell);
                        if (cell is ViewCell viewCell && viewCell.View != null)
                        {
                            if (!viewCell.View.IsVisible)
                                continue;
                            cellTap = OwnTap(viewCell.View) ?? cellTap;
                            Add(depth + 1, "Row", viewCell.View, cellTap);
                            WalkRow(viewCell.View, depth + 2, cellTap);
                        }
                        else if (cell is TextCell textCell)
                            Add(depth + 1, "Row: " + Clean(textCell.Text) + (string.IsNullOrEmpty(textCell.Detail) ? string.Empty : " / " + Clean(textCell.Detail)), cell, cellTap);
                        else
                            Add(depth + 1, "Row", cell, cellTap);
                    }
                    Walk(listView.Footer as View, depth + 1, null);
                    return;
                case SfTabView tabView:
                    Add(depth, "Tabs: " + tabView.Items.Count + " tabs", tabView, null);
                    for (var index = 0; index < tabView.Items.Count; index++)
                    {
                        var tabIndex = index;
                        Add(depth + 1, "Tab " + index + ": " + Clean(tabView.Items[index].Title) + (index == tabView.SelectedIndex ? " (selected)" : string.Empty),
                            tabView, () => tabView.SelectedIndex = tabIndex);
                    }
                    Walk(tabView.Content, depth + 1, null);
                    return;
                case SfCardView card:
                    Add(depth, "Card", card, ownTap ?? inheritedTap);
                    WalkChildren(card, depth + 1, ownTap ?? inheritedTap);
                    return;
                case ZXingScannerView scanner:
                    Add(depth, "Scanner: " + (scanner.IsScanning ? "scanning" : "off"), scanner, ownTap);
                    return;
                case WebView webView:
                    Add(depth, "WebView: " + Describe(webView.Source), webView, ownTap);
                    return;
                case CachedImage cachedImage:
                    if (ownTap != null)
                        Add(depth, "Image: " + Describe(cachedImage.Source), cachedImage, ownTap);
                    return;
                case Image image:
                    if (ownTap != null)
                        Add(depth, "Image: " + Describe(image.Source), image, ownTap);
                    return;
                case ItemsView itemsView:
                    foreach (var itemView in ItemViews(itemsView))
                        Walk(itemView, depth, inheritedTap);
                    return;
            }
            if (ownTap != null)
            {
                Add(depth, "Tap", element, ownTap);
                WalkChildren(element, depth + 1, ownTap);
                return;
            }
            WalkChildren(element, depth, inheritedTap);
        }

        private void WalkChildren(Element element, int depth, Action inheritedTap)
        {
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, depth, inheritedTap);
        }

        /// <summary>The inside of a list row; the row's line already stands for its root.</summary>
        private void WalkRow(View row, int depth, Action rowTap)
        {
            if (((IElementController)row).LogicalChildren.Count > 0)
                WalkChildren(row, depth, rowTap);
            else
                Walk(row, depth, rowTap);
        }

        private void Add(int depth, string line, Element target, Action tap)
        {
            var number = _elements.Count + 1;
            _elements.Add(new ScreenElement(number, target, tap));
            _text.Append(' ', depth * 2).Append('[').Append(number).Append("] ").AppendLine(line);
        }

        private static Action OwnTap(View view)
        {
            var taps = view?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps == null || taps.Count == 0)
                return null;
            return () =>
            {
                foreach (var tap in taps)
                    tap.SendTapped(view);
            };
        }

        /// <summary>The views of a CarouselView's items, made once per item from its ItemTemplate as Forms' renderer does.</summary>
        private static IEnumerable<View> ItemViews(ItemsView itemsView)
        {
            var views = _itemViews.GetOrCreateValue(itemsView);
            var items = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            foreach (var gone in views.Keys.Except(items).ToList())
            {
                itemsView.RemoveLogicalChild(views[gone]);
                views.Remove(gone);
            }
            foreach (var item in items)
            {
                if (item == null || itemsView.ItemTemplate == null)
                    continue;
                if (!views.TryGetValue(item, out var view))
                {
                    var template = itemsView.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, itemsView) : itemsView.ItemTemplate;
                    var content = template.CreateContent();
                    view = content is ViewCell cell ? cell.View : (View)content;
                    view.BindingContext = item;
                    itemsView.AddLogicalChild(view);
                    views[item] = view;
                }
                yield return view;
            }
        }

        private static string Disabled(VisualElement view)
        {
            return view.IsEnabled ? string.Empty : " (disabled)";
        }

        private static string Hint(string hint, bool password)
        {
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(hint))
                parts.Add(Clean(hint));
            if (password)
                parts.Add("password");
            return parts.Count == 0 ? string.Empty : " (" + string.Join(", ", parts) + ")";
        }

        private static string Describe(object source)
        {
            switch (source)
            {
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case FontImageSource font:
                    return "icon " + Clean(font.Glyph);
                case UrlWebViewSource url:
                    return url.Url;
                case HtmlWebViewSource _:
                    return "html";
                case null:
                    return string.Empty;
                default:
                    return source.GetType().Name;
            }
        }

        /// <summary>One line of text; icon-font glyphs (private use characters) written as \uXXXX.</summary>
        private static string Clean(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            var clean = new StringBuilder();
            foreach (var c in text)
            {
                if (c == '\r')
                    continue;
                if (c == '\n')
                    clean.Append(" / ");
                else if (c >= '\uE000' && c <= '\uF8FF')
                    clean.Append("\\u").Append(((int)c).ToString("X4"));
                else
                    clean.Append(c);
            }
            return clean.ToString();
        }
    }
}
