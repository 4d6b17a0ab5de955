/*
 * Links a validation message, by id and text, to the equipment it concerns: item, product code,
 * bundle id and manufacturer part details.
 */
namespace FastPass.Models
{
    public class ValidationEquipmentMapping
    {
        public string ValidationId { get; set; }
        public string ValidationText { get; set; }
        public ErrorEquipment ErrorEquipment { get; set; }
    }

    public class ErrorEquipment
    {
        public string Item { get; set; }
        public string ProductCode { get; set; }
        public long BundleId { get; set; }
        public string ProductManufacturer { get; set; }
        public string ManufacturerProductLine { get; set; }
        public string ManufacturerPartNumber { get; set; }
    }
}
