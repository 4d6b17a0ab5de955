/*
 * Holds one product line's display fields as strings, along with a decimal total kept separately
 * from the string Total.
 */
namespace FastPass.Models
{
    public class AddProductDetails
    {
        public string Quantity { get; set; }
        public string Title { get; set; }
        public string Total { get; set; }
        public string Price { get; set; }
        public string ProductGroupCode { get; set; }
        public string ProductGroupType { get; set; }
        public decimal CalculateTotal { get; set; }
    }
}
