/*
 * Describes one print order line: the file, its owner, page count, layout, colour, paper size,
 * duplex flag, quantity and prices, linked to its FileItem. Besides plain stored values, it
 * derives numeric codes and localized display strings from the enum-like settings. These derived
 * values are computed on every read. The class raises no change notifications, so bound views do
 * not see later edits.
 */
using AllaZa.DocDownloadService;
using System;
using System.Windows;

namespace AllaZa
{
    /// <summary>
    /// Order category
    /// </summary>
    public class Order
    {
        private int _fileID;
        /// <summary>
        /// FileID
        /// </summary>
        public int FileID
        {
            get { return _fileID; }
            set { _fileID = value; }
        }
        private string _fileName;
        /// <summary>
        /// FileName
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set {
                _fileName = value;
            }
        }
        private int _registeredUserID;
        /// <summary>
        /// RegisteredUserID
        /// </summary>
        public int RegisteredUserID
        {
            get { return _registeredUserID; }
            set { _registeredUserID = value; }
        }
        private string _originalFileName;
        /// <summary>
        /// OriginalFileName
        /// </summary>
        public string OriginalFileName
        {
            get { return _originalFileName; }
            set { _originalFileName = value; }
        }
        private DateTime _updatedTime;
        /// <summary>
        /// UpdatedTime
        /// </summary>
        public DateTime UpdatedTime
        {
            get { return _updatedTime; }
            set { _updatedTime = value; }
        }
        private string _fileLink;
        /// <summary>
        /// FileLink
        /// </summary>
        public string FileLink
        {
            get { return _fileLink; }
            set { _fileLink = value; }
        }
        private int _pageCount;
        /// <summary>
        /// PageCount
        /// </summary>
        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }
        private Layout _layoutID;
        /// <summary>
        /// LayoutID
        /// </summary>
        public Layout LayoutID
        {
            get { return _layoutID; }
            set { _layoutID = value; }
        }
        /// <summary>
        /// int of LayoutID
        /// </summary>
        public int LayoutInt
        {
            get 
            {
                // Layout code: One gives 1, Two gives 2, and any other value gives 4.
                if (this.LayoutID == Layout.One)
                {
                    return 1;
                }
                else if (this.LayoutID == Layout.Two)
                {
                    return 2;
                }
                else
                {
                    return 4;
                }   
            }   
        }
        private Color _colorID;
        /// <summary>
        /// ColorID
        /// </summary>
        public Color ColorID
        {
            get { return _colorID; }
            set { _colorID = value; }
        }
        /// <summary>
        /// int of ColorID
        /// </summary>
        public int ColorInt
        {
            get 
            {
                // Colour code: Color.Color gives 1, every other value gives 2.
                if (this.ColorID == Color.Color)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
        }
        /// <summary>
        /// description string of ColorID
        /// </summary>
        public string ColorString
        {
            get 
            {
                // Display text comes from AppResources, so it follows the app's localization; any
                // non-Color value reads as black and white.
                if (this.ColorID == Color.Color)
                {
                    return AppResources.PrintingOption_color;
                }
                else
                {
                    return AppResources.PrintingOption_bw;
                }
            }
        }
        private PageSize _sizeID;
        /// <summary>
        /// SizeID
        /// </summary>
        public PageSize SizeID
        {
            get { return _sizeID; }
            set { _sizeID = value; }
        }
        /// <summary>
        /// string of SizeID
        /// </summary>
        public string SizeString
        {
            get
            {
                // Only A4 is tested, so every other PageSize value is shown as "A3".
                if (this.SizeID == PageSize.A4)
                {
                    return "A4";
                }
                else
                {
                    return "A3";
                }
            }
        }
        /// <summary>
        /// int of SizeID
        /// </summary>
        public int SizeInt
        {
            get
            {
                // Size code: A4 gives 1, anything else gives 2, matching SizeString.
                if (this.SizeID == PageSize.A4)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
        }
        private int _quantity;
        /// <summary>
        /// Quantity
        /// </summary>
        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        private double _unitPrice;
        /// <summary>
        /// UnitPrice
        /// </summary>
        public double UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }
        /// <summary>
        /// Stored independently; nothing here computes it from UnitPrice and Quantity, so callers
        /// must keep them consistent.
        /// </summary>
        private double _totalPrice;
        /// <summary>
        /// TotalPrice
        /// </summary>
        public double TotalPrice
        {
            get { return _totalPrice; }
            set { _totalPrice = value; }
        }
        private bool _isDuplex;
        /// <summary>
        /// IsDuplex
        /// </summary>
        public bool IsDuplex
        {
            get { return _isDuplex; }
            set { _isDuplex = value; }
        }
        /// <summary>
        /// DuplexString
        /// </summary>
        public string DuplexString
        {
            get
            {
                // Localized Yes/No text for display.
                if (IsDuplex)
                {
                    return AppResources.Yes;

                }
                else
                {
                    return AppResources.No;
                }
            }
        }
        /// <summary>
        /// Reference to the FileItem this order was created from.
        /// </summary>
        private FileItem _fileItem;
        /// <summary>
        /// FileItem
        /// </summary>
        public FileItem FileItem
        {
            get { return _fileItem; }
            set { _fileItem = value; }
        }
    }
}
