/*
 * Drives the app's view models end to end through the Phone test harness. Each test starts a
 * signed-in phone, runs commands on view models it gets from phone.Vm, and then checks the listed
 * files, the shown messages, the current page and the cart. MessageBox.Shown keeps every message
 * for the whole test, so the counts and indexes below depend on which messages came earlier.
 * OpenDownloads, Names and Select wrap steps that several tests repeat.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using AllaZa.DocDownloadService;
using AllaZa.SkydriveAccess;
using AllaZa.ViewModel;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using Xunit;

namespace AllaZa.Tests
{
    public class SourceTests
    {
        /// <summary>
        /// The first add puts only Report.pdf in the cart. On reopening, Report.pdf is still
        /// ticked, so ticking Talk.pptx as well leaves each file in the cart once.
        /// </summary>
        [Fact]
        public void DownloadedFilesAreListedPreviewedAndAddedToTheCartOnce()
        {
            using (Phone phone = Phone.SignedIn())
            {
                Phone.StoreFile("Report.pdf", "%PDF /Type /Page");
                Phone.StoreFile("Talk.pptx", "slide");
                WebDownloadViewModel download = OpenDownloads(phone);
                Assert.Equal(new[] { "Report.pdf", "Talk.pptx" }, download.FileList.Select(f => f.FileName));
                // The .pptx extension maps to FileFormat.Ppt, so both PowerPoint extensions share
                // one format.
                Assert.Equal(new[] { FileFormat.Pdf, FileFormat.Ppt }, download.FileList.Select(f => f.Format).ToArray());

                download.SelectedIndex = 1;
                download.PreviewDownloadedFilesCommand.Execute(null);
                // SelectedIndex 1 is Talk.pptx, and previewing it must open exactly one browser
                // task, at that file's FileUrl.
                Assert.Equal(new[] { new Uri(download.FileList[1].FileUrl) }, WebBrowserTask.Shown);

                download.FileList[0].IsAddToCart = true;
                download.AddToCartCommand.Execute(null);
                // After the first add the test waits for the confirm message, and after the second
                // add it waits for the page.
                Phone.WaitForMessage(AppResources.WebDownload_confirmAdd);
                Assert.Equal("/View/MainView.xaml", phone.Page);
                Assert.Equal(new[] { "Report.pdf" }, phone.Vm<MainViewModel>().OrderFiles.Select(f => f.FileName));

                // Reopening goes through MainViewModel again, and the ticks set earlier must still
                // show in the list.
                download = OpenDownloads(phone);
                Assert.True(download.FileList[0].IsAddToCart);
                download.FileList[1].IsAddToCart = true;
                download.AddToCartCommand.Execute(null);
                phone.WaitForPage("/View/MainView.xaml");
                Assert.Equal(new[] { "Report.pdf", "Talk.pptx" }, phone.Vm<MainViewModel>().OrderFiles.Select(f => f.FileName));
            }
        }

        /// <summary>
        /// Icons follow the order the files were stored. e.txt has no matching format, so its
        /// IconSource file name must be empty.
        /// </summary>
        [Fact]
        public void DownloadedFileIconsFollowTheirFormat()
        {
            using (Phone phone = Phone.SignedIn())
            {
                foreach (string name in new[] { "a.doc", "b.xlsx", "c.pdf", "d.ppt", "e.txt" })
                    Phone.StoreFile(name, "text");
                WebDownloadViewModel download = OpenDownloads(phone);
                Assert.Equal(new[] { "Doc.png", "Xls.png", "Pdf.png", "Ppt.png", "" },
                    download.FileList.Select(f => Path.GetFileName(f.IconSource)));
            }
        }

        /// <summary>
        /// With null, nothing is stored and the list is empty. With "GetDownloadFiles", a file
        /// exists but loading it fails. Both cases must show the no-file message.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("GetDownloadFiles")]
        public void NoDownloadedFilesSaysSoAndGoesBack(string failing)
        {
            using (Phone phone = Phone.SignedIn())
            {
                if (failing != null)
                    Phone.StoreFile("Report.pdf", "%PDF /Type /Page");
                Phone.WhileFailing(failing, () =>
                {
                    phone.Vm<MainViewModel>().StartWebDownloadViewCommand.Execute(null);
                    Phone.WaitForMessage(AppResources.WebDownload_noFileMsg);
                });
                // The return to MainView is checked after the failing scope has ended.
                phone.WaitForPage("/View/MainView.xaml");
            }
        }

        [Fact]
        public void TickedPicturesAreAddedToTheCart()
        {
            // PHONE_PICTURES must be set, or CreateDirectory throws. Both pictures exist before
            // the phone starts.
            string pictures = Environment.GetEnvironmentVariable("PHONE_PICTURES");
            Directory.CreateDirectory(pictures);
            File.WriteAllText(Path.Combine(pictures, "IMG_0001.jpg"), "jpeg");
            File.WriteAllText(Path.Combine(pictures, "IMG_0002.jpg"), "jpeg");
            using (Phone phone = Phone.SignedIn())
            {
                phone.Vm<MainViewModel>().StartPhotoAlbumViewCommand.Execute(null);
                PhotoAlbumViewModel album = phone.Vm<PhotoAlbumViewModel>();
                Assert.Equal(new[] { "IMG_0001.jpg", "IMG_0002.jpg" }, album.FileList.Select(f => f.FileName));
                album.FileList[1].IsAddToCart = true;
                album.AddToCartCommand.Execute(null);
                // The photo add is checked straight after Execute, with no waiting. The cart is
                // read from StaticStore.OrderList.
                Assert.Equal(new[] { AppResources.WebDownload_confirmAdd }, MessageBox.Shown);
                Assert.Equal("/View/MainView.xaml", phone.Page);
                Assert.Equal(new[] { "IMG_0002.jpg" }, StaticStore.OrderList.Select(f => f.FileName));
            }
        }

        [Fact]
        public void SkydriveSignInBrowseAndDownload()
        {
            using (Phone phone = Phone.SignedIn())
            {
                phone.Vm<MainViewModel>().StartSkydriveViewCommand.Execute(null);
                SkydriveViewModel skydrive = phone.Vm<SkydriveViewModel>();
                // Before sign-in, IsNotRegistered is visible.
                Assert.Equal(Visibility.Visible, skydrive.IsNotRegistered);
                skydrive.SkyUsername = "alex@live.com";
                skydrive.SkyPassword = "wrong";
                skydrive.LoginToSkydriveCommand.Execute(null);
                Phone.WaitForMessage(AppResources.SkydriveView_loginFailure);
                skydrive.LoginToSkydriveCommand.Execute(null);
                // Each failed sign-in adds one message, so a second failure makes Shown hold more
                // than one entry.
                Phone.WaitFor(() => MessageBox.Shown.Count > 1, "second sign-in failure");

                skydrive.SkyPassword = "skypass1";
                skydrive.LoginToSkydriveCommand.Execute(null);
                string[] roots = { "Documents", "Slides", "Guide.pdf", "notes.txt" };
                // Loading is asynchronous, so the wait needs the items, the drive name and a
                // collapsed IsProcessing all at once.
                Phone.WaitFor(() => Names(skydrive).SequenceEqual(roots) && skydrive.SkydriveName == "Alex Lee's SkyDrive" && skydrive.IsProcessing == Visibility.Collapsed, "root items");
                // A successful sign-in records the user id in StaticStore.UserInfo.
                Assert.Equal("alex@live.com", StaticStore.UserInfo.SkydriveUserId);

                Select(skydrive, "Documents");
                Phone.WaitFor(() => Names(skydrive).SequenceEqual(new[] { "Budget.xlsx", "Proposal.docx" }) && skydrive.IsProcessing == Visibility.Collapsed, "folder items");
                // Inside a folder IsNotRoot is true. UpperLevelCommand brings back the root list
                // without any wait.
                Assert.True(skydrive.IsNotRoot);
                skydrive.UpperLevelCommand.Execute(null);
                Assert.Equal(roots, Names(skydrive));

                Select(skydrive, "notes.txt");
                // Only the two sign-in failures have been shown so far, so selecting notes.txt
                // must add no message.
                Assert.Empty(MessageBox.Shown.Skip(2));
                Select(skydrive, "Guide.pdf");
                Phone.WaitForMessage(AppResources.WebView_downloadCompleted);
                // The confirm prompt for Guide.pdf is the third message, at index 2, and comes
                // before its download-completed message.
                Assert.Equal(AppResources.SkydriveView_confirmToDownload, MessageBox.Shown.ElementAt(2));
                Select(skydrive, "Documents");
                Phone.WaitFor(() => Names(skydrive).Contains("Proposal.docx") && skydrive.IsProcessing == Visibility.Collapsed, "folder items");
                Select(skydrive, "Proposal.docx");
                // A second download-completed message means Proposal.docx has finished.
                Phone.WaitFor(() => MessageBox.Shown.Count(m => m == AppResources.WebView_downloadCompleted) > 1, "second download");
                skydrive.UpperLevelCommand.Execute(null);
                Assert.Equal(roots, Names(skydrive));

                // Back on the main page, the download list shows the two SkyDrive files in
                // download order. The completed count stays at 2, so opening the list shows no
                // further message.
                phone.App.RootFrame.GoBack();
                WebDownloadViewModel download = OpenDownloads(phone);
                Assert.Equal(new[] { "Guide.pdf", "Proposal.docx" }, download.FileList.Select(f => f.FileName));
                Assert.Equal(2, MessageBox.Shown.Count(m => m == AppResources.WebView_downloadCompleted));
                phone.App.RootFrame.GoBack();

                // The test keeps polling the earlier skydrive instance, which must show the root
                // items again without a new sign-in.
                phone.Vm<MainViewModel>().StartSkydriveViewCommand.Execute(null);
                Phone.WaitFor(() => Names(skydrive).SequenceEqual(roots) && skydrive.IsProcessing == Visibility.Collapsed, "root items again");
            }
        }

        [Fact]
        public void SkydriveDownloadTheServerFailsSaysSo()
        {
            using (Phone phone = Phone.SignedIn())
            {
                phone.Vm<MainViewModel>().StartSkydriveViewCommand.Execute(null);
                SkydriveViewModel skydrive = phone.Vm<SkydriveViewModel>();
                skydrive.SkyUsername = "alex@live.com";
                skydrive.SkyPassword = "skypass1";
                skydrive.LoginToSkydriveCommand.Execute(null);
                Phone.WaitFor(() => Names(skydrive).Contains("Guide.pdf") && skydrive.IsProcessing == Visibility.Collapsed, "root items");
                // Shown must reach exactly two entries: the confirm prompt and the answer to the
                // failed download, which must be the check-network message.
                Phone.WhileFailing("DownloadSkydriveFile", () =>
                {
                    Select(skydrive, "Guide.pdf");
                    Phone.WaitFor(() => MessageBox.Shown.Count == 2, "download answer");
                });
                Assert.Equal(AppResources.LoginView_checkNetwork, MessageBox.Shown.Last());
            }
        }

        [Fact]
        public void WebViewShowsAWellFormedAddressInItsBrowser()
        {
            using (Phone phone = Phone.SignedIn())
            {
                phone.Vm<MainViewModel>().StartWebViewCommand.Execute(null);
                WebViewModel web = phone.Vm<WebViewModel>();
                // A malformed address must produce only the invalid-address message and no
                // navigation.
                web.Address = "not an address";
                web.GoCommand.Execute(null);
                Assert.Equal(new[] { AppResources.WebView_invalidAddress }, MessageBox.Shown);

                web.Address = ApiUrl.General;
                web.GoCommand.Execute(null);
                // The browser is looked up by the name WebViewBrowser on the current page, and its
                // Source must be the valid address.
                Assert.Equal(new Uri(ApiUrl.General), ((WebBrowser)phone.App.RootFrame.Content.FindName("WebViewBrowser")).Source);
            }
        }

        /// <summary>
        /// Waits until navigation has stopped and the list is non-empty, so it hangs when there are
        /// no files. That is why the no-file test runs the command directly.
        /// </summary>
        private static WebDownloadViewModel OpenDownloads(Phone phone)
        {
            phone.Vm<MainViewModel>().StartWebDownloadViewCommand.Execute(null);
            WebDownloadViewModel download = phone.Vm<WebDownloadViewModel>();
            Phone.WaitFor(() => download.IsNavigating == Visibility.Collapsed && download.FileList.Count > 0, "downloaded files");
            return download;
        }

        /// <summary>
        /// Gives item names in display order, for comparisons with SequenceEqual.
        /// </summary>
        private static string[] Names(SkydriveViewModel skydrive)
        {
            return skydrive.WebItemsList.Select(i => i.WebItemInfo.Name).ToArray();
        }

        /// <summary>
        /// SelectionChangedCommand is executed with null, so the item has to be set first. First
        /// throws if no item has that name.
        /// </summary>
        private static void Select(SkydriveViewModel skydrive, string name)
        {
            skydrive.SelectedWebItem = skydrive.WebItemsList.First(i => i.WebItemInfo.Name == name);
            skydrive.SelectionChangedCommand.Execute(null);
        }
    }
}
