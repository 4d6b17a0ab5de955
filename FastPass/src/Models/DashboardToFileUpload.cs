/*
 * Bundles the transaction, person and credit application info for a dashboard file upload,
 * together with a numeric credit application id.
 */
namespace FastPass.Models
{
    public class DashboardToFileUpload
    {
        public TransactionDetail transactionDetailType { get; set; }
        public SourceEntryPerson sourceEntryType { get; set; }
        public CreditApplicationInfo creditApplicationInfoType { get; set; }
        public int CreditApplicationId { get; set; }

        /// <summary>
        /// Creates all three nested objects at construction so callers can set their fields
        /// directly. CreditApplicationId stays 0 until it is assigned.
        /// </summary>
        public DashboardToFileUpload()
        {
            transactionDetailType = new TransactionDetail();
            sourceEntryType = new SourceEntryPerson();
            creditApplicationInfoType = new CreditApplicationInfo();
        }

    }
}
