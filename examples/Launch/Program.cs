// The phone's part in starting the app and no more: it creates App, raises Launching, navigates to the start
// page that Properties/WMAppManifest.xml names, prints each page shown (the stand-in prints each message box)
// and raises Closing before it ends.
using System;
using System.Linq;
using System.Xml.Linq;
using AllaZa;
using Microsoft.Phone.Shell;

namespace Launch
{
    public static class Program
    {
        public static void Main()
        {
            App app = Start();
            Close(app);
        }

        public static App Start()
        {
            App app = new App();
            app.RootFrame.Navigated += (s, e) => Console.WriteLine("Page shown: " + e.Uri);
            PhoneApplicationService.Current.Launch();
            XDocument manifest = XDocument.Load(typeof(App).Assembly.GetManifestResourceStream("Properties/WMAppManifest.xml"));
            string startPage = (string)manifest.Descendants("DefaultTask").First().Attribute("NavigationPage");
            app.RootFrame.Navigate(new Uri("/" + startPage, UriKind.Relative));
            return app;
        }

        public static void Close(App app)
        {
            app.RootFrame.Close();
            PhoneApplicationService.Current.Close();
        }
    }
}
