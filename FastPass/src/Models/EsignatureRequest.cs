/*
 * Request for e-signature document handling. It carries transaction, person and signatory data,
 * the credit application, FAM and quote numbers as longs, and boolean flags.
 */
namespace FastPass.Models
{
    public class EsignatureRequest
    {
        public TransactionDetail TransactionDetail { get; set; }

        public SourceEntryPerson SourceEntryPerson { get; set; }

        public CustomerSignatoryApprover CustomerSignatoryApprover { get; set; }

        /// <summary>
        /// Created at construction, so its four email fields start as empty strings and not null.
        /// The other reference properties stay null until they are set.
        /// </summary>
        public DocumentSignatureRequiredActions DocumentSignatureRequiredActions { get; set; } = new DocumentSignatureRequiredActions();
        public long CreditApplicationID { get; set; }

        public long FamID { get; set; }

        public long QuoteNumber { get; set; }

        public bool DocumenttoCustomer { get; set; }

        public bool PaymentDelegationFlag { get; set; }

        public bool UseAdobeEsign { get; set; }

        public long AlternateTypeTemplateID { get; set; }
    }


    public class DocumentSignatureRequiredActions
    {
        public string LeaseAgreementSignorEmail { get; set; } = "";

        public string CertificateOfAcceptanceSignorEmail { get; set; } = "";

        public string AntiMoneyLaunderingSignorEmail { get; set; } = "";

        public string DirectDebitACHSignorEmail { get; set; } = "";
    }
}
