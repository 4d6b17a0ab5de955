/*
 * Request for a generated PDF: a transaction header, the entering person and a document request
 * that refers to quotes or an application by id. The constructor creates all three nested objects,
 * so none is null on a new request.
 */
namespace FastPass.Models
{
    public class CreatePDFRequest
    {
        public CreatePDFRequest()
        {
          
            TransactionDetail = new TransactionDetail();
            SourceEntryPerson = new SourceEntryPerson();
            DocumentRequest = new DocumentRequest();
        }

        public TransactionDetail TransactionDetail
        {
            get; set;
        }

        public SourceEntryPerson SourceEntryPerson
        {
            get; set;
        }

        public DocumentRequest DocumentRequest
        {
            get; set;
        }  
    }
    public class DocumentRequest
    {
        /// <summary>
        /// All four ids are non-nullable long, so an id the caller leaves unset is sent as 0 rather
        /// than being absent.
        /// </summary>
        public long QuickQuoteId
        {
            get; set;
        }
        public long DetailedQuoteId
        {
            get; set;
        }
        public long FirmQuoteId
        {
            get; set;
        }
        public long AppId
        {
            get; set;
        }
    }
}
