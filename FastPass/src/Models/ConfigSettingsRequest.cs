/*
 * Request for configuration values: a transaction header plus a detail giving the configuration
 * node list, the entering person and a label type. No constructor runs, so both top-level
 * properties stay null until a caller assigns them.
 */
namespace FastPass.Models
  {
    public class ConfigSettingsRequest
      {
        public TransactionDetail TransactionDetail
          { set; get; }

        public GetConfigValueListRequestDetail GetConfigValueListRequestDetail
          { set; get; }
      }

    public class GetConfigValueListRequestDetail
      {
        public string ConfigurationNodeList
          {
            set; get;
          }

        public SourceEntryPerson SourceEntryPerson
          {
            set; get;
          }

        public string LabelTypeDesc
          {
            set; get;
          }
      }
  }
