/*
 * Reply to a customer overview submission: transaction header, result and a detail with the
 * representative, request and application ids and the credit decision. No constructor runs, so all
 * three top-level properties are null until set.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
namespace FastPass.Models
  {
    public class CustomerOverviewSubmitResponse
      {
        public TransactionDetail TransactionDetail
          {
            get; set;
          }

        public TransactionResult TransactionResult
          {
            get; set;
          }

        public CreateCreditRequestPPResponseDetail CreateCreditRequestPPResponseDetail
          {
            get; set;
          }

      }

    public class CreateCreditRequestPPResponseDetail
      {
        public string PartnerRepID
          {
            get; set;
          }

        public string PartnerRepName
          {
            get; set;
          }
        public int RequestId
          {
            get; set;
          }
        /// <summary>
        /// CreditApplicationId is a string here but int? in
        /// GetCreditRequestStatusResponseDetailType, so passing it on to a status lookup needs
        /// parsing.
        /// </summary>
        public string CreditApplicationId
          {
            get; set;
          }
        public string CreditDecisionCode
          {
            get; set;
          }
        public string CreditDecisionDescription
          {
            get; set;
          }
        /// <summary>
        /// A bool, so a reply that leaves it out reads as false.
        /// </summary>
        public bool FinalCreditDecisionInd
          {
            get; set;
          }
        public string Comments
          {
            get; set;
          }
      }
  }
