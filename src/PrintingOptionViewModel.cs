/*
 * Backs the printing-option page. It copies the shared checked-out orders into one OrderDetail row
 * each, lets the view edit those rows, and then writes the edits back before asking the view to
 * open the location page. LoadCheckoutedFiles appends without clearing, so Unload must run between
 * loads or the rows repeat. Purchase matches rows to orders by index, so it relies on the rows
 * coming from one load of the unchanged StaticStore list.
 */
using System;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using AllaZa.DocDownloadService;
using System.IO.IsolatedStorage;
using AllaZa.Model;

namespace AllaZa
{
    public class PrintingOptionViewModel : ViewModelBase
    {
        /// <summary>
        /// Row changes notify through ObservableCollection, but replacing the whole collection
        /// through the setter raises no property-change notification.
        /// </summary>
        private ObservableCollection<OrderDetail> _checkoutedOrderFiles;      

        public ObservableCollection<OrderDetail> CheckoutedOrderFiles
        {
            get { return _checkoutedOrderFiles; }
            set { _checkoutedOrderFiles = value; }
        }

        public RelayCommand LoadCheckoutedFilesCommand{get; private set; }
        public RelayCommand PurchaseCommand { get; set; }
        public RelayCommand UnloadCommand { get; set; }
        
        public PrintingOptionViewModel()
        {
            // In design mode two sample rows let the page be previewed. At run time the list
            // starts empty until LoadCheckoutedFiles runs.
            if (this.IsInDesignMode)
            {
                CheckoutedOrderFiles = new ObservableCollection<OrderDetail>();
                CheckoutedOrderFiles.Add(new OrderDetail()
                {
                    FileName = "dlkfjalddfasdfdsfdsafdsafdasjfd.doc",
                    IconSource = "/AllaZa;component/Images/WebDownloadView/Ppt.png",
                    Quantity = 1,
                    Is1 = true,
                    IsA4 = true,
                    IsBW = true,
                    IsDuplex = true
                });

                CheckoutedOrderFiles.Add(new OrderDetail()
                {
                    FileName = "dlkfjaldjadfdsfdsfdsfdsfdfdfd.doc",
                    IconSource = "/AllaZa;component/Images/WebDownloadView/Doc.png",
                    Quantity = 1,
                    Is1 = true,
                    IsA4 = true,
                    IsBW = true,
                    IsDuplex = true
                });
            }
            else
            {
                CheckoutedOrderFiles = new ObservableCollection<OrderDetail>();
            }

            LoadCheckoutedFilesCommand = new RelayCommand(() => LoadCheckoutedFiles());
            PurchaseCommand = new RelayCommand(() => Purchase());
            UnloadCommand = new RelayCommand(() => Unload());
        }

        public void LoadCheckoutedFiles()
        {
             OrderDetail detail;
             // Needs StaticStore.CheckoutedOrdersList to be set and each order's FileItem to be
             // non-null, or this throws partway through the load.
             foreach (Order order in StaticStore.CheckoutedOrdersList)
             {
                 detail = new OrderDetail();
                 detail.FileName = order.OriginalFileName;
                 detail.FileID = order.FileID;
                 detail.IconSource = order.FileItem.IconSource;
                 detail.Quantity = order.Quantity;                 
                 // Each enum becomes one bool per value. A value outside the listed ones, such as
                 // a size other than A4 or A3, leaves all of that group's bools false.
                 detail.IsA4 = (order.SizeID == PageSize.A4);
                 detail.IsA3 = (order.SizeID == PageSize.A3);                                  
                 detail.Is1 = (order.LayoutID == Layout.One);
                 detail.Is2 = (order.LayoutID == Layout.Two);
                 detail.Is4 = (order.LayoutID == Layout.Four);                                                                           
                 detail.IsBW = (order.ColorID == Color.Black_and_White);
                 detail.IsColor = (order.ColorID == Color.Color);
                 detail.IsDuplex = order.IsDuplex;
                 CheckoutedOrderFiles.Add(detail);
             }
        }
        
        public void Purchase()
        {           
                // Row i is written into order i. The bound is the row count, so a shorter shared
                // list makes the indexer throw.
                for (int i = 0; i < CheckoutedOrderFiles.Count; i++)
                {
                    StaticStore.CheckoutedOrdersList[i].Quantity = CheckoutedOrderFiles[i].Quantity;
                    StaticStore.CheckoutedOrdersList[i].IsDuplex = CheckoutedOrderFiles[i].IsDuplex;
                    // IsA4 maps to A4, and anything else maps to A3. In the same way, IsColor maps
                    // to Color and anything else to Black_and_White. IsA3 and IsBW are not read.
                    StaticStore.CheckoutedOrdersList[i].SizeID   = CheckoutedOrderFiles[i].IsA4 ? PageSize.A4 : PageSize.A3;
                    StaticStore.CheckoutedOrdersList[i].ColorID  = CheckoutedOrderFiles[i].IsColor ? Color.Color : Color.Black_and_White;
                
                    // These are separate ifs, not else-if, so the last true flag wins. With Is1
                    // and Is4 both true, LayoutID ends as Layout.Four, and with none true it keeps
                    // its old value.
                    if (CheckoutedOrderFiles[i].Is1)
                    {
                        StaticStore.CheckoutedOrdersList[i].LayoutID = Layout.One;
                    }
                    if (CheckoutedOrderFiles[i].Is2)
                    {
                        StaticStore.CheckoutedOrdersList[i].LayoutID = Layout.Two;
                    }
                    if (CheckoutedOrderFiles[i].Is4)
                    {
                        StaticStore.CheckoutedOrdersList[i].LayoutID = Layout.Four;
                    } 
                
                }                             
                // Only recipients of type PrintingOptionView receive this Uri, so navigation
                // happens only if that page has registered a Uri handler.
                Messenger.Default.Send<Uri, PrintingOptionView>(new Uri("/View/SelectLocationView.xaml", UriKind.Relative));                            
        }

        public void Unload()
        {
            // Clears only the rows, and the shared orders stay as they are.
            CheckoutedOrderFiles.Clear();
        }
    }
}
