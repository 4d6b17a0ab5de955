namespace FastPass.Models
{
    /// <summary>
    /// A message from the user to the support mailbox.
    /// </summary>
    public class ContactUsRequest
    {
        public TransactionDetail TransactionDetail { get; set; }

        public SourceEntryPerson SourceEntryPerson { get; set; }

        public string ToEmail { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }
    }
}
