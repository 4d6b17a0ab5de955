/*
 * Pairs the requesting person with the pricing inputs of an indicative pricing request.
 */
namespace FastPass.Models
{
    public class GetIndicativePricingPartnerRequestDetail
    {
        /// <summary>
        /// Creates both parts up front, so callers can set their fields directly without null
        /// checks.
        /// </summary>
        public GetIndicativePricingPartnerRequestDetail()
        {
            SourceEntryPerson = new SourceEntryPerson();
            PricingRequest = new PricingRequest();
        }

        public SourceEntryPerson SourceEntryPerson { get; set; }
        public PricingRequest PricingRequest { get; set; }
    }
}
