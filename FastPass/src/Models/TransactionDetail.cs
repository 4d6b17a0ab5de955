/*
 * Header carried by the request and response models here. Every property has an initializer, so a
 * new instance already carries the identifiers and language shown unless a caller overwrites them.
 */
namespace FastPass.Models
{
    public class TransactionDetail
    {
        public string TransactionId { get; set; } = "123456";
        public string ClientProgramId { get; set; } = "ALRITRO Mobile App";
        /// <summary>
        /// These ids are nullable but start with non-null defaults, so they become null only when
        /// assigned null.
        /// </summary>
        public long? PartnerSupplierId { get; set; } = 4767774861;
        public string PartnerSupplierName { get; set; } = "";
        public long? DistributorId { get; set; } = 0;
        public string DistributorName { get; set; } ="";
        public string RelationshipCode { get; set; }="DRARORO";
        public string ClientAuthenticationKey { get; set; } = "";
        public string LanguageCode { get; set; } = "en";
    }
}
