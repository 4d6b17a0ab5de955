/*
 * Shapes the dashboard reply as a transaction header, a result and a list of deal rows, each
 * describing one application with its partner, distributor or call centre, creator, customer,
 * status, next action and requested amount.
 */
using System.Collections.Generic;

namespace FastPass.Models
{
    public class DashboardResponse
    {
        public TransactionDetail TransactionDetail { get; set; }
        public List<GetDealStatusList> GetDealStatusList { get; set; }
        public TransactionResult TransactionResult { get; set; }
    }

    /// <summary>
    /// Despite the plural-sounding name, an instance is one deal row, and the response holds a list
    /// of them.
    /// </summary>
    public class GetDealStatusList
    {
        public int ApplicationRef { get; set; }
        public string PartnerName { get; set; }
        public string PartnerId { get; set; }
        public string DistiOrCallCentreName { get; set; }
        public string DistiOrCallCentreID { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedByEmail { get; set; }
        public string CustomerName { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Kept as a string, so the timestamp text is passed through without date parsing.
        /// </summary>
        public string StatusUpdateTimestamp { get; set; }
        public string NextAction { get; set; }
        public decimal RequestedDealAmount { get; set; }
        public string Currency { get; set; }
        public int WebServiceID { get; set; }
    }
}
