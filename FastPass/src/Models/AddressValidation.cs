/*
 * Request and response shapes for an address check, both built on the shared transaction detail.
 */
namespace FastPass.Models
{
    public class AddressValidationRequest
    {
        public TransactionDetail TransactionDetail { get; set; }

        public SourceEntryPerson SourceEntryPersonDetail { get; set; }

        /// <summary>
        /// Carries the address being checked.
        /// </summary>
        public CheckCustomerAddressRequestDetail CheckCustomerAddressRequestDetail { get; set; }
    }

    public class AddressValidationResponse
    {
        public TransactionDetail TransactionDetail { get; set; }

        /// <summary>
        /// The response carries no address data, only the transaction result.
        /// </summary>
        public TransactionResult TransactionResult { get; set; }
    }
}
