/*
 * One product entry with its item text, category, numeric bundle id, decimal unit price and long
 * quantity.
 */
namespace FastPass.Models
{
    public class SingleProduct
    {
        public string Item { get; set; }

        public string PCTCategory { get; set; }

        public long BundleID { get; set; }

        public decimal UnitPrice { get; set; }

        public long Quantity { get; set; }
    }
}
