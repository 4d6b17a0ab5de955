/*
 * Defines the indicative pricing reply and the shared result types: TransactionResult, which every
 * response model in these files carries, its Validations entries, and a user email holder.
 */
using System.Collections.Generic;

namespace FastPass.Models
{
    public class QuickQuoteResponse
    {
        public GetIndicativePricingPartnerResponseDetail GetIndicativePricingPartnerResponseDetail
        {
            set; get;
        }

        public TransactionDetail TransactionDetail
        {
            set; get;
        }

        public TransactionResult TransactionResult
        {
            set; get;
        }

    }

    public class TransactionResult
    {
        
        /// <summary>
        /// A bool, so a result created but never filled reads as failure; the two lists stay null
        /// unless set, so check them before iterating.
        /// </summary>
        public bool ResultSuccess
        {
            set; get;
        }

        public List<Validations> Validation
        {
            set; get;
        }

        public List<ValidationEquipmentMapping> ValidationEquipmentMapping
        {
            set; get;
        }

    }

    public class UserEMailInfo
    {
        /// <summary>
        /// Typed as object, so readers must cast or convert the value before using it as text.
        /// </summary>
        public object UserEmailAddress
        {
            set; get;
        }
    }

    public class Validations
    {
        public string ValidationId
        {
            set; get;
        }
        public string ValidationText
        {
            set; get;
        }
    }
}
