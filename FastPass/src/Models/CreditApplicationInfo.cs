/*
 * Carries a credit application identifier, typed as object so a value of any type can be assigned.
 */
namespace FastPass.Models
{
    public class CreditApplicationInfo
    {
        public object CreditApplicationId { get; set; }
    }
}
