/*
 * Response carrying the BLA document. The constructor creates FileDetails, the result and the
 * detail, so callers can read FileDetails without a null check.
 */
namespace FastPass.Models
{
    public class ViewBLADocumentResponse
    {
        public TransactionDetail TransactionDetail { get; set; }

        public TransactionResult TransactionResult { get; set; }

        public FileDetailsType FileDetails { get; set; }

        public ViewBLADocumentResponse()
        {
            this.FileDetails = new FileDetailsType();
            this.TransactionResult = new TransactionResult();
            this.TransactionDetail = new TransactionDetail();
        }

    }
    /// <summary>
    /// Describes the returned file, with CreditAppID as a string and QuoteId as a long.
    /// </summary>
    public class FileDetailsType
    {
        public string CreditAppID { get; set; }

        public long QuoteId { get; set; }

        public string FileDescription { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Raw file bytes. No constructor sets them, so the content is null until it is assigned.
        /// </summary>
        public byte[] FileContent { get; set; }
    }
}
