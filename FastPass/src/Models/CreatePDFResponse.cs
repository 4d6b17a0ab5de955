/*
 * Reply to a PDF request: transaction header, result and the returned file, each null until
 * assigned because no constructor runs.
 */
namespace FastPass.Models
{
    public class CreatePDFResponse
    {
        public TransactionDetail TransactionDetail
        {
            get; set;
        }

        public TransactionResult TransactionResult
        {
            get; set;
        }

        public FileDetails FileDetails
        {
            get; set;
        }
    }
}
