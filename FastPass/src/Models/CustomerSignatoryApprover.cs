namespace FastPass.Models
{
    /// <summary>
    /// The person who signs the lease documents.
    /// </summary>
    public class CustomerSignatoryApprover
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string Country { get; set; }

        public string PhoneCountryCode { get; set; }

        public long PhoneNumber { get; set; }
    }
}
