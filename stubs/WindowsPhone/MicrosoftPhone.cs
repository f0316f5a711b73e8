// Stand-in for the Microsoft.Phone assembly of Windows Phone 8: pages and the frame that navigates a URI to
// the page whose XAML is at that path, the web browser control, the application service's lifetime events,
// the app's tile, the push notification channel and the web browser task. Only the members the app calls,
// plus the few marked "stand-in" that the phone itself would call (the user's back key, launch, close).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage
    {
        private readonly Dictionary<string, List<Action<object>>> _triggers = new Dictionary<string, List<Action<object>>>();
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public object DataContext { get; set; }
        public NavigationService NavigationService { get; internal set; }

        /// <summary>Loads the page's own XAML.</summary>
        protected void InitializeComponent()
        {
            Application.LoadComponent(this, Xaml.UriOf(GetType()));
        }

        public object FindName(string name)
        {
            object element;
            return Names.TryGetValue(name, out element) ? element : null;
        }

        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }

        protected virtual void OnNavigatedFrom(NavigationEventArgs e) { }

        internal void NavigatedTo(NavigationEventArgs e) { OnNavigatedTo(e); }

        internal void NavigatedFrom(NavigationEventArgs e) { OnNavigatedFrom(e); }

        internal void AddTrigger(string eventName, Action<object> action)
        {
            if (!_triggers.ContainsKey(eventName))
                _triggers[eventName] = new List<Action<object>>();
            _triggers[eventName].Add(action);
        }

        /// <summary>Raises Loaded, Unloaded or BackKeyPress for the page's triggers.</summary>
        internal void Raise(string eventName, object args)
        {
            List<Action<object>> actions;
            if (_triggers.TryGetValue(eventName, out actions))
                foreach (Action<object> action in actions)
                    action(args);
        }
    }

    public class JournalEntry
    {
        internal JournalEntry(Uri source, PhoneApplicationPage page) { Source = source; Page = page; }
        public Uri Source { get; private set; }
        internal PhoneApplicationPage Page { get; private set; }
    }

    public class PhoneApplicationFrame
    {
        private readonly List<JournalEntry> _journal = new List<JournalEntry>();
        private Uri _source;

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public PhoneApplicationPage Content { get; private set; }
        /// <summary>The address of the page shown, once its navigation has completed.</summary>
        public Uri CurrentSource { get; private set; }
        public bool CanGoBack { get { lock (this) return _journal.Count > 0; } }

        /// <summary>The pages to go back to, the newest first.</summary>
        public IEnumerable<JournalEntry> BackStack
        {
            get { lock (this) return Enumerable.Reverse(_journal).ToList(); }
        }

        public bool Navigate(Uri source)
        {
            lock (this)
            {
                Type type = Xaml.PageAt(source);
                if (type == null)
                {
                    if (NavigationFailed != null)
                        NavigationFailed(this, new NavigationFailedEventArgs(source, new InvalidOperationException("No page at " + source)));
                    return false;
                }
                // The phone's frame completes a navigation asynchronously, after Navigate has
                // returned. Here the page is created, navigated to and loaded before Navigate
                // returns, on the caller's thread.
                PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(type);
                if (Content != null)
                    _journal.Add(new JournalEntry(_source, Content));
                Show(page, source);
                return true;
            }
        }

        public void GoBack()
        {
            lock (this)
            {
                JournalEntry entry = RemoveBackEntry();
                Show(entry.Page, entry.Source);
            }
        }

        public JournalEntry RemoveBackEntry()
        {
            lock (this)
            {
                JournalEntry entry = _journal[_journal.Count - 1];
                _journal.RemoveAt(_journal.Count - 1);
                return entry;
            }
        }

        /// <summary>Stand-in: the user presses the phone's back key. Returns false when it leaves the app.</summary>
        public bool PressBackKey()
        {
            lock (this)
            {
                CancelEventArgs args = new CancelEventArgs();
                Content.Raise("BackKeyPress", args);
                if (args.Cancel)
                    return true;
                if (!CanGoBack)
                    return false;
                GoBack();
                return true;
            }
        }

        /// <summary>Stand-in: the app closes; the page shown is navigated from.</summary>
        public void Close()
        {
            lock (this)
                if (Content != null)
                    Content.NavigatedFrom(new NavigationEventArgs(_source, null));
        }

        private void Show(PhoneApplicationPage page, Uri source)
        {
            PhoneApplicationPage old = Content;
            if (old != null)
                old.NavigatedFrom(new NavigationEventArgs(source, page));
            Content = page;
            _source = source;
            page.NavigationService = new NavigationService(this);
            NavigationEventArgs args = new NavigationEventArgs(source, page);
            page.NavigatedTo(args);
            if (Navigated != null)
                Navigated(this, args);
            if (old != null)
                old.Raise("Unloaded", EventArgs.Empty);
            page.Raise("Loaded", EventArgs.Empty);
            if (Content == page)
                CurrentSource = source;
        }
    }

    public class NavigatingEventArgs : EventArgs
    {
        public NavigatingEventArgs(Uri uri) { Uri = uri; }
        public Uri Uri { get; private set; }
    }

    /// <summary>The browser control: it requests the address, follows redirects (raising Navigating for
    /// each address) and shows where it lands in Source.</summary>
    public class WebBrowser
    {
        public Uri Source { get; private set; }

        public event EventHandler<NavigatingEventArgs> Navigating;

        /// <summary>
        /// The phone's control loads asynchronously, and its Navigating arguments can cancel the
        /// navigation. Here each hop is requested synchronously, nothing can cancel it, and after
        /// 10 hops it stops wherever it is.
        /// </summary>
        public void Navigate(Uri uri)
        {
            for (int hop = 0; uri != null && hop < 10; hop++)
            {
                if (Navigating != null)
                    Navigating(this, new NavigatingEventArgs(uri));
                Source = uri;
                Console.WriteLine("WebBrowser: " + uri);
                uri = Redirect(uri);
            }
        }

        private static Uri Redirect(Uri uri)
        {
            if (!uri.Scheme.StartsWith("http"))
                return null;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.AllowAutoRedirect = false;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    string location = response.Headers["Location"];
                    return location == null ? null : new Uri(uri, location);
                }
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
        /// <summary>
        /// Only Launching and Closing are ever raised in this stub. The phone also raises
        /// Deactivated and Activated when the app is put aside and resumed.
        /// </summary>
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;

        /// <summary>Stand-in: the user starts the app.</summary>
        public void Launch()
        {
            if (Launching != null)
                Launching(this, new LaunchingEventArgs());
        }

        /// <summary>Stand-in: the app closes.</summary>
        public void Close()
        {
            if (Closing != null)
                Closing(this, new ClosingEventArgs());
        }
    }

    public class StandardTileData
    {
        public Uri BackgroundImage { get; set; }
        public string Title { get; set; }
        public int? Count { get; set; }
        public Uri BackBackgroundImage { get; set; }
        public string BackTitle { get; set; }
        public string BackContent { get; set; }
    }

    public class ShellTile
    {
        private static readonly ShellTile _appTile = new ShellTile();

        /// <summary>The app's own tile.</summary>
        public static IEnumerable<ShellTile> ActiveTiles { get { return new[] { _appTile }; } }

        public StandardTileData Data { get; private set; }

        /// <summary>
        /// The phone keeps a tile's current value for each property left null in the new data. Here
        /// the whole data object is replaced, nulls included.
        /// </summary>
        public void Update(StandardTileData data)
        {
            Data = data;
        }
    }
}

