// Stand-in for the phone's System.Windows assembly (Silverlight for Windows Phone 8): only the members
// the app calls, and in Application.LoadComponent the plainest form of what the phone's runtime does with
// XAML. MessageBox prints each box and answers what a test or the example queued, OK where none is.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public enum MessageBoxButton { OK = 0, OKCancel = 1 }

    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2 }

    public static class MessageBox
    {
        /// <summary>The answers the user will give, in order (stand-in only).</summary>
        public static ConcurrentQueue<MessageBoxResult> Answers = new ConcurrentQueue<MessageBoxResult>();

        /// <summary>The text of each box shown (stand-in only).</summary>
        public static ConcurrentQueue<string> Shown = new ConcurrentQueue<string>();

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine("MessageBox: " + caption + ": " + messageBoxText);
            Shown.Enqueue(messageBoxText);
            MessageBoxResult answer;
            return Answers.TryDequeue(out answer) ? answer : MessageBoxResult.OK;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex) { ExceptionObject = ex; }
        public Exception ExceptionObject { get; private set; }
        public bool Handled { get; set; }
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class SilverlightHost
    {
        private readonly Settings _settings = new Settings();
        public Settings Settings { get { return _settings; } }
    }

    public class Application
    {
        private readonly Dictionary<string, object> _resources = new Dictionary<string, object>();
        private readonly List<object> _lifetimeObjects = new List<object>();
        private readonly SilverlightHost _host = new SilverlightHost();

        public Application()
        {
            Current = this;
            // a new launch reads the settings an earlier one stored
            IO.IsolatedStorage.IsolatedStorageSettings.Reload();
        }

        public static Application Current { get; private set; }
        public Dictionary<string, object> Resources { get { return _resources; } }
        public List<object> ApplicationLifetimeObjects { get { return _lifetimeObjects; } }
        public SilverlightHost Host { get { return _host; } }
        public object RootVisual { get; set; }

        /// <summary>
        /// Nothing in this stub raises this event, while the phone raises it for exceptions that
        /// escape the app's code.
        /// </summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>Loads the class's own XAML from its assembly.</summary>
        protected void InitializeComponent()
        {
            LoadComponent(this, Xaml.UriOf(GetType()));
        }

        /// <summary>Reads the XAML at resourceLocator ("/Assembly;component/Path.xaml"): an application's
        /// keyed resources and lifetime objects (events wired to its handlers by name); a page's root
        /// DataContext from a StaticResource, its Loaded/Unloaded/BackKeyPress EventToCommand triggers and
        /// its named elements of the types this stand-in has.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XElement root = Xaml.Read(component.GetType().Assembly, resourceLocator);
            Application app = component as Application;
            if (app != null)
            {
                // Each resource is made with its parameterless constructor and none of its XAML
                // attributes applied, whereas the phone's XAML parser sets them.
                foreach (XElement el in root.Elements(root.Name + ".Resources").Elements())
                    app.Resources[(string)el.Attribute(Xaml.X + "Key")] = Activator.CreateInstance(Xaml.TypeOf(el));
                foreach (XElement el in root.Elements(root.Name + ".ApplicationLifetimeObjects").Elements())
                {
                    object obj = Activator.CreateInstance(Xaml.TypeOf(el));
                    foreach (XAttribute attr in el.Attributes())
                    {
                        EventInfo ev = obj.GetType().GetEvent(attr.Name.LocalName);
                        MethodInfo handler = app.GetType().GetMethod(attr.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        if (ev != null && handler != null)
                            ev.AddEventHandler(obj, Delegate.CreateDelegate(ev.EventHandlerType, app, handler));
                    }
                    app.ApplicationLifetimeObjects.Add(obj);
                }
                return;
            }
            PhoneApplicationPage page = (PhoneApplicationPage)component;
            Match context = Regex.Match((string)root.Attribute("DataContext") ?? "", @"\{Binding\s+(\w+)\s*,\s*Source=\{StaticResource\s+(\w+)\}\}");
            if (context.Success)
            {
                object source = Current.Resources[context.Groups[2].Value];
                page.DataContext = source.GetType().GetProperty(context.Groups[1].Value).GetValue(source, null);
            }
            foreach (XElement trigger in root.Elements().Where(e => e.Name.LocalName == "Interaction.Triggers").Elements().Where(e => e.Name.LocalName == "EventTrigger"))
            {
                foreach (XElement toCommand in trigger.Elements().Where(e => e.Name.LocalName == "EventToCommand"))
                {
                    string path = Xaml.BindingPath((string)toCommand.Attribute("Command"));
                    bool passArgs = string.Equals((string)toCommand.Attribute("PassEventArgsToCommand"), "True", StringComparison.OrdinalIgnoreCase);
                    page.AddTrigger((string)trigger.Attribute("EventName"), args =>
                    {
                        ICommand command = page.DataContext.GetType().GetProperty(path).GetValue(page.DataContext, null) as ICommand;
                        object parameter = passArgs ? args : null;
                        if (command != null && command.CanExecute(parameter))
                            command.Execute(parameter);
                    });
                }
            }
            // Each named element here is a fresh instance of its type, with none of its XAML
            // attributes applied, whereas the phone's parser sets them. An element whose namespace
            // is not a clr-namespace is left out of Names, so FindName gives null for it.
            foreach (XElement el in root.Descendants().Where(e => e.Attribute(Xaml.X + "Name") != null))
            {
                Type type = Xaml.TypeOf(el);
                if (type != null)
                    page.Names[(string)el.Attribute(Xaml.X + "Name")] = Activator.CreateInstance(type);
            }
        }
    }

    /// <summary>Finds the app's XAML (embedded under its path) and the types it names.</summary>
    internal static class Xaml
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        internal static XElement Read(Assembly assembly, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            path = path.Substring(path.IndexOf(";component/", StringComparison.Ordinal) + ";component/".Length);
            using (Stream stream = assembly.GetManifestResourceStream(path))
                return stream == null ? null : XDocument.Load(stream).Root;
        }

        internal static Uri UriOf(Type type)
        {
            Assembly assembly = type.Assembly;
            foreach (string name in assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml")))
            {
                Uri uri = new Uri("/" + assembly.GetName().Name + ";component/" + name, UriKind.Relative);
                if ((string)Read(assembly, uri).Attribute(X + "Class") == type.FullName)
                    return uri;
            }
            throw new InvalidOperationException("No XAML for " + type.FullName);
        }

        /// <summary>The page class whose XAML is at the app-relative path of source, or null.</summary>
        internal static Type PageAt(Uri source)
        {
            Assembly assembly = Application.Current.GetType().Assembly;
            string path = source.OriginalString.TrimStart('/');
            XElement root = Read(assembly, new Uri("/" + assembly.GetName().Name + ";component/" + path, UriKind.Relative));
            return root == null ? null : assembly.GetType((string)root.Attribute(X + "Class"));
        }

        internal static Type TypeOf(XElement el)
        {
            string ns = el.Name.NamespaceName;
            if (!ns.StartsWith("clr-namespace:"))
                return null;
            string name = ns.Substring("clr-namespace:".Length).Split(';')[0] + "." + el.Name.LocalName;
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        }

        internal static string BindingPath(string binding)
        {
            return Regex.Match(binding ?? "", @"\{Binding\s+(?:Path=)?(\w+)").Groups[1].Value;
        }
    }

    public class Deployment
    {
        private static readonly Deployment _current = new Deployment();
        private readonly Threading.Dispatcher _dispatcher = new Threading.Dispatcher();
        public static Deployment Current { get { return _current; } }
        public Threading.Dispatcher Dispatcher { get { return _dispatcher; } }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        /// <summary>Runs the action at once, on the calling thread.</summary>
        public void BeginInvoke(Action a)
        {
            // The phone's dispatcher queues the action on the UI thread and returns before it
            // runs. Here the action has run by the time BeginInvoke returns, and any exception it
            // throws reaches the caller.
            a();
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(Uri uri, object content) { Uri = uri; Content = content; }
        public Uri Uri { get; private set; }
        public object Content { get; private set; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Uri uri, Exception exception) { Uri = uri; Exception = exception; }
        public Uri Uri { get; private set; }
        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }

    public class NavigationService
    {
        private readonly PhoneApplicationFrame _frame;
        internal NavigationService(PhoneApplicationFrame frame) { _frame = frame; }

        public bool Navigate(Uri source)
        {
            return _frame.Navigate(source);
        }
    }
}

