/*
 * Reply to a document upload, pairing the transaction header with its result; the constructor
 * creates both, so neither is null on a new object.
 */
namespace FastPass.Models
{
    public class AddDocumentResponse
    {
        public AddDocumentResponse()
        {
            TransactionDetail = new TransactionDetail();
            TransactionResult = new TransactionResult();
        }


        public TransactionDetail TransactionDetail
        {
            get; set;
        }

        public TransactionResult TransactionResult
        {
            get; set;
        }
    }

    public class FileUploadStatus
    {
        /// <summary>
        /// Lower-case property name; a name-based serializer reads and writes it under exactly this
        /// spelling.
        /// </summary>
        public string errorMessage
        {
            get; set;
        }
    }
}