namespace Microsoft.Phone.Notification
{
    public class NotificationChannelUriEventArgs : EventArgs
    {
        public NotificationChannelUriEventArgs(Uri uri) { ChannelUri = uri; }
        public Uri ChannelUri { get; private set; }
    }

    /// <summary>The push channel: the push service's stand-in hands out an address on this machine.</summary>
    public class HttpNotificationChannel
    {
        private static readonly ConcurrentDictionary<string, HttpNotificationChannel> _open = new ConcurrentDictionary<string, HttpNotificationChannel>();
        private readonly string _channelName;

        public HttpNotificationChannel(string channelName) { _channelName = channelName; }

        public Uri ChannelUri { get; private set; }
        public bool IsShellTileBound { get; private set; }

        public event EventHandler<NotificationChannelUriEventArgs> ChannelUriUpdated;

        /// <summary>
        /// The phone keeps open channels across launches of the app. Here Find only sees channels
        /// opened earlier in this process.
        /// </summary>
        public static HttpNotificationChannel Find(string channelName)
        {
            HttpNotificationChannel channel;
            return _open.TryGetValue(channelName, out channel) ? channel : null;
        }

        public void Open()
        {
            // The phone gets this address from the push service and raises ChannelUriUpdated
            // later. Here the address is made up locally and the event is raised before Open
            // returns.
            ChannelUri = new Uri("http://localhost/push/" + _channelName + "/" + Guid.NewGuid().ToString("N"));
            _open[_channelName] = this;
            if (ChannelUriUpdated != null)
                ChannelUriUpdated(this, new NotificationChannelUriEventArgs(ChannelUri));
        }

        public void BindToShellTile()
        {
            IsShellTileBound = true;
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    /// <summary>Opens an address in the phone's browser: here it records and prints the address.</summary>
    public class WebBrowserTask
    {
        public static ConcurrentQueue<Uri> Shown = new ConcurrentQueue<Uri>();

        public Uri Uri { get; set; }

        public void Show()
        {
            Console.WriteLine("WebBrowserTask: " + Uri);
            Shown.Enqueue(Uri);
        }
    }
}
