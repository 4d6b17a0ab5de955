/*
 * Identifies the person who enters a request, by name, email and phone.
 */
namespace FastPass.Models
{
    public class SourceEntryPerson
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
    }
}
