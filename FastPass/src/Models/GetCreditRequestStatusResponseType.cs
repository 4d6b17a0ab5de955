/*
 * Models the credit request status reply: transaction header, result and a detail with ids, credit
 * decision, approved amount, comments, commission, the documents tied to the application and the
 * attached conditions. Constructors build every nested object and an empty document list, so a new
 * reply can be read or filled without null checks. Ids are nullable here, unlike the int ids in
 * the status request, so an unset id reads as null rather than 0.
 */
using System.Collections.Generic;


namespace FastPass.Models
{
    public class GetCreditRequestStatusResponseType
    {
        public GetCreditRequestStatusResponseType()
        {
            TransactionDetail = new TransactionDetail();
            TransactionResult = new TransactionResult();
            GetCreditRequestStatusResponseDetail = new GetCreditRequestStatusResponseDetailType();

        }
        public TransactionDetail TransactionDetail
        {
            get; set;
        }

        public TransactionResult TransactionResult
        {
            get; set;
        }

        public GetCreditRequestStatusResponseDetailType GetCreditRequestStatusResponseDetail
        {
            get; set;
        }
    }

    public class GetCreditRequestStatusResponseDetailType
    {
        public GetCreditRequestStatusResponseDetailType()
        {
            // Starts as an empty list so readers can iterate without a null check; assigning null
            // later removes that guarantee.
            CreditApplDocDetail = new List<CreditApplDocDetailType>();
            ConditionDetails = new ConditionDetailsType();
        }

        public int? RequestId
        {
            get; set;
        }

        public int? BatchId
        {
            get; set;
        }

        public int? ObvoriaCreditRequestId
        {
            get; set;
        }

        public int? CreditApplicationId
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

        public decimal? RevisedApprovedAmount
        {
            get; set;
        }

        public string RequestAmountCurrency
        {
            get; set;
        }

        public bool FinalCreditDecisionInd
        {
            get; set;
        }

        public string Comments
        {
            get; set;
        }

        public string OverrideCountrySettings
        {
            get; set;
        }

        /// <summary>
        /// Non-nullable decimal, so a commission missing from the reply reads as 0 and cannot be
        /// told apart from a real zero.
        /// </summary>
        public decimal DefaultCommission
        {
            get; set;
        }

        public List<CreditApplDocDetailType> CreditApplDocDetail
        {
            get; set;
        }

        public ConditionDetailsType ConditionDetails
        {
            get; set;
        }

    }

    public class CreditApplDocDetailType
    {
        /// <summary>
        /// A string id, the same type as FileDetailType.CreditAppDocID in upload requests, so a
        /// listed document's id can be copied there as is.
        /// </summary>
        public string CreditAppDocID
        {
            get; set;
        }

        public string CreditAppDocDescription
        {
            get; set;
        }

        public string CreditAppDocComments
        {
            get; set;
        }

        public string TrimIntfId
        {
            get; set;
        }
    }

    /// <summary>
    /// Conditions on the decision; the decimals and bools default to 0 and false, so an absent
    /// condition looks the same as one explicitly zero or off.
    /// </summary>
    public class ConditionDetailsType
    {
        public decimal UpFrontPayment
        {
            get; set;
        }

        public decimal BankGuarnteeLetterOfCreditPcr
        {
            get; set;
        }

        public string TermUpperLimit
        {
            get; set;
        }

        public bool ArrearsMonthlyNotPermitted
        {
            get; set;
        }

        public bool ArrearsQuarterlyNotPermitted
        {
            get; set;
        }

        public string LeaseStructureNotPermitted
        {
            get; set;
        }

        public bool Dys6090DfelInd
        {
            get; set;
        }

        public string Guarantors
        {
            get; set;
        }

        public string OtherCondition
        {
            get; set;
        }

        /// <summary>
        /// A bool flag, separate from the decimal? RevisedApprovedAmount on the detail; nothing
        /// links the two.
        /// </summary>
        public bool RevisedCreditAmount
        {
            get; set;
        }
    }
}
