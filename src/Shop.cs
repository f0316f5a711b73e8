/*
 * Plain data holder for one shop: its id and code, names, region, district, address, opening text
 * and phone number, each kept in a private backing field behind a get/set property. Text shown to
 * users comes in EN and TC pairs, while the shop, region and district ids are ints. The class
 * neither validates values nor notifies on change, so it suits being filled from a service reply
 * or an object initializer but will not refresh a bound view by itself.
 */
namespace AllaZa
{
    /// <summary>
    /// Does not derive from ViewModelBase and raises no PropertyChanged, so a page bound to a Shop
    /// shows the values present when it binds.
    /// </summary>
    public class Shop
    {
        /// <summary>
        /// Numeric key for the shop; ShopCode is a separate string identifier, and nothing here
        /// ties the two together.
        /// </summary>
        private int _shopID;
        private string _shopCode;
        private string _shopNameEN;
        private string _shopNameTC;
        /// <summary>
        /// Region and district each keep an int id beside their EN and TC texts; the class never
        /// checks that the id and the texts agree.
        /// </summary>
        private int _regionID;
        private string _regionEN;
        private string _regionTC;
        private int _districtID;
        private string _districtEN;
        private string _districtTC;
        private string _addressEN;
        private string _addressTC;
        /// <summary>
        /// Longitude and latitude share one string in whatever format the caller stores; nothing
        /// here parses or splits it.
        /// </summary>
        private string _longtitudeAndLatitude;
        private string _openEN;
        private string _openTC;
        /// <summary>
        /// Kept as a string, so leading zeros or separators in a phone number survive.
        /// </summary>
        private string _tel;

        #region - Public Properties -

        public int ShopID
        {
            get
            {
                return _shopID;
            }

            set
            {
                _shopID = value;
            }
        }

        public string ShopCode
        {
            get
            {
                return _shopCode;
            }

            set
            {
                _shopCode = value;
            }
        }

        public string ShopNameEN
        {
            get
            {
                return _shopNameEN;
            }

            set
            {
                _shopNameEN = value;
            }
        }

        public string ShopNameTC
        {
            get
            {
                return _shopNameTC;
            }

            set
            {
                _shopNameTC = value;
            }
        }

        public int RegionID
        {
            get
            {
                return _regionID;
            }

            set
            {
                _regionID = value;
            }
        }

        public string RegionEN
        {
            get
            {
                return _regionEN;
            }

            set
            {
                _regionEN = value;
            }
        }

        public string RegionTC
        {
            get
            {
                return _regionTC;
            }

            set
            {
                _regionTC = value;
            }
        }

        public int DistrictID
        {
            get
            {
                return _districtID;
            }

            set
            {
                _districtID = value;
            }
        }

        public string DistrictEN
        {
            get
            {
                return _districtEN;
            }

            set
            {
                _districtEN = value;
            }
        }

        public string DistrictTC
        {
            get
            {
                return _districtTC;
            }

            set
            {
                _districtTC = value;
            }
        }

        public string AddressEN
        {
            get
            {
                return _addressEN;
            }

            set
            {
                _addressEN = value;
            }
        }

        public string AddressTC
        {
            get
            {
                return _addressTC;
            }

            set
            {
                _addressTC = value;
            }
        }

        /// <summary>
        /// The property name is spelled differently from its backing field; code that binds or
        /// serializes by name must use LongititudeAndLatitude.
        /// </summary>
        public string LongititudeAndLatitude
        {
            get
            {
                return _longtitudeAndLatitude;
            }

            set
            {
                _longtitudeAndLatitude = value;
            }
        }

        public string OpenEN
        {
            get
            {
                return _openEN;
            }

            set
            {
                _openEN = value;
            }
        }

        public string OpenTC
        {
            get
            {
                return _openTC;
            }

            set
            {
                _openTC = value;
            }
        }

        public string Tel
        {
            get
            {
                return _tel;
            }

            set
            {
                _tel = value;
            }
        }
        #endregion
        /// <summary>
        /// Every field starts at its default, 0 for ids and null for strings, until a setter or an
        /// object initializer assigns it.
        /// </summary>
        public Shop()
        {

        }
    }
}
