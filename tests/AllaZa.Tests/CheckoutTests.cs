/*
 * Walks the print-order path: documents fetched through the web download page go into the cart,
 * checkout opens the printing options, a shop is chosen, prices are reviewed and payment is
 * attempted. The helpers build on one another, AddToCart then GoToPrintingOptions then
 * ChooseOptionsAndShop, so each test starts from a signed-in Phone and stops at the stage it
 * checks. Server faults are simulated by wrapping an action in Phone.WhileFailing with a method
 * name, and the payment outcome by Phone.Server.PaypalPays. Results are read from view models,
 * MessageBox.Shown and StaticStore.
 */
using System.Linq;
using System.Windows;
using AllaZa.ViewModel;
using Xunit;

namespace AllaZa.Tests
{
    public class CheckoutTests
    {
        [Fact]
        public void CheckoutNeedsATickedFile()
        {
            using (Phone phone = Phone.SignedIn())
            {
                // Checkout with an empty cart must warn; AddToCart then shows its confirmation,
                // and checkout with every file unticked must warn again, giving exactly three
                // messages in that order.
                phone.Vm<MainViewModel>().CheckoutCommand.Execute(null);
                AddToCart(phone);
                foreach (DocDownloadService.FileItem file in phone.Vm<MainViewModel>().OrderFiles)
                    file.IsAddToCart = false;
                phone.Vm<MainViewModel>().CheckoutCommand.Execute(null);
                Assert.Equal(new[] { AppResources.MainView_selectFilesWarning, AppResources.WebDownload_confirmAdd, AppResources.MainView_selectFilesWarning },
                    MessageBox.Shown);
                Assert.Equal("/View/MainView.xaml", phone.Page);
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("UploadFileToServer")]
        public void UploadOfAFileTheServerLacksOrFailsSaysSo(string failing)
        {
            using (Phone phone = Phone.SignedIn())
            {
                // With no failing method the file is never stored on the server, so the upload
                // fails for lack of it; otherwise the file exists and the upload call itself
                // fails.
                if (failing != null)
                    Phone.StoreFile("Guide.pdf", "%PDF /Type /Page");
                // The ticked cart item goes straight into StaticStore.OrderList instead of through
                // the download page.
                StaticStore.OrderList.Add(new DocDownloadService.FileItem { FileName = "Guide.pdf", IsAddToCart = true });
                Phone.WhileFailing(failing, () =>
                {
                    phone.Vm<MainViewModel>().CheckoutCommand.Execute(null);
                    Phone.WaitForMessage(AppResources.MainView_uploadError);
                });
                Assert.Equal("/View/MainView.xaml", phone.Page);
                // After the error the upload indicator must be hidden again.
                Assert.Equal(Visibility.Collapsed, phone.Vm<MainViewModel>().IsUploading);
            }
        }

        [Fact]
        public void CheckoutToPaymentCancelledKeepsTheCart()
        {
            using (Phone phone = Phone.SignedIn())
            {
                ChooseOptionsAndShop(phone);
                ReviewPriceViewModel review = phone.Vm<ReviewPriceViewModel>();
                Phone.WaitFor(() => review.OrdersCollection.Count == 2 && review.IsProcessing == Visibility.Collapsed, "prices");
                // Ordering by file name puts Guide.pdf first, so its 36.0 precedes the 1.0 of
                // Proposal.docx; the total is 36.0 + 1.0 = 37.0.
                Assert.Equal(new[] { 36.0, 1.0 }, review.OrdersCollection.OrderBy(o => o.OriginalFileName).Select(o => o.TotalPrice));
                Assert.Equal(37.0, review.TotalPrice);

                // PaypalPays is false here, so the payment ends cancelled.
                review.GoToPayPalCommand.Execute(null);
                Phone.WaitForMessage(AppResources.PaypalView_cancelPayment);
                phone.WaitForPage("/View/MainView.xaml");
                // A cancelled payment keeps the token obtained and leaves both the cart and the
                // checked-out orders at two entries.
                Assert.StartsWith("EC-", StaticStore.PaypalToken);
                Assert.Equal(2, phone.Vm<MainViewModel>().OrderFiles.Count);
                Assert.Equal(2, StaticStore.CheckoutedOrdersList.Count);
            }
        }

        [Theory]
        [InlineData("getprice")]
        [InlineData("getorderid")]
        [InlineData("getpaypaltoken")]
        public void PriceReviewCallTheServerFailsSaysSoAndStays(string method)
        {
            using (Phone phone = Phone.SignedIn())
            {
                Phone.WhileFailing(method, () =>
                {
                    ChooseOptionsAndShop(phone);
                    ReviewPriceViewModel review = phone.Vm<ReviewPriceViewModel>();
                    // A getprice failure shows while the prices load; the other two calls only
                    // happen once prices are done and PayPal is chosen.
                    if (method != "getprice")
                    {
                        Phone.WaitFor(() => review.IsProcessing == Visibility.Collapsed, "prices");
                        review.GoToPayPalCommand.Execute(null);
                    }
                    Phone.WaitForMessage(AppResources.LoginView_checkNetwork);
                });
                // Whatever call failed, the indicator is hidden and the review page stays open.
                Assert.Equal(Visibility.Collapsed, phone.Vm<ReviewPriceViewModel>().IsProcessing);
                Assert.Equal("/View/ReviewPriceView.xaml", phone.Page);
            }
        }

        [Fact]
        public void PaidOrderClearsTheRecord()
        {
            using (Phone phone = Phone.SignedIn())
            {
                ChooseOptionsAndShop(phone);
                ReviewPriceViewModel review = phone.Vm<ReviewPriceViewModel>();
                Phone.WaitFor(() => review.IsProcessing == Visibility.Collapsed, "prices");
                // The flag lives on the shared Phone.Server, so finally resets it even if a wait
                // fails, keeping other tests on cancelled payments.
                Phone.Server.PaypalPays = true;
                try
                {
                    review.GoToPayPalCommand.Execute(null);
                    Phone.WaitForMessage(AppResources.PaypalView_paymentSuccess);
                    phone.WaitForPage("/View/MainView.xaml");
                }
                finally
                {
                    Phone.Server.PaypalPays = false;
                }
                // A paid order empties the cart and the checked-out orders and forgets the chosen
                // shop.
                Assert.Empty(phone.Vm<MainViewModel>().OrderFiles);
                Assert.Empty(StaticStore.CheckoutedOrdersList);
                Assert.Null(StaticStore.SelectedShop);
            }
        }

        [Fact]
        public void PrintingOptionsAreWrittenBackPerFileAndListedOnce()
        {
            using (Phone phone = Phone.SignedIn())
            {
                GoToPrintingOptions(phone);
                phone.Vm<PrintingOptionViewModel>().PurchaseCommand.Execute(null);
                // Purchasing and going back visits the options page twice, yet each file must be
                // listed once.
                phone.App.RootFrame.GoBack();
                PrintingOptionViewModel options = phone.Vm<PrintingOptionViewModel>();
                Assert.Equal(new[] { "Guide.pdf", "Proposal.docx" }, options.CheckoutedOrderFiles.Select(f => f.FileName).OrderBy(n => n));
                OrderDetail detail = options.CheckoutedOrderFiles.First(f => f.FileName == "Guide.pdf");
                // A new file defaults to one per page, A4, black and white, single-sided and one
                // copy.
                Assert.True(detail.Is1 && detail.IsA4 && detail.IsBW && !detail.IsDuplex && detail.Quantity == 1);
                detail.Is1 = false;
                detail.Is2 = true;
                detail.IsA4 = false;
                detail.IsA3 = true;
                // Only Guide.pdf is changed, to two per page on A3, so Proposal.docx must keep the
                // defaults.
                options.PurchaseCommand.Execute(null);

                Order guide = StaticStore.CheckoutedOrdersList.First(o => o.OriginalFileName == "Guide.pdf");
                Order proposal = StaticStore.CheckoutedOrdersList.First(o => o.OriginalFileName == "Proposal.docx");
                // The expected page counts follow the stored contents: 3 for Guide.pdf, which
                // holds three "/Type /Page" markers beside one "/Type /Pages", and 2 for the
                // 70-line Proposal.docx.
                Assert.Equal(new object[] { Layout.Two, PageSize.A3, Color.Black_and_White, 3 }, new object[] { guide.LayoutID, guide.SizeID, guide.ColorID, guide.PageCount });
                Assert.Equal(new object[] { Layout.One, PageSize.A4, Color.Black_and_White, 2 }, new object[] { proposal.LayoutID, proposal.SizeID, proposal.ColorID, proposal.PageCount });
            }
        }

        [Fact]
        public void ShopsTheServerFailsToListAndConfirmingWithoutAShopSaySo()
        {
            using (Phone phone = Phone.SignedIn())
            {
                GoToPrintingOptions(phone);
                // Failing getshop still opens the location page but must report the network error.
                Phone.WhileFailing("getshop", () =>
                {
                    phone.Vm<PrintingOptionViewModel>().PurchaseCommand.Execute(null);
                    phone.WaitForPage("/View/SelectLocationView.xaml");
                    Phone.WaitForMessage(AppResources.LoginView_checkNetwork);
                });
                SelectLocationViewModel location = phone.Vm<SelectLocationViewModel>();
                Assert.Equal(Visibility.Collapsed, location.IsProcessing);
                // Confirming with no shop chosen must ask for one, stay on the page and leave
                // SelectedShop null.
                location.ConfirmCommand.Execute(null);
                Assert.Equal(AppResources.SelectLocationView_selectShop, MessageBox.Shown.Last());
                Assert.Equal("/View/SelectLocationView.xaml", phone.Page);
                Assert.Null(StaticStore.SelectedShop);
            }
        }

        /// <summary>Two documents of the user in the cart, on the main page.</summary>
        private static void AddToCart(Phone phone)
        {
            // Seventy numbered lines give Proposal.docx enough text for two pages.
            Phone.StoreFile("Proposal.docx", string.Concat(Enumerable.Range(1, 70).Select(i => "line " + i + "\n")));
            Phone.StoreFile("Guide.pdf", "%PDF /Type /Pages /Type /Page /Type /Page /Type /Page");
            phone.Vm<MainViewModel>().StartWebDownloadViewCommand.Execute(null);
            WebDownloadViewModel download = phone.Vm<WebDownloadViewModel>();
            // The download list fills asynchronously, so the files are ticked only after both
            // appear.
            Phone.WaitFor(() => download.FileList.Count == 2, "downloaded files");
            foreach (DocDownloadService.FileItem file in download.FileList)
                file.IsAddToCart = true;
            download.AddToCartCommand.Execute(null);
            phone.WaitForPage("/View/MainView.xaml");
        }

        /// <summary>
        /// Fills the cart and opens the printing options page through checkout.
        /// </summary>
        private static void GoToPrintingOptions(Phone phone)
        {
            AddToCart(phone);
            phone.Vm<MainViewModel>().CheckoutCommand.Execute(null);
            phone.WaitForPage("/View/PrintingOptionView.xaml");
        }

        /// <summary>Proposal as it is; Guide three times, in colour on A3; picked up at the second shop.</summary>
        private static void ChooseOptionsAndShop(Phone phone)
        {
            GoToPrintingOptions(phone);
            OrderDetail guide = phone.Vm<PrintingOptionViewModel>().CheckoutedOrderFiles.First(f => f.FileName == "Guide.pdf");
            // Each option is a separate flag, so every pair is set on both sides: A4 off and A3
            // on, BW off and Colour on.
            guide.Quantity = 3;
            guide.IsDuplex = true;
            guide.IsA4 = false;
            guide.IsA3 = true;
            guide.IsBW = false;
            guide.IsColor = true;
            phone.Vm<PrintingOptionViewModel>().PurchaseCommand.Execute(null);
            phone.WaitForPage("/View/SelectLocationView.xaml");
            SelectLocationViewModel location = phone.Vm<SelectLocationViewModel>();
            // Index 1 is the second of the two listed shops; its district and ShopID 2 confirm the
            // right one was chosen.
            Phone.WaitFor(() => location.Shops.Count == 2, "shops");
            location.SelectedShop = location.Shops[1];
            Assert.Equal("Yau Tsim Mong", location.SelectedShop.DistrictEN);
            location.ConfirmCommand.Execute(null);
            phone.WaitForPage("/View/ReviewPriceView.xaml");
            Assert.Equal(2, StaticStore.SelectedShop.ShopID);
        }
    }
}
