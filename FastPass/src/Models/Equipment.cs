/*
 * A plain data holder for one equipment line, with decimal unit price and quantity. It has no
 * logic and no validation.
 */
namespace FastPass.Models
{
    /// <summary>
    /// One equipment line of a firm quote.
    /// </summary>
    public class Equipment
    {
        public string Item { get; set; }

        public string PCTCategory { get; set; }

        public string ProductManufacturer { get; set; }

        public string ManufacturerProductLine { get; set; }

        public string ManufacturerPartNumber { get; set; }

        public decimal UnitPrice { get; set; }

        public decimal Quantity { get; set; }
    }
}
