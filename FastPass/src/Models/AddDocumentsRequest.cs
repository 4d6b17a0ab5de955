/*
 * Describes a request to upload one document for a credit application: a transaction header, an
 * upload detail and the credit application info. The upload detail holds the person entering the
 * file and one file's ids, description, name and content. Constructors in the two outer classes
 * create every nested object, so a new request can be filled field by field without null checks.
 * FileDetailType has no constructor, so its strings and array start null and its ints start at 0.
 */
namespace FastPass.Models
{
    public class AddDocumentsRequest
    {
        public AddDocumentsRequest()
        {
            TransactionDetail = new TransactionDetail();
            FileUploadRequestDetail = new FileUploadRequestDetailType();
            CreditApplicationInfo = new CreditApplicationInfo();
        }
        public TransactionDetail TransactionDetail
        {
            get; set;
        }

        public FileUploadRequestDetailType FileUploadRequestDetail
        {
            get; set;
        }

        public CreditApplicationInfo CreditApplicationInfo
        {
            get; set;
        }

    }

    public class FileUploadRequestDetailType
    {
        public FileUploadRequestDetailType()
        {
            SourceEntryPerson = new SourceEntryPerson();
            FileDetails = new FileDetailType();
        }
        public SourceEntryPerson SourceEntryPerson
        {
            get; set;
        }

        public FileDetailType FileDetails
        {
            get; set;
        }
    }
    public class FileDetailType
    {
        public string CreditAppDocID
        {
            get; set;
        }

        public int RequestId
        {
            get; set;
        }

        public int ObvoriaCreditRequestId
        {
            get; set;
        }

        public string FileDescription
        {
            get; set;
        }

        public string FileName
        {
            get; set;
        }

        /// <summary>
        /// Content is an int array, one element per value, while FileDetails.FileContent is Byte[],
        /// so moving file data between the two needs an element-by-element conversion.
        /// </summary>
        public int[] FileContent
        {
            get; set;
        }
    }
}
