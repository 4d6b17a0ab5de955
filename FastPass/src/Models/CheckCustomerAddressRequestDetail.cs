namespace FastPass.Models
{
    /// <summary>
    /// The address sent for validation.
    /// </summary>
    public class CheckCustomerAddressRequestDetail
    {
        public string City { get; set; }

        public string State { get; set; }

        public string ZipCode { get; set; }

        public string CountryCode { get; set; }
    }
}
