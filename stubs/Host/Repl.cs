// This machine's stand-in for the iOS head's app delegate and touch handling: a text REPL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace calsato.Host
{
    /// <summary>
    /// Runs an Application the way a platform does (start, page appearing, sleep) and turns typed
    /// commands into taps and typing on the printed page.
    /// </summary>
    public class Repl
    {
        public const string Usage = "commands: tab N | tap N | type N text | swipe N left|right | back | quit";

        /// <summary>
        /// How long to let async work run after each command before printing the page again.
        /// </summary>
        public static int WaitMilliseconds = 300;

        readonly Application app;
        readonly TextWriter output;
        List<Page> shown = new List<Page>();
        List<object> targets = new List<object>();
        bool started;
        bool stopped;

        public Repl(Application app, TextWriter output)
        {
            this.app = app;
            this.output = output;
        }

        public Application App
        {
            get { return app; }
        }

        /// <summary>
        /// What "[n]" stood for in the last print: targets[n - 1].
        /// </summary>
        public IReadOnlyList<object> Targets
        {
            get { return targets; }
        }

        /// <summary>
        /// The last page print.
        /// </summary>
        public string Screen { get; private set; }

        /// <summary>
        /// Starts the app (FormsHost.Init must have run before the app was made), prints the page
        /// and runs commands from input until quit or end of input, echoing each command.
        /// </summary>
        public static void Run(Application app, TextReader input, TextWriter output)
        {
            Run(app, input, output, true, false);
        }

        public static void Run(Application app, TextReader input, TextWriter output, bool echo, bool prompt)
        {
            var previousOut = FormsHost.Out;
            var previousContext = SynchronizationContext.Current;
            FormsHost.Out = output;
            SynchronizationContext.SetSynchronizationContext(HostSynchronizationContext.Instance);
            try
            {
                var repl = new Repl(app, output);
                repl.Start();
                while (true)
                {
                    if (prompt)
                    {
                        output.Write("> ");
                        output.Flush();
                    }
                    var line = input.ReadLine();
                    if (line == null)
                    {
                        if (echo)
                        {
                            Write(output, "> (end of input)");
                        }
                        repl.Stop();
                        break;
                    }
                    if (echo)
                    {
                        Write(output, "> " + line);
                    }
                    if (!repl.Execute(line))
                    {
                        break;
                    }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previousContext);
                FormsHost.Out = previousOut;
            }
        }

        static void Write(TextWriter output, string line)
        {
            lock (output)
            {
                output.WriteLine(line);
                output.Flush();
            }
        }

        /// <summary>
        /// Application.Current, OnStart, appearing of the shown pages, then the first print.
        /// From here on the platform classes print to this REPL's output (FormsHost.Out).
        /// </summary>
        public void Start()
        {
            if (started)
            {
                return;
            }
            started = true;
            FormsHost.Out = output;
            if (Application.Current != app)
            {
                Application.Current = app;
            }
            Guard("OnStart", () => app.SendStart());
            Settle();
        }

        /// <summary>
        /// OnSleep, as when the app goes to the background before it is closed.
        /// </summary>
        public void Stop()
        {
            if (stopped)
            {
                return;
            }
            stopped = true;
            Guard("OnSleep", () => app.SendSleep());
            Wait();
        }

        /// <summary>
        /// Runs one command and prints the page again. False once the REPL should end.
        /// </summary>
        public bool Execute(string line)
        {
            var words = (line ?? string.Empty).Trim();
            if (words.Length == 0)
            {
                Wait();
                Settle();
                return true;
            }
            var parts = words.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            var command = parts[0].ToLowerInvariant();
            int number;
            switch (command)
            {
                case "quit":
                case "exit":
                    Stop();
                    return false;
                case "back":
                    Guard("back", Back);
                    break;
                case "tab":
                    if (parts.Length != 2 || !int.TryParse(parts[1], out number))
                    {
                        Write(output, Usage);
                        return true;
                    }
                    Guard("tab", () => Tab(number));
                    break;
                case "tap":
                    if (parts.Length != 2 || !int.TryParse(parts[1], out number))
                    {
                        Write(output, Usage);
                        return true;
                    }
                    Guard("tap", () => Tap(number));
                    break;
                case "swipe":
                    SwipeDirection direction;
                    if (parts.Length != 3 || !int.TryParse(parts[1], out number) || !Enum.TryParse(parts[2], true, out direction))
                    {
                        Write(output, Usage);
                        return true;
                    }
                    Guard("swipe", () => Swipe(number, direction));
                    break;
                case "type":
                    if (parts.Length < 2 || !int.TryParse(parts[1], out number))
                    {
                        Write(output, Usage);
                        return true;
                    }
                    var text = parts.Length == 3 ? parts[2] : string.Empty;
                    Guard("type", () => Type(number, text));
                    break;
                default:
                    Write(output, Usage);
                    return true;
            }
            Wait();
            Settle();
            return true;
        }

        /// <summary>
        /// Lets async work run for WaitMilliseconds; the calling thread is the main thread, so
        /// there is nothing to pump.
        /// </summary>
        public static void Wait()
        {
            if (WaitMilliseconds > 0)
            {
                // No run loop is pumped here; the thread just sleeps for a fixed time. Async work
                // that takes longer than WaitMilliseconds shows up only in a later print, not as
                // soon as it finishes, as it would on a device.
                Thread.Sleep(WaitMilliseconds);
            }
        }

        /// <summary>
        /// Sends Disappearing/Appearing as the shown pages changed (a renderer's job), then prints.
        /// </summary>
        void Settle()
        {
            // Appearing and Disappearing are settled in at most five rounds here, each followed by
            // Wait. A platform renderer reacts to every page change as it happens, but a change
            // still going on after the fifth round goes unannounced until the next command.
            for (var round = 0; round < 5; round++)
            {
                var now = PageText.VisibleChain(app);
                // A renderer marks its page as shown on the platform; only then does the page send
                // its alerts (DisplayAlert) instead of keeping them for later.
                foreach (var page in now)
                {
                    page.IsPlatformEnabled = true;
                }
                if (now.SequenceEqual(shown))
                {
                    break;
                }
                var before = shown;
                shown = now;
                foreach (var page in before.AsEnumerable().Reverse())
                {
                    if (!now.Contains(page))
                    {
                        Guard("Disappearing", page.SendDisappearing);
                    }
                }
                foreach (var page in now)
                {
                    if (!before.Contains(page))
                    {
                        Guard("Appearing", page.SendAppearing);
                    }
                }
                Wait();
            }
            Print();
        }

        void Print()
        {
            List<object> found;
            Screen = PageText.Render(app, out found);
            targets = found;
            Write(output, Screen.TrimEnd());
        }

        /// <summary>
        /// Runs app code as the platform's main loop would: a synchronous exception is printed,
        /// and async void handlers started here report their exceptions through the host context.
        /// </summary>
        void Guard(string what, Action action)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(HostSynchronizationContext.Instance);
            try
            {
                action();
            }
            catch (Exception e)
            {
                Write(output, "[host] " + what + " failed: " + HostSynchronizationContext.Describe(e));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        void Observe(string what, Task task)
        {
            if (task == null)
            {
                return;
            }
            task.ContinueWith(t => Write(output, "[host] " + what + " failed: " + HostSynchronizationContext.Describe(t.Exception.GetBaseException())),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        void Tab(int number)
        {
            var tabs = PageText.VisibleChain(app).OfType<MultiPage<Page>>().LastOrDefault();
            if (tabs == null)
            {
                Write(output, "[host] no tabs on this page");
                return;
            }
            if (number < 1 || number > tabs.Children.Count)
            {
                Write(output, "[host] no tab " + number);
                return;
            }
            tabs.CurrentPage = tabs.Children[number - 1];
        }

        void Back()
        {
            var chain = PageText.VisibleChain(app);
            var flyout = chain.OfType<FlyoutPage>().LastOrDefault(f => f.IsPresented);
            if (flyout != null)
            {
                flyout.IsPresented = false;
                return;
            }
            var navigation = chain.OfType<NavigationPage>().LastOrDefault(n => n.Navigation.NavigationStack.Count > 1);
            if (navigation != null)
            {
                Observe("back", navigation.PopAsync());
                return;
            }
            if (app.MainPage != null && app.MainPage.Navigation.ModalStack.Count > 0)
            {
                Observe("back", app.MainPage.Navigation.PopModalAsync());
                return;
            }
            Write(output, "[host] nothing to go back to");
        }

        object Target(int number)
        {
            if (number < 1 || number > targets.Count)
            {
                Write(output, "[host] no target " + number);
                return null;
            }
            return targets[number - 1];
        }

        /// <summary>
        /// The target to tap or type into: none when it is disabled.
        /// </summary>
        object EnabledTarget(int number)
        {
            var target = Target(number);
            var visual = target as VisualElement;
            if (visual != null && !visual.IsEnabled)
            {
                Write(output, "[host] " + number + " is disabled");
                return null;
            }
            return target;
        }

        void Tap(int number)
        {
            var target = EnabledTarget(number);
            if (target == null)
            {
                return;
            }

            var controller = target as IButtonController;
            if (controller != null)
            {
                // Pressed, Released and Clicked are sent back to back with no time between them.
                // On a device, Pressed comes at touch-down and the other two when the finger
                // lifts.
                controller.SendPressed();
                controller.SendReleased();
                controller.SendClicked();
                return;
            }
            var toggle = target as Switch;
            if (toggle != null)
            {
                toggle.IsToggled = !toggle.IsToggled;
                return;
            }
            var check = target as CheckBox;
            if (check != null)
            {
                check.IsChecked = !check.IsChecked;
                return;
            }
            var flyout = target as FlyoutPage;
            if (flyout != null)
            {
                flyout.IsPresented = !flyout.IsPresented;
                return;
            }
            var menuItem = target as MenuItem;
            if (menuItem != null)
            {
                ((IMenuItemController)menuItem).Activate();
                return;
            }
            var pin = target as Xamarin.Forms.Maps.Pin;
            if (pin != null)
            {
                // A tap on the pin's callout, as MapKit reports it: the pin's info window.
                pin.SendInfoWindowClick();
                return;
            }
            var row = target as ListItemTarget;
            if (row != null)
            {
                TapRow(row);
                return;
            }
            var picker = target as Picker;
            if (picker != null)
            {
                // A tap here only prints the picker's items numbered from 1, where a device would
                // open its selection wheel; choosing an item goes through "type N ITEM" instead.
                var items = picker.Items.Select((s, i) => (i + 1) + " " + s);
                Write(output, "[host] picker items: " + string.Join(" | ", items) + "; use: type " + number + " ITEM");
                return;
            }
            if (target is DatePicker)
            {
                // No date wheel opens; the date is set through "type N yyyy-MM-dd", which Type
                // parses with the invariant culture.
                Write(output, "[host] use: type " + number + " yyyy-MM-dd");
                return;
            }
            if (target is InputView || target is SearchBar)
            {
                Write(output, "[host] use: type " + number + " TEXT");
                return;
            }
            var element = target as Element;
            if (element != null && SendTap(element))
            {
                return;
            }
            Write(output, "[host] nothing to tap at " + number);
        }

        /// <summary>
        /// Fires the element's TapGestureRecognizer the way a platform gesture handler does.
        /// </summary>
        static bool SendTap(Element element)
        {
            var gestures = element as IGestureRecognizers;
            var tap = gestures == null ? null : gestures.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            if (tap == null)
            {
                return false;
            }
            var sender = element as View;
            var parent = element.Parent;
            while (sender == null && parent != null)
            {
                sender = parent as View;
                parent = parent.Parent;
            }
            tap.SendTapped(sender);
            return true;
        }

        /// <summary>
        /// The tap-gesture panel inside a row's template, if any.
        /// </summary>
        static Element FindTappable(Element element)
        {
            if (element == null)
            {
                return null;
            }
            var gestures = element as IGestureRecognizers;
            if (gestures != null && gestures.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                return element;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                var found = FindTappable(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        void TapRow(ListItemTarget row)
        {
            var listView = row.Owner as ListView;
            if (listView != null)
            {
                if (listView.IsGroupingEnabled)
                {
                    listView.NotifyRowTapped(row.Group, row.Index, row.Content as Cell);
                }
                else
                {
                    listView.NotifyRowTapped(row.Index, row.Content as Cell);
                }
                return;
            }

            var table = row.Owner as TableView;
            if (table != null)
            {
                ((ITableViewController)table).Model.RowSelected(row.Group, row.Index);
                return;
            }

            var done = false;
            var selectable = row.Owner as SelectableItemsView;
            if (selectable != null && selectable.SelectionMode != SelectionMode.None)
            {
                if (selectable.SelectionMode == SelectionMode.Single)
                {
                    selectable.SelectedItem = row.Item;
                }
                else if (selectable.SelectedItems.Contains(row.Item))
                {
                    selectable.SelectedItems.Remove(row.Item);
                }
                else
                {
                    selectable.SelectedItems.Add(row.Item);
                }
                done = true;
            }
            var tappable = FindTappable(row.Content);
            if (tappable != null)
            {
                SendTap(tappable);
                done = true;
            }
            if (!done)
            {
                Write(output, "[host] this list does not take taps (SelectionMode None, no tap gesture)");
            }
        }

        /// <summary>
        /// A swipe across the element, as the platform's swipe handler reports it.
        /// </summary>
        void Swipe(int number, SwipeDirection direction)
        {
            var view = Target(number) as View;
            if (view == null)
            {
                return;
            }
            var swipes = view.GestureRecognizers.OfType<SwipeGestureRecognizer>().Where(s => s.Direction.HasFlag(direction)).ToList();
            if (swipes.Count == 0)
            {
                Write(output, "[host] " + number + " takes no " + direction.ToString().ToLowerInvariant() + " swipe");
                return;
            }
            // Every recognizer whose Direction includes the swipe gets it, all with the same view
            // as sender.
            swipes.ForEach(s => s.SendSwiped(view, direction));
        }

        void Type(int number, string text)
        {
            var target = EnabledTarget(number);
            if (target == null)
            {
                return;
            }
            var entry = target as Entry;
            if (entry != null)
            {
                // The whole text is set in one step, so TextChanged fires once with the full text
                // rather than once per keystroke as typing on a device does. It also replaces any
                // text already there.
                entry.Text = text;
                // The return key: Completed and ReturnCommand.
                ((IEntryController)entry).SendCompleted();
                return;
            }
            var search = target as SearchBar;
            if (search != null)
            {
                search.Text = text;
                ((ISearchBarController)search).OnSearchButtonPressed();
                return;
            }
            var editor = target as Editor;
            if (editor != null)
            {
                // Only Text is set for an Editor; no Completed is sent, unlike a device, where
                // ending the edit raises it.
                editor.Text = text;
                return;
            }
            var date = target as DatePicker;
            if (date != null)
            {
                DateTime day;
                if (!DateTime.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out day))
                {
                    Write(output, "[host] not a date: " + text);
                    return;
                }
                date.Date = day;
                return;
            }
            var picker = target as Picker;
            if (picker != null)
            {
                // A name matches ignoring case and wins over a number, so "2" selects an item
                // named "2" if there is one, else the second item (index 1).
                var index = picker.Items.IndexOf(picker.Items.FirstOrDefault(s => string.Equals(s, text, StringComparison.OrdinalIgnoreCase)));
                int position;
                if (index < 0 && int.TryParse(text, out position) && position >= 1 && position <= picker.Items.Count)
                {
                    index = position - 1;
                }
                if (index < 0)
                {
                    Write(output, "[host] no picker item " + text);
                    return;
                }
                picker.SelectedIndex = index;
                return;
            }
            Write(output, "[host] cannot type into " + number);
        }
    }
}
