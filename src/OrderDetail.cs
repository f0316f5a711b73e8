/*
 * Carries one file's identity and print choices as plain stored properties whose setters raise no
 * change notification. PrintingOptionViewModel fills one instance per checked-out order from that
 * order's size, layout and colour ids, and its Purchase step copies the values back into the same
 * order.
 */
namespace AllaZa
{
    /// <summary>
    /// Order Detail Model for printing options: the print options for one file as shown on the
    /// printing-option page. Each enum option is split into one bool per value so that radio
    /// buttons can bind to it.
    /// </summary>
    public class OrderDetail
    {
        private string _fileName;
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        private string _iconSource;
        public string IconSource
        {
            get { return _iconSource; }
            set { _iconSource = value; }
        }

        private int _fileID;
        public int FileID
        {
            get { return _fileID; }
            set { _fileID = value; }
        }

        /// <summary>
        /// Copied unchanged to and from the order, so zero or negative counts are not stopped here.
        /// </summary>
        private int _quantity;
        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        private bool _isDuplex;
        public bool IsDuplex
        {
            get { return _isDuplex; }
            set { _isDuplex = value; }
        }
        private bool _isColor;
        public bool IsColor
        {
            get { return _isColor; }
            set { _isColor = value; }
        }
        private bool _isBW;
        public bool IsBW
        {
            get { return _isBW; }
            set { _isBW = value; }
        }

        /// <summary>
        /// Is1, Is2 and Is4 stand for Layout One, Two and Four, and on load at most one of them is
        /// set true.
        /// </summary>
        private bool _is1;
        public bool Is1
        {
            get { return _is1; }
            set { _is1 = value; }
        }
        private bool _is2;
        public bool Is2
        {
            get { return _is2; }
            set { _is2 = value; }
        }
        private bool _is4;
        public bool Is4
        {
            get { return _is4; }
            set { _is4 = value; }
        }

        /// <summary>
        /// IsA4 and IsA3 mirror the order's page size, and if both are false the purchase writes
        /// A3.
        /// </summary>
        private bool _isA4;
        public bool IsA4
        {
            get { return _isA4; }
            set { _isA4 = value; }
        }

        private bool _isA3;
        public bool IsA3
        {
            get { return _isA3; }
            set { _isA3 = value; }
        }
    }
}
