namespace FastPass.Models
{
    /// <summary>
    /// The partner representative on a credit request.
    /// </summary>
    public class RepresentativeInfo
    {
        public long PartnerRepID { get; set; }

        public string ExistingFamID { get; set; }
    }
}
