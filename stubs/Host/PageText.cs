// This machine's stand-in for the iOS head's renderers: the shown page printed as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace calsato.Host
{
    /// <summary>
    /// One row of a ListView, CollectionView or TableView, as a tap target.
    /// </summary>
    public class ListItemTarget
    {
        /// <summary>The ListView, ItemsView (CollectionView, CarouselView) or TableView.</summary>
        public View Owner { get; set; }

        /// <summary>The bound item (ListView, ItemsView) or the cell (TableView).</summary>
        public object Item { get; set; }

        /// <summary>Group (or TableView section) index; 0 when not grouped.</summary>
        public int Group { get; set; }

        /// <summary>Index inside the group or section.</summary>
        public int Index { get; set; }

        /// <summary>The Cell or View made from the item template for this row.</summary>
        public Element Content { get; set; }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// Prints a page tree as text and numbers what can be tapped or typed into.
    /// </summary>
    public static class PageText
    {
        // Views made from a CollectionView's ItemTemplate, kept per item so their state and
        // gesture recognizers survive between prints, as a platform keeps its cells.
        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> ItemViews =
            new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

        /// <summary>
        /// The page the user sees: the top modal page, else MainPage.
        /// </summary>
        public static Page ShownPage(Application app)
        {
            var main = app.MainPage;
            if (main == null)
            {
                return null;
            }
            var modals = main.Navigation.ModalStack;
            return modals.Count > 0 ? modals[modals.Count - 1] : main;
        }

        /// <summary>
        /// The shown page followed by the pages shown inside it (current tab, current
        /// navigation page, flyout detail and open flyout), outermost first.
        /// </summary>
        public static List<Page> VisibleChain(Application app)
        {
            var chain = new List<Page>();
            AddChain(ShownPage(app), chain);
            return chain;
        }

        static void AddChain(Page page, List<Page> chain)
        {
            if (page == null || chain.Contains(page))
            {
                return;
            }
            chain.Add(page);
            var flyout = page as FlyoutPage;
            if (flyout != null)
            {
                if (flyout.IsPresented)
                {
                    AddChain(flyout.Flyout, chain);
                }
                AddChain(flyout.Detail, chain);
                return;
            }
            var container = page as IPageContainer<Page>;
            if (container != null)
            {
                AddChain(container.CurrentPage, chain);
            }
        }

        /// <summary>
        /// Prints the application's shown page.
        /// </summary>
        public static string Render(Application app, out List<object> targets)
        {
            var page = ShownPage(app);
            var text = Render(page, out targets);
            if (page != null && app.MainPage != null && page != app.MainPage)
            {
                text = "(modal)" + Environment.NewLine + text;
            }
            return text;
        }

        /// <summary>
        /// Prints a page; targets[n - 1] is what "[n]" stands for.
        /// </summary>
        public static string Render(Page page, out List<object> targets)
        {
            var writer = new Writer();
            RenderPage(page, writer);
            targets = writer.Targets;
            return writer.Text.ToString();
        }

        class Writer
        {
            public readonly StringBuilder Text = new StringBuilder();
            public readonly List<object> Targets = new List<object>();

            public void Line(string line)
            {
                Text.Append(line).Append(Environment.NewLine);
            }

            public void Target(object target, string line)
            {
                Target(target, line, string.Empty);
            }

            public void Target(object target, string line, string indent)
            {
                Targets.Add(target);
                Line(indent + "[" + Targets.Count + "] " + line);
            }
        }

        static void RenderPage(Page page, Writer w)
        {
            if (page == null)
            {
                w.Line("(no page)");
                return;
            }

            var tabs = page as MultiPage<Page>;
            if (tabs != null)
            {
                var names = new List<string>();
                for (var i = 0; i < tabs.Children.Count; i++)
                {
                    var child = tabs.Children[i];
                    names.Add((i + 1) + " " + PageName(child) + (child == tabs.CurrentPage ? "*" : string.Empty));
                }
                // The tab names are printed without numbers, so no tab can be tapped here, unlike
                // the tab bar on a device.
                w.Line("Tabs: " + string.Join(" | ", names));
                RenderPage(tabs.CurrentPage, w);
                return;
            }

            var flyout = page as FlyoutPage;
            if (flyout != null)
            {
                if (flyout.IsPresented)
                {
                    w.Target(flyout, "(close menu)");
                    RenderPage(flyout.Flyout, w);
                }
                else
                {
                    w.Target(flyout, "(menu)");
                    RenderPage(flyout.Detail, w);
                }
                return;
            }

            var navigation = page as NavigationPage;
            if (navigation != null)
            {
                var stack = navigation.Navigation.NavigationStack;
                if (stack.Count > 1)
                {
                    // The "(back)" marker gets no number; no back button is offered as a tap
                    // target, unlike a navigation bar.
                    w.Line("Nav: " + string.Join(" > ", stack.Select(PageName)) + "  (back)");
                }
                RenderPage(navigation.CurrentPage, w);
                return;
            }

            var container = page as IPageContainer<Page>;
            if (container != null && container.CurrentPage != null && container.CurrentPage != page)
            {
                RenderPage(container.CurrentPage, w);
                return;
            }

            w.Line("== " + PageName(page) + " ==");
            if (page.IsBusy)
            {
                w.Line("(busy)");
            }
            foreach (var item in page.ToolbarItems)
            {
                // A disabled toolbar item is left out entirely, where a device still shows it,
                // greyed out.
                if (IsEnabled(item))
                {
                    w.Target(item, "toolbar: " + (item.Text ?? Source(item.IconImageSource)));
                }
            }
            foreach (var child in Children(page))
            {
                RenderElement(child, w);
            }
        }

        static string PageName(Page page)
        {
            return string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title;
        }

        static IEnumerable<Element> Children(Element element)
        {
            var children = ((IElementController)element).LogicalChildren.ToList();
            if (element is Grid)
            {
                // Print a grid row by row, left to right, rather than in the order added.
                children = children
                    .Select((c, i) => new { c, i })
                    .OrderBy(x => Grid.GetRow(x.c))
                    .ThenBy(x => Grid.GetColumn(x.c))
                    .ThenBy(x => x.i)
                    .Select(x => x.c)
                    .ToList();
            }
            return children;
        }

        static bool IsShown(Element element)
        {
            var visual = element as VisualElement;
            return visual == null || visual.IsVisible;
        }

        static bool IsEnabled(MenuItem item)
        {
            return ((IMenuItemController)item).IsEnabled;
        }

        static TapGestureRecognizer TapOf(Element element)
        {
            var gestures = element as IGestureRecognizers;
            if (gestures == null)
            {
                return null;
            }
            return gestures.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
        }

        static void RenderElement(Element element, Writer w)
        {
            if (element == null || !IsShown(element))
            {
                return;
            }

            var disabled = element is VisualElement visual && !visual.IsEnabled ? " (disabled)" : string.Empty;

            var button = element as Button;
            if (button != null)
            {
                var text = string.IsNullOrEmpty(button.Text) ? "(image " + Source(button.ImageSource) + ")" : button.Text;
                w.Target(button, text + disabled);
                return;
            }
            var imageButton = element as ImageButton;
            if (imageButton != null)
            {
                w.Target(imageButton, "image button: " + Source(imageButton.Source) + disabled);
                return;
            }
            var entry = element as Entry;
            if (entry != null)
            {
                var text = entry.IsPassword && !string.IsNullOrEmpty(entry.Text) ? new string('*', entry.Text.Length) : entry.Text;
                w.Target(entry, "entry " + entry.Placeholder + ": " + text + disabled);
                return;
            }
            var editor = element as Editor;
            if (editor != null)
            {
                w.Target(editor, "editor " + editor.Placeholder + ": " + editor.Text + disabled);
                return;
            }
            var search = element as SearchBar;
            if (search != null)
            {
                w.Target(search, "search " + search.Placeholder + ": " + search.Text + disabled);
                return;
            }
            var toggle = element as Switch;
            if (toggle != null)
            {
                w.Target(toggle, "switch: " + (toggle.IsToggled ? "on" : "off") + disabled);
                return;
            }
            var check = element as CheckBox;
            if (check != null)
            {
                w.Target(check, "checkbox: " + (check.IsChecked ? "checked" : "unchecked") + disabled);
                return;
            }
            var picker = element as Picker;
            if (picker != null)
            {
                var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : string.Empty;
                w.Target(picker, "picker " + picker.Title + ": " + selected + disabled);
                return;
            }
            var date = element as DatePicker;
            if (date != null)
            {
                w.Target(date, "date: " + date.Date.ToString(string.IsNullOrEmpty(date.Format) ? "d" : date.Format) + disabled);
                return;
            }
            var time = element as TimePicker;
            if (time != null)
            {
                // Time pickers, sliders and steppers are printed without a number, so none of them
                // can be changed here, unlike on a device.
                w.Line("time: " + DateTime.Today.Add(time.Time).ToString(string.IsNullOrEmpty(time.Format) ? "t" : time.Format));
                return;
            }
            var slider = element as Slider;
            if (slider != null)
            {
                w.Line("slider: " + slider.Value);
                return;
            }
            var stepper = element as Stepper;
            if (stepper != null)
            {
                w.Line("stepper: " + stepper.Value);
                return;
            }
            var busy = element as ActivityIndicator;
            if (busy != null)
            {
                if (busy.IsRunning)
                {
                    w.Line("(loading...)");
                }
                return;
            }
            var web = element as WebView;
            if (web != null)
            {
                w.Line("web: " + WebText(web.Source));
                return;
            }
            var map = element as Xamarin.Forms.Maps.Map;
            if (map != null)
            {
                w.Line("map: " + map.Pins.Count + " pins");
                foreach (var pin in map.Pins)
                {
                    var parkPin = pin as calsato.Controls.CalsatoPin;
                    var state = parkPin == null ? string.Empty : parkPin.IsClosed ? " | closed" : " | open";
                    w.Target(pin, "pin: " + pin.Label + " | " + pin.Address + state, "  ");
                }
                return;
            }
            var listView = element as ListView;
            if (listView != null)
            {
                RenderListView(listView, w);
                return;
            }
            var itemsView = element as ItemsView;
            if (itemsView != null)
            {
                RenderItemsView(itemsView, w);
                return;
            }
            var table = element as TableView;
            if (table != null)
            {
                RenderTableView(table, w);
                return;
            }

            var gestures = element as IGestureRecognizers;
            if (gestures != null && gestures.GestureRecognizers.OfType<SwipeGestureRecognizer>().Any())
            {
                // what a finger swipes across, e.g. an image viewer
                w.Target(element, "(swipe left or right)");
            }

            var label = element as Label;
            var tap = disabled.Length == 0 ? TapOf(element) : null;
            if (label != null)
            {
                var text = LabelText(label);
                if (tap != null)
                {
                    w.Target(label, text);
                }
                else if (!string.IsNullOrEmpty(text))
                {
                    w.Line(text);
                }
                if (label.FormattedText != null)
                {
                    foreach (var span in label.FormattedText.Spans)
                    {
                        if (TapOf(span) != null)
                        {
                            w.Target(span, "link: " + span.Text);
                        }
                    }
                }
                return;
            }

            var image = element as Image;
            if (image != null)
            {
                if (tap != null)
                {
                    w.Target(image, "image: " + Source(image.Source));
                }
                return;
            }

            if (tap != null)
            {
                if (HasControls(element))
                {
                    w.Target(element, "(tap)");
                }
                else
                {
                    var texts = new List<string>();
                    CollectText(element, texts);
                    w.Target(element, texts.Count > 0 ? string.Join(" ", texts) : "(tap)");
                    return;
                }
            }

            foreach (var child in Children(element))
            {
                RenderElement(child, w);
            }
        }

        static string LabelText(Label label)
        {
            if (label.FormattedText != null)
            {
                return label.FormattedText.ToString();
            }
            return label.Text;
        }

        static string Source(ImageSource source)
        {
            var file = source as FileImageSource;
            if (file != null)
            {
                return file.File;
            }
            var uri = source as UriImageSource;
            if (uri != null)
            {
                return uri.Uri == null ? "uri" : uri.Uri.ToString();
            }
            var font = source as FontImageSource;
            if (font != null)
            {
                return "glyph " + font.Glyph;
            }
            return source == null ? "none" : source.GetType().Name;
        }

        static string WebText(WebViewSource source)
        {
            var url = source as UrlWebViewSource;
            if (url != null)
            {
                return url.Url;
            }
            var html = source as HtmlWebViewSource;
            if (html != null)
            {
                // The page's text as a browser shows it: tags dropped, entities decoded, spaces
                // collapsed; long pages are cut.
                var text = Regex.Replace(html.Html ?? string.Empty, "<(script|style)[^>]*>.*?</\\1>|<[^>]+>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                text = Regex.Replace(WebUtility.HtmlDecode(text), "\\s+", " ").Trim();
                if (text.Length == 0)
                {
                    return "html, " + (html.Html ?? string.Empty).Length + " chars, no text";
                }
                // Text longer than 600 characters is cut here, while a real web view shows the
                // whole page.
                return "html: " + (text.Length > 600 ? text.Substring(0, 600) + "..." : text);
            }
            return "(empty)";
        }

        /// <summary>
        /// True when a tappable container also holds controls of its own (buttons, entries, lists).
        /// </summary>
        static bool HasControls(Element element)
        {
            foreach (var child in Children(element))
            {
                if (!IsShown(child))
                {
                    continue;
                }
                if (child is Button || child is ImageButton || child is InputView || child is SearchBar
                    || child is Switch || child is CheckBox || child is Picker || child is ListView
                    || child is ItemsView || child is TableView || TapOf(child) != null)
                {
                    return true;
                }
                if (HasControls(child))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Visible texts under an element, for one-line summaries of rows and tappable panels.
        /// </summary>
        static void CollectText(Element element, List<string> texts)
        {
            if (element == null || !IsShown(element))
            {
                return;
            }
            var label = element as Label;
            if (label != null)
            {
                var text = LabelText(label);
                if (!string.IsNullOrEmpty(text))
                {
                    texts.Add(text);
                }
                return;
            }
            var button = element as Button;
            if (button != null)
            {
                if (!string.IsNullOrEmpty(button.Text))
                {
                    texts.Add(button.Text);
                }
                return;
            }
            var entry = element as Entry;
            if (entry != null)
            {
                if (!string.IsNullOrEmpty(entry.Text))
                {
                    texts.Add(entry.Text);
                }
                return;
            }
            foreach (var child in Children(element))
            {
                CollectText(child, texts);
            }
        }

        static string CellText(Cell cell, object item)
        {
            var texts = new List<string>();
            var textCell = cell as TextCell;
            if (textCell != null)
            {
                if (!string.IsNullOrEmpty(textCell.Text))
                {
                    texts.Add(textCell.Text);
                }
                if (!string.IsNullOrEmpty(textCell.Detail))
                {
                    texts.Add(textCell.Detail);
                }
            }
            var switchCell = cell as SwitchCell;
            if (switchCell != null)
            {
                texts.Add(switchCell.Text + ": " + (switchCell.On ? "on" : "off"));
            }
            var entryCell = cell as EntryCell;
            if (entryCell != null)
            {
                texts.Add(entryCell.Label + ": " + entryCell.Text);
            }
            var viewCell = cell as ViewCell;
            if (viewCell != null)
            {
                CollectText(viewCell.View, texts);
            }
            if (texts.Count == 0 && item != null)
            {
                texts.Add(item.ToString());
            }
            return string.Join(" | ", texts);
        }

        static void RenderHeader(object header, Writer w)
        {
            var view = header as View;
            if (view != null)
            {
                RenderElement(view, w);
            }
            else if (header != null)
            {
                w.Line(header.ToString());
            }
        }

        static void RenderListView(ListView listView, Writer w)
        {
            RenderHeader(listView.Header, w);
            var items = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
            w.Line("list:");
            if (listView.IsGroupingEnabled)
            {
                for (var g = 0; g < items.Count; g++)
                {
                    var group = items.GetGroup(g);
                    var header = group.HeaderContent != null ? CellText(group.HeaderContent, null) : null;
                    if (string.IsNullOrEmpty(header))
                    {
                        header = group.Name ?? (group.BindingContext == null ? string.Empty : group.BindingContext.ToString());
                    }
                    w.Line("# " + header);
                    for (var i = 0; i < group.Count; i++)
                    {
                        AddListRow(listView, group[i], g, i, w);
                    }
                }
            }
            else
            {
                for (var i = 0; i < items.Count; i++)
                {
                    AddListRow(listView, items[i], 0, i, w);
                }
            }
            RenderHeader(listView.Footer, w);
        }

        static void AddListRow(ListView listView, Cell cell, int group, int index, Writer w)
        {
            var item = cell.BindingContext;
            var text = CellText(cell, item);
            var target = new ListItemTarget { Owner = listView, Item = item, Group = group, Index = index, Content = cell, Text = text };
            var selected = item != null && Equals(listView.SelectedItem, item) ? " (selected)" : string.Empty;
            w.Target(target, text + selected, "  ");
        }

        static void RenderItemsView(ItemsView itemsView, Writer w)
        {
            var structured = itemsView as StructuredItemsView;
            if (structured != null)
            {
                RenderHeader(structured.Header, w);
            }
            var source = itemsView.ItemsSource == null ? new List<object>() : itemsView.ItemsSource.Cast<object>().ToList();
            w.Line("items:");
            if (source.Count == 0)
            {
                RenderHeader(itemsView.EmptyView, w);
            }
            var groupable = itemsView as GroupableItemsView;
            if (groupable != null && groupable.IsGrouped)
            {
                for (var g = 0; g < source.Count; g++)
                {
                    var group = source[g];
                    var headerView = ItemView(itemsView, groupable.GroupHeaderTemplate, group, true);
                    var texts = new List<string>();
                    CollectText(headerView, texts);
                    w.Line("# " + (texts.Count > 0 ? string.Join(" | ", texts) : group.ToString()));
                    var inner = group as IEnumerable;
                    if (inner == null)
                    {
                        continue;
                    }
                    var i = 0;
                    foreach (var item in inner)
                    {
                        AddItemRow(itemsView, item, g, i++, w);
                    }
                }
            }
            else
            {
                for (var i = 0; i < source.Count; i++)
                {
                    AddItemRow(itemsView, source[i], 0, i, w);
                }
            }
            if (structured != null)
            {
                RenderHeader(structured.Footer, w);
            }
        }

        static void AddItemRow(ItemsView itemsView, object item, int group, int index, Writer w)
        {
            var view = ItemView(itemsView, itemsView.ItemTemplate, item, false);
            var texts = new List<string>();
            CollectText(view, texts);
            var text = texts.Count > 0 ? string.Join(" | ", texts) : (item == null ? "(null)" : item.ToString());
            var target = new ListItemTarget { Owner = itemsView, Item = item, Group = group, Index = index, Content = view, Text = text };
            w.Target(target, text + (IsSelected(itemsView, item) ? " (selected)" : string.Empty), "  ");
        }

        static bool IsSelected(ItemsView itemsView, object item)
        {
            var selectable = itemsView as SelectableItemsView;
            if (selectable == null || item == null)
            {
                return false;
            }
            if (selectable.SelectionMode == SelectionMode.Single)
            {
                return Equals(selectable.SelectedItem, item);
            }
            return selectable.SelectionMode == SelectionMode.Multiple && selectable.SelectedItems != null && selectable.SelectedItems.Contains(item);
        }

        static View ItemView(ItemsView itemsView, DataTemplate template, object item, bool header)
        {
            if (template == null || item == null)
            {
                return null;
            }
            var cache = ItemViews.GetOrCreateValue(itemsView);
            var key = header ? (object)new GroupKey(item) : item;
            View view;
            if (!cache.TryGetValue(key, out view))
            {
                var selected = template is DataTemplateSelector selector ? selector.SelectTemplate(item, itemsView) : template;
                view = selected.CreateContent() as View;
                if (view == null)
                {
                    return null;
                }
                view.BindingContext = item;
                view.Parent = itemsView;
                cache[key] = view;
            }
            return view;
        }

        class GroupKey
        {
            readonly object group;

            public GroupKey(object group)
            {
                this.group = group;
            }

            public override bool Equals(object obj)
            {
                return obj is GroupKey other && ReferenceEquals(other.group, group);
            }

            public override int GetHashCode()
            {
                return RuntimeHelpers.GetHashCode(group);
            }
        }

        static void RenderTableView(TableView table, Writer w)
        {
            var root = table.Root;
            if (root == null)
            {
                return;
            }
            for (var s = 0; s < root.Count; s++)
            {
                var section = root[s];
                if (!string.IsNullOrEmpty(section.Title))
                {
                    w.Line("# " + section.Title);
                }
                for (var r = 0; r < section.Count; r++)
                {
                    var cell = section[r];
                    var viewCell = cell as ViewCell;
                    if (viewCell != null && viewCell.View != null && HasControls(viewCell.View))
                    {
                        RenderElement(viewCell.View, w);
                        continue;
                    }
                    var text = CellText(cell, null);
                    var target = new ListItemTarget { Owner = table, Item = cell, Group = s, Index = r, Content = cell, Text = text };
                    w.Target(target, text, "  ");
                }
            }
        }
    }
}
