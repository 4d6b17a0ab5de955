namespace FastPass.Models
{
    /// <summary>
    /// One contact on a credit application.
    /// </summary>
    public class CustomerContact
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string EmailAddress { get; set; }

        public string PhoneNumber { get; set; }
    }
}
