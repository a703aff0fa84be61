// Stand-in for a Xamarin.Forms platform: no phone runs here, so this is the main thread, the timers, the theme and
// the named sizes the app asks for, and a text screen that prints the page on screen and takes a line of input.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MasturbationCalculator;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class Screen : IPlatformServices, ISystemResourcesProvider
    {
        readonly ConcurrentQueue<Action> mainThread = new ConcurrentQueue<Action>();
        readonly List<Timer> timers = new List<Timer>();
        readonly List<string> alerts = new List<string>();
        readonly List<Button> buttons = new List<Button>();
        ItemsView list;
        Page shown;

        public Screen()
        {
            Device.PlatformServices = this;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(this);
            // Unlike a device, where an alert waits for a tap, every alert here is answered at
            // once with true and its text is printed after the page by Draw.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                alerts.Add($"Alert: {alert.Title}{Environment.NewLine}{alert.Message}{Environment.NewLine}[{alert.Accept ?? alert.Cancel}]");
                alert.SetResult(true);
            });
            App = new App();
            App.MainPage.IsPlatformEnabled = true;
        }

        public App App { get; }

        TabbedPage Tabs => (TabbedPage)App.MainPage;

        // A modal page on top, else the page on top of the tab's navigation.
        public Page Page => App.MainPage.Navigation.ModalStack.LastOrDefault() ?? ((NavigationPage)Tabs.CurrentPage).CurrentPage;

        public void Input(string line)
        {
            var tab = Tabs.Children.FirstOrDefault(page => page.Title == line);
            var toolbarItem = Page.ToolbarItems.FirstOrDefault(item => item.Text == line);
            var button = buttons.FirstOrDefault(view => view.Text == line);
            if (button != null)
                button.SendClicked();
            else if (toolbarItem != null)
                ((IMenuItemController)toolbarItem).Activate();
            else if (tab != null && !App.MainPage.Navigation.ModalStack.Any())
                Tabs.CurrentPage = tab;
            else if (int.TryParse(line, out var number) && list is SelectableItemsView selectable)
                selectable.SelectedItem = Items(list).ElementAtOrDefault(number - 1);
            else if (line == "back")
                Page.Navigation.PopAsync();
        }

        public string Draw()
        {
            while (mainThread.TryDequeue(out var action))
                action();
            if (Page != shown)
            {
                shown?.SendDisappearing();
                shown = Page;
                shown.SendAppearing();
                return Draw();
            }

            buttons.Clear();
            list = null;
            var text = new StringBuilder();
            if (!App.MainPage.Navigation.ModalStack.Any())
                text.AppendLine("Tabs: " + string.Join(" | ", Tabs.Children.Select(tab => tab == Tabs.CurrentPage ? $"*{tab.Title}*" : tab.Title)));
            if (!string.IsNullOrEmpty(Page.Title))
                text.AppendLine($"== {Page.Title} ==");
            if (Page.ToolbarItems.Any())
                text.AppendLine("Toolbar: " + string.Join(" ", Page.ToolbarItems.Select(item => $"[{item.Text}]")));
            Draw(((ContentPage)Page).Content, text);
            text.Append(string.Concat(alerts.Select(alert => alert + Environment.NewLine)));
            alerts.Clear();
            return text.ToString();
        }

        void Draw(object element, StringBuilder text)
        {
            switch (element)
            {
                case Label label:
                    text.AppendLine(label.Text);
                    break;
                case Button button:
                    buttons.Add(button);
                    text.AppendLine($"[{button.Text}]");
                    break;
                case CheckBox checkBox:
                    text.AppendLine(checkBox.IsChecked ? "(x)" : "( )");
                    break;
                case CarouselView carousel:
                    DrawItem(carousel.ItemTemplate, Items(carousel).ElementAt(carousel.Position), text);
                    break;
                case ItemsView items:
                    list = items;
                    var number = 0;
                    foreach (var item in Items(items))
                    {
                        text.AppendLine($"{++number}.");
                        DrawItem(items.ItemTemplate, item, text);
                    }

                    if (number == 0)
                        Draw(items.EmptyView, text);
                    break;
                case Element parent:
                    foreach (var child in parent.LogicalChildren)
                        Draw(child, text);
                    break;
            }
        }

        void DrawItem(DataTemplate template, object item, StringBuilder text)
        {
            var view = (View)template.CreateContent();
            view.BindingContext = item;
            Draw(view, text);
        }

        static IEnumerable<object> Items(ItemsView items) => items.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>();

        public bool IsInvokeRequired => false;

        /// <summary>
        /// Always Light here, whatever theme a device would report.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => "Host";

        public void BeginInvokeOnMainThread(Action action) => mainThread.Enqueue(action);

        /// <summary>
        /// A tick only queues the callback, which runs when Draw drains the queue; on a device the
        /// main thread runs it without being asked.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (!callback())
                    timer.Change(Timeout.Infinite, Timeout.Infinite);
            }), null, interval, interval);
            timers.Add(timer);
        }

        /// <summary>
        /// Every named size is 14 here, while a platform gives a size for each NamedSize and
        /// element type.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Color GetNamedColor(string name) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }
}
