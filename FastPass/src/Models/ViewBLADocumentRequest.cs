/*
 * Request for a BLA document keyed by a credit application id. The constructors create the
 * transaction detail, the request details and the nested person, so none of them start null.
 */
namespace FastPass.Models
{
    public class ViewBLADocumentRequest
    {
        public TransactionDetail TransactionDetail { get; set; }

        public BLADocRequestDetailsType RequestDetails { get; set; }

        public ViewBLADocumentRequest()
        {
            this.TransactionDetail = new TransactionDetail();
            RequestDetails = new BLADocRequestDetailsType();
        }
    }

    public class BLADocRequestDetailsType
    {
        public SourceEntryPerson SourceEntryPerson { get; set; }

        /// <summary>
        /// Held as a string here, while other models use numeric credit application ids.
        /// </summary>
        public string CreditAppID { get; set; }

        public BLADocRequestDetailsType()
        {
            this.SourceEntryPerson = new SourceEntryPerson();
        }
    }
}
