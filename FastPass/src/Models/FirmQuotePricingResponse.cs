/*
 * Saved pricing reply: header, result and a detail with a pricing request id and a list of payment
 * options.
 */
using System.Collections.Generic;

namespace FastPass.Models
  {
    public class FirmQuotePricingResponse
      {
        public TransactionDetail TransactionDetail
          {
            set; get;
          }

        public TransactionResult TransactionResult
          {
            set; get;
          }

        public GetSavedPricingResponseDetail GetSavedPricingResponseDetail
          {
            set; get;
          }
      }

    public class GetSavedPricingResponseDetail
      {
        /// <summary>
        /// Held as decimal?, so null marks a reply without a pricing request id, distinct from 0.
        /// </summary>
        public decimal? PricingRequestId
          {
            set; get;
          }

        public List<LeasePaymentOption> LeasePaymentOptions
          {
            set; get;
          }
      }
  }
