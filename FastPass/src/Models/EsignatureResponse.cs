/*
 * E-signature response that adds a document generation flag and message to the standard
 * transaction detail and result.
 */
namespace FastPass.Models
{
    public class EsignatureResponse
    {
        public TransactionDetail TransactionDetail { get; set; }

        public TransactionResult TransactionResult { get; set; }

        public bool DocGenResult { get; set; }

        public string DocGenMessage { get; set; }
    }
}