namespace System.IO.IsolatedStorage
{
    /// <summary>The app's settings, kept in a file (ApplicationSettings.xml in the folder that the
    /// environment variable PHONE_ISOLATED_STORAGE names, else IsolatedStorage beside the program), each
    /// value written with the DataContractSerializer as the phone does.</summary>
    public sealed class IsolatedStorageSettings
    {
        private static IsolatedStorageSettings _applicationSettings;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly string _file;

        private IsolatedStorageSettings(string file)
        {
            _file = file;
            if (!File.Exists(file))
                return;
            foreach (XElement setting in XDocument.Load(file).Root.Elements("Setting"))
            {
                DataContractSerializer serializer = new DataContractSerializer(Type.GetType((string)setting.Attribute("Type"), true));
                using (XmlReader reader = setting.Elements().First().CreateReader())
                    _values[(string)setting.Attribute("Key")] = serializer.ReadObject(reader);
            }
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (_applicationSettings == null)
                {
                    string folder = Environment.GetEnvironmentVariable("PHONE_ISOLATED_STORAGE")
                        ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IsolatedStorage");
                    _applicationSettings = new IsolatedStorageSettings(Path.Combine(folder, "ApplicationSettings.xml"));
                }
                return _applicationSettings;
            }
        }

        internal static void Reload()
        {
            _applicationSettings = null;
        }

        public bool Contains(string key)
        {
            lock (_values)
                return _values.ContainsKey(key);
        }

        public object this[string key]
        {
            get { lock (_values) return _values[key]; }
            // The phone's settings keep changes in memory until Save is called or the app closes.
            // Here every set and every Remove writes the whole file at once, and there is no
            // public Save.
            set { lock (_values) { _values[key] = value; Save(); } }
        }

        public bool Remove(string key)
        {
            lock (_values)
            {
                bool removed = _values.Remove(key);
                Save();
                return removed;
            }
        }

        private void Save()
        {
            XElement root = new XElement("Settings");
            foreach (KeyValuePair<string, object> pair in _values)
            {
                XDocument value = new XDocument();
                using (XmlWriter writer = value.CreateWriter())
                    new DataContractSerializer(pair.Value.GetType()).WriteObject(writer, pair.Value);
                root.Add(new XElement("Setting", new XAttribute("Key", pair.Key),
                    new XAttribute("Type", pair.Value.GetType().AssemblyQualifiedName), value.Root));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(_file));
            root.Save(_file);
        }
    }
}
