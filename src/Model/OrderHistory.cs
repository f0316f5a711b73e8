/*
 * Defines a LINQ to SQL data context built from a connection string, and a table-marked class that
 * keeps three private strings.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace AllaZa.Model
{
    public class OrderHistoryContext : DataContext
    {
        public OrderHistoryContext(string m_connectionString):base(m_connectionString)
        {}
    }
    
    [Table]
    public class OrderHistory
    {
        private string _recieptCode;

        private string _pickupTime;

        private string _orderTime;
    }
}
