/*
 * Models the configuration reply: a transaction header, a result and a ConfigurationDataset whose
 * properties each hold one section, from user profile and pricing through credit, user
 * preferences, localization labels and refresh timings. Every class is a plain property bag with
 * no constructor, so each nested section and list is null until assigned, and code reading the
 * dataset must check each level before descending. Most on/off settings are strings rather than
 * bools, while caps and amounts use nullable numbers, so a missing value and a zero stay distinct.
 */
using System;
using System.Collections.Generic;



namespace FastPass.Models
  {
    public class ConfigSettingsResponse
      {
        public TransactionDetail TransactionDetail
          {
            set; get;
          }

        public TransactionResult TransactionResult
          {
            set; get;
          }

        public ConfigurationDataset ConfigurationDataset
          {
            set; get;
          }

      }

    /// <summary>
    /// Ids are long?, so a missing supplier, partner or contact id reads as null rather than 0; the
    /// remaining fields are free text.
    /// </summary>
    public class UserProfile
      {
        public string PhxSupplierName
          {
            set; get;
          }

        public long? PhxSupplierId
          {
            set; get;
          }

        public long? PartnerId
          {
            set; get;
          }

        public long? UserContactID
          {
            set; get;
          }

        public string UserContactAccessLevelCd
          {
            set; get;
          }

        public string Email
          {
            set; get;
          }

        public string UserFirstName
          {
            set; get;
          }

        public string UserLastName
          {
            set; get;
          }

        public string UserCountryCode
          {
            set; get;
          }

        public string UserPhoneNumber
          {
            set; get;
          }

        public string UserCntctPrfrdLangCd
          {
            set; get;
          }

        public string GeoCode
          {
            set; get;
          }

        public string ContactUsEmail
          {
            set; get;
          }
      }

    /// <summary>
    /// Flags such as the ...Enabled, Allow..., Apply... and UpliftVisible... settings are strings,
    /// so code must compare their text; this class defines no set of allowed values for them.
    /// </summary>
    public class PricingConfig
      {
        public string PricingTier
          {
            set; get;
          }

        public string FullServiceFMVEnabled
          {
            set; get;
          }

        public string SelfServiceFMVEnabled
          {
            set; get;
          }

        public string DistiServiceFMVEnabled
          {
            set; get;
          }

        public string CallCenterFMVEnabled
          {
            set; get;
          }

        public string FullServiceFLEnabled
          {
            set; get;
          }

        public string SelfServiceFLEnabled
          {
            set; get;
          }

        public string DistiFLEnabled
          {
            set; get;
          }

        public string CallCenterFLEnabled
          {
            set; get;
          }

        /// <summary>
        /// Deal size bounds are strings, while DeviceMinAmount and DeviceMaxAmount below are
        /// double?, so comparing a deal size with a device amount needs parsing first.
        /// </summary>
        public string MaxLocalDealSize
          {
            set; get;
          }

        /// <summary>
        /// Lease types, terms and frequencies are each a single string rather than a list, so any
        /// splitting into separate choices is left to the code that reads the value.
        /// </summary>
        public string LeaseTypeList
          {
            set; get;
          }

        public string MinLocalDealSize
          {
            set; get;
          }

        public string MaxPaymentFrequency
          {
            set; get;
          }

        public string AllowAnnualPayments
          {
            set; get;
          }

        public string AllowStateLevel
          {
            set; get;
          }

        public string QuickQuotePricingApproach
          {
            set; get;
          }

        public string AllowNonStandardTerms
          {
            set; get;
          }

        /// <summary>
        /// The uplift and software caps are int?, so null means the setting was not sent, while 0
        /// is a real cap of zero.
        /// </summary>
        public int? FMVMaxUplift
          {
            set; get;
          }

        public int? MaxFMVSoftware
          {
            set; get;
          }

        public int? FLMaxUplift
          {
            set; get;
          }

        public int? MaxFLSoftware
          {
            set; get;
          }

        public int? SubMaxUplift
          {
            set; get;
          }

        public int? MaxSubSoftware
          {
            set; get;
          }

        public string DeferralAllowed
          {
            set; get;
          }

        public string SixtyDayDeferralEnabled
          {
            set; get;
          }

        public string NinetyDayDeferralEnabled
          {
            set; get;
          }

        public string LeaseTerm
          {
            set; get;
          }

        public string PaymentFrequency
          {
            set; get;
          }

        /// <summary>
        /// Nullable bounds: null means no bound was sent, and nothing here ensures DeviceMinAmount
        /// does not exceed DeviceMaxAmount.
        /// </summary>
        public double? DeviceMinAmount
          {
            set; get;
          }

        public double? DeviceMaxAmount
          {
            set; get;
          }

        public string FactorBasis
          {
            set; get;
          }

        /// <summary>
        /// Template settings are plain strings; their format is not checked here.
        /// </summary>
        public string FirmQuoteProposalTemplate
          {
            set; get;
          }

        public string QuickQuoteProposalTemplate
          {
            set; get;
          }

        public string SubscriptionProposalTemplate
          {
            set; get;
          }

        public string SubscriptionQuickQuoteTemplate
          {
            set; get;
          }

        public string QQRepaymentTemplate
          {
            set; get;
          }

        public string UserCurrencyCode
          {
            set; get;
          }

        public string TurnOnUpliftForPartner
          {
            set; get;
          }

        public string OverrideCountryUpliftRules
          {
            set; get;
          }

        /// <summary>
        /// Default uplift percentages are strings, unlike the int? caps above, so comparing one
        /// with a cap needs parsing: "5" must become 5 before it can be checked against an
        /// FMVMaxUplift of 10.
        /// </summary>
        public string PartnerDefaultUpliftPercentage
          {
            set; get;
          }

        public string UpliftVisibleForGeneralUser
          {
            set; get;
          }

        public string UpliftVisibleForAdminUser
          {
            set; get;
          }

        public string UpliftVisibleForQuoteUser
          {
            set; get;
          }

        public string ApplyUpliftToGeneralUser
          {
            set; get;
          }

        public string GeneralUserDefaultUpliftPercentage
          {
            set; get;
          }

        public string ApplyUpliftToAdminUser
          {
            set; get;
          }

        public string AdminUserDefaultUpliftPercentage
          {
            set; get;
          }

        public string ApplyUpliftToQuoteUser
          {
            set; get;
          }

        public string QuoteUserDefaultUpliftPercentage
          {
            set; get;
          }

      }

    /// <summary>
    /// Three string settings at country, partner and document level; like the other flags they are
    /// text, not bools.
    /// </summary>
    public class Adobe
      {
        public string AdobeEsignEnabledCountry
          {
            set; get;
          }

        public string AdobeEsignEnabledPartner
          {
            set; get;
          }

        public string AdobeEsignEnabledDocument
          {
            set; get;
          }
      }

    /// <summary>
    /// The two numeric settings are Int64?, so null means not sent, and DocFeeAmount, being a whole
    /// number, cannot carry a fractional fee.
    /// </summary>
    public class Credit
      {

        public string AllowSubscriptionPricing
          {
            set; get;
          }

        public Int64? SubscriptionSoftwareThreshold
          {
            set; get;
          }

        public string FullServiceSubscriptionEnabled
          {
            set; get;
          }

        public string DistiSubscriptionEnabled
          {
            set; get;
          }

        public string SelfServiceSubscriptionEnabled
          {
            set; get;
          }

        public string CallCenterSubscriptionEnabled
          {
            set; get;
          }

        public string DocFeeAllowed
          {
            set; get;
          }

        public Int64? DocFeeAmount
          {
            set; get;
          }

        public string AllowDetailQuoteForSSandDisti
          {
            set; get;
          }

        /// <summary>
        /// Per-country tax id rules; the list stays null unless the reply includes it.
        /// </summary>
        public List<CountryTaxidDetails> CountryTaxidDetails
          {
            set; get;
          }
      }

    /// <summary>
    /// Each entry pairs a tax id label with a required setting held as a string, not a bool.
    /// </summary>
    public class CountryTaxidDetails
      {
        public string CountryTaxIDLabel
          {
            set; get;
          }

        public string CountryTaxIDRequired
          {
            set; get;
          }
      }

    /// <summary>
    /// Lease types, terms and frequencies for each quote kind, each held as one string rather than
    /// a list.
    /// </summary>
    public class UserPreferences
      {
        public string QQLeaseTypes
          {
            set; get;
          }

        public string QQLeaseTerms
          {
            set; get;
          }

        public string QQFrequencies
          {
            set; get;
          }

        public string FQLeaseTerms
          {
            set; get;
          }

        public string FQLeaseTypes
          {
            set; get;
          }

        public string FQFrequencies
          {
            set; get;
          }

        public string AppLeaseTerm
          {
            set; get;
          }

        public string AppPaymentFrequency
          {
            set; get;
          }

        public string AppLeaseTypeList
          {
            set; get;
          }
      }

    /// <summary>
    /// All four fields are strings, LabelID included, so lookups by id compare text rather than
    /// numbers.
    /// </summary>
    public class Localization
      {
        public string LabelID
          {
            set; get;
          }

        public string LabelName
          {
            set; get;
          }

        public string LabelValue
          {
            set; get;
          }

        public string LabelLanguageCode
          {
            set; get;
          }
      }

    /// <summary>
    /// Timings are non-nullable decimal, so a value missing from the reply reads as 0; this class
    /// fixes no unit for them.
    /// </summary>
    public class ConfigRefreshFrequency
      {
        public decimal AppTimeOut
          {
            set; get;
          }

        public decimal UserProfileNodeRefreshTime
          {
            set; get;
          }

        public decimal PricingNodeRefreshTime
          {
            set; get;
          }

        public decimal AdobeNodeRefreshTime
          {
            set; get;
          }

        public decimal UserPreferenceNodeRefreshTime
          {
            set; get;
          }

        public decimal LocalizationNodeRefreshTime
          {
            set; get;
          }

        public decimal CreditNodeRefreshTime
          {
            set; get;
          }

        public decimal ConfigRefreshFrequencyTime
          {
            set; get;
          }
      }

    /// <summary>
    /// Root of the configuration sections; the pricing section is exposed as Pricing although its
    /// type is PricingConfig, and the localization labels as LocalizationConfiglist.
    /// </summary>
    public class ConfigurationDataset
      {
        public UserProfile UserProfile
          {
            set; get;
          }

        public PricingConfig Pricing
          {
            set; get;
          }

        public Adobe Adobe
          {
            set; get;
          }

        public Credit Credit
          {
            set; get;
          }

        public UserPreferences UserPreferences
          {
            set; get;
          }

        public List<Localization> LocalizationConfiglist
          {
            set; get;
          }

        public ConfigRefreshFrequency ConfigRefreshFrequency
          {
            set; get;
          }

      }
  }
