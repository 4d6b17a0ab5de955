namespace FastPass.Models
{
    /// <summary>
    /// A customer's address, as searched for and as returned.
    /// </summary>
    public class CustomerAddress
    {
        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string City { get; set; }

        public string StateISO2Code { get; set; }

        public string StateName { get; set; }

        public string PostalCode { get; set; }

        public string CountryCodeIso2 { get; set; }

        public string TaxState { get; set; }
    }
}
