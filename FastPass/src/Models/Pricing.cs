/*
 * Indicative pricing request body; a new instance has a defaulted transaction header and a request
 * detail whose person and pricing parts already exist.
 */
namespace FastPass.Models
{
    public class Pricing
    {
        public Pricing()
        {
            TransactionDetail = new TransactionDetail();
            GetIndicativePricingPartnerRequestDetail = new GetIndicativePricingPartnerRequestDetail();
        }

        public TransactionDetail TransactionDetail { get; set; }
        public GetIndicativePricingPartnerRequestDetail GetIndicativePricingPartnerRequestDetail { get; set; }
    }
}
