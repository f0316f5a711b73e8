using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using AllaZa.Server;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Phone.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AllaZa.Tests
{
    /// <summary>A launch of the app on the phone stand-in, against the backend replacement; closing it
    /// raises Closing as the phone does.</summary>
    public sealed class Phone : IDisposable
    {
        private static readonly string Temp = Path.Combine(Path.GetTempPath(), "allaza-tests-" + Process.GetCurrentProcess().Id);
        private static int _users;

        /// <summary>The backend replacement, on the address the app's settings name.</summary>
        public static readonly BackendServer Server;

        static Phone()
        {
            Server = new BackendServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), Path.Combine(Temp, "store"));
            Server.Start(new Uri(ApiUrl.Account).GetLeftPart(UriPartial.Authority) + "/");
            Environment.SetEnvironmentVariable("PHONE_ISOLATED_STORAGE", Path.Combine(Temp, "IsolatedStorage"));
            Environment.SetEnvironmentVariable("PHONE_PICTURES", Path.Combine(Temp, "Pictures"));
        }

        /// <summary>Starts the app as a new process would; a new phone has no stored settings.</summary>
        public Phone(bool newPhone = true)
        {
            if (newPhone && Directory.Exists(Path.Combine(Temp, "IsolatedStorage")))
                Directory.Delete(Path.Combine(Temp, "IsolatedStorage"), true);
            StaticStore.UserInfo = null;
            StaticStore.SelectedShop = null;
            Messenger.Reset();
            MessageBox.Answers = new ConcurrentQueue<MessageBoxResult>();
            MessageBox.Shown = new ConcurrentQueue<string>();
            WebBrowserTask.Shown = new ConcurrentQueue<Uri>();
            App = Launch.Program.Start();
        }

        public App App { get; private set; }
        public string Page { get { return App.RootFrame.CurrentSource.OriginalString; } }
        public object ViewModel { get { return App.RootFrame.Content.DataContext; } }

        public T Vm<T>() { return (T)ViewModel; }

        public void Dispose()
        {
            Launch.Program.Close(App);
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!Holds(condition))
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(20))
                    throw new TimeoutException("waited for " + what + "; messages: " + string.Join(" | ", MessageBox.Shown));
                Thread.Sleep(20);
            }
        }

        private static bool Holds(Func<bool> condition)
        {
            try { return condition(); }
            catch (Exception) { return false; } // a list changed while it was read
        }

        public void WaitForPage(string page)
        {
            WaitFor(() => Page == page, page + ", on " + Page);
        }

        public static void WaitForMessage(string text)
        {
            WaitFor(() => MessageBox.Shown.Contains(text), "message " + text);
        }

        /// <summary>Takes a step while the backend fails the calls of a REST method or SOAP operation.</summary>
        public static void WhileFailing(string call, Action step)
        {
            Server.Failing = call;
            try { step(); }
            finally { Server.Failing = null; }
        }

        public static void Answer(params MessageBoxResult[] answers)
        {
            foreach (MessageBoxResult answer in answers)
                MessageBox.Answers.Enqueue(answer);
        }

        /// <summary>A user of the backend, registered as the registration page does.</summary>
        public static string NewUser(string password)
        {
            string userName = "tester" + Interlocked.Increment(ref _users) + "_" + Process.GetCurrentProcess().Id;
            using (WebClient client = new WebClient())
                client.UploadValues(ApiUrl.Account, new NameValueCollection
                {
                    { "method", "register" }, { "username", userName }, { "password", MD5Core.GetHashString(password) },
                    { "firstname", "Test" }, { "lastname", "User" }, { "email", "test@example.com" }, { "contactnum", "91234567" }
                });
            return userName;
        }

        /// <summary>Stores a file on the backend for the signed-in user.</summary>
        public static void StoreFile(string name, string content)
        {
            string folder = Server.FilesOf(StaticStore.UserInfo.Id);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name), content);
        }

        /// <summary>A signed-in user on the main page.</summary>
        public static Phone SignedIn()
        {
            string user = NewUser("secret1");
            Phone phone = new Phone();
            phone.SignIn(user, "secret1");
            return phone;
        }

        /// <summary>Signs in on the login page and waits for the main page.</summary>
        public void SignIn(string userName, string password, bool rememberMe = false)
        {
            ViewModel.LoginViewModel login = Vm<ViewModel.LoginViewModel>();
            login.UserName = userName;
            login.Password = password;
            login.IsRememberMe = rememberMe;
            login.LoginCommand.Execute(null);
            WaitForPage("/View/MainView.xaml");
        }
    }
}
