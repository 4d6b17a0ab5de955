/*
 * Detailed pricing reply: header, result, a list of alternate documents given as id and
 * description strings, and a detail with a pricing request id and payment options; all are null
 * until assigned.
 */
using System.Collections.Generic;

namespace FastPass.Models
  {
    public class FirmQuoteProductPricingResponse
      {
        public TransactionDetail TransactionDetail
          {
            set; get;
          }

        public TransactionResult TransactionResult
          {
            set; get;
          }

        public List<AlternateDocumentList> AlternateDocumentList
          {
            set; get;
          }

        public GetDetailedPricingResponseDetail GetDetailedPricingResponseDetail
          {
            set; get;
          }
      }

    public class AlternateDocumentList
      {

        public string AlternateDocumentID
          {
            set; get;
          }

        public string AlternateDocumentDesc
          {
            set; get;
          }
      }

    /// <summary>
    /// Same shape as GetSavedPricingResponseDetail but a separate type, so values move between the
    /// two only by copying each property.
    /// </summary>
    public class GetDetailedPricingResponseDetail
      {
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
