/*
 * Dashboard query body: a transaction header, the requesting person, a credit application filter
 * and a from/to range kept as strings, so the caller decides their format.
 */
namespace FastPass.Models
{
    public class DashboardRequest
    {
        public TransactionDetail TransactionDetail { get; set; }
        public SourceEntryPerson SourceEntryPerson { get; set; }
        public CreditApplicationInfo CreditApplicationInfo { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
