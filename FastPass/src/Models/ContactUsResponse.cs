/*
 * Response shape that pairs a transaction detail with a transaction result.
 */
namespace FastPass.Models
{
    public class ContactUsResponse
    {
        public TransactionDetail TransactionDetail { get; set; }

        public TransactionResult TransactionResult { get; set; }
    }
}
