/*
 * Holds app-wide state as static fields only, with no methods. The fields cover option lists and
 * chosen values for the QQ and FQ screens, amounts, validation and calculation flags, keys for
 * preferences and config sync, and fixed display and timing values. Any screen can read or
 * overwrite any field directly. The data lives for as long as the process does, and it stays
 * consistent only if screens set values before other screens read them.
 */
using System;
using System.Collections.Generic;
using FastPass.Models;

namespace FastPass.Droid.androidutils
{
    public class CommonClass
    {
        /// <summary>
        /// These option lists start as empty lists, not null, so callers can add to them or count
        /// them at once. Reference fields declared without an initializer further down, such as
        /// Addproducts_response and CreditAppDocComments, start as null.
        /// </summary>
        public static List<string> leaseType = new List<string>();
        public static List<string> leaseTerm = new List<string>();
        public static List<string> frequency = new List<string>();
        public static string pintext1;
        /// <summary>
        /// Commission state starts at zero and visible. Nothing here resets these values between
        /// quotes.
        /// </summary>
        public static int commissionAmount = 0;
        public static double commissionprogress = 0;
        public static bool commissionvisivle = true;
        public static string LTvalues = "";

        public static List<string> firmleaseType = new List<string>();
        public static List<string> firmleaseTerm = new List<string>();
        public static List<string> firmfrequency = new List<string>();
        public static List<string> firmprogramtype = new List<string>();
        public static string Finleasetype;
        public static string Finleaseterm;
        public static string listFrequency;
        /// <summary>
        /// The decimal amounts from here on default to 0 until some screen assigns them.
        /// </summary>
        public static decimal commision;
        public static decimal HardwareValue;


        public static decimal PrinterValue;
        public static decimal ServiceValue;

        public static string repaymentAmount;
        public static int pieChartarc = 360;
        public static string BroadCastID = "FastPass.Droid.view.activities.Dashboard";
        /// <summary>
        /// This is read from Android resources when the class is first touched, because the static
        /// initializer runs on first access to any CommonClass member. Application.Context must
        /// already be available then, or the type fails to initialize for the rest of the process.
        /// The value is read only once, so a later locale change does not update it.
        /// </summary>
        public static string QuoteType = Android.App.Application.Context.Resources.GetString(Resource.String.QUICK_QUOTE);

        public static decimal totalFinancedAmount;
        public static int totalamt;
        public static string firm_Finleasetype;

        public static string firm_Finleaseterm;
        public static string firm_Finfreqency;
        public static string firm_programtype;
        public static string fqLeaseType;
        public static string CustomerName;


        public static decimal FirmtotalAmount;

        public static decimal FirmtotalAmountAdd;
        public static int position;
        public static List<ProductListDetail> Addproducts_response;
        public static string StrTotal;
        public static decimal firmcommissionprogress;
        public static decimal firmprogressvalue;

        /// <summary>
        /// Typed as object, so it holds whatever id a caller stores, and readers must cast it back
        /// to the type that was stored.
        /// </summary>
        public static object QuickQuoteId;
        public static decimal RequestedDealAmount;
        /// <summary>
        /// Nullable, so it stays null until assigned, which is distinct from 0.
        /// </summary>
        public static int? MaxQQSoftwarePer;
        public static decimal FirmQuoteThirdTotal;
        public static string CountryCode;

        public static List<string> CreditAppDocComments;

        public static string FAMPartnerId;
        //Display Data Start
        public static string FQDispLeaseType;
        public static string FQDispLeaseTerm;
        public static string FQDispFreqency;

        public static string QQDispLeaseType;
        public static string QQDispLeaseTerm;
        public static string QQDispFreqency;
        //Display Data End
        public static string QQNonStandardTerm = "";
        public static string FQNonStandardTerm = "";
        public static decimal MinLocalDealSize = 0;
        public static decimal MaxLocalDealSize = 0;

        /// <summary>
        /// Repayment and amount fields below are separate from the repaymentAmount string and the
        /// HardwareValue family above. Writing one does not update the other.
        /// </summary>
        public static bool IsRepaymentSelected = false;






        public static decimal RepaymentAmount;
        public static decimal HardwareAmt;
        public static decimal PrinterAmt;
        public static decimal ServicesAmt;

        public static int FQProductCount;

        /// <summary>
        /// Per-screen validity flags default to false until a screen sets them.
        /// </summary>
        public static bool isQQFirstScreenValid;
        public static bool isQQSecondScreenValid;

        public static bool isFQFirstScreenValid;
        public static bool isFQSecondScreenValid;

        public static bool isFQEdit;

        public static bool IsQQCalculate = false;
        public static bool IsFQCalculate = false;

        public static bool IsFirmQuoteInEditState = false;

        public static bool IsQuoteList = false;

        public static bool ShowConfigDataOnGenerateFirmQuote = false;

        public static bool IsSubmitPdf = false;

        public static bool IsVisibleFQNonStandardTerm = false;
        public static bool IsVisibleQQNonStandardTerm = false;

        public static List<string> quoteFirmLeaseType = new List<string>();
        public static List<string> quoteFirmLeaseTerm = new List<string>();
        public static List<string> quoteFirmFrequency = new List<string>();

        public static bool IsGenerateFirmquote = false;

        public static bool IsFirmQuoteTwoApiCall = false;

        /// <summary>
        /// FQAllowMaxTerm and AllowMaxTerm further down are independent fields that both start at
        /// 59. Changing one leaves the other as it is.
        /// </summary>
        public static int FQAllowMaxTerm = 59;

        public static bool isEQCalculated = false;
        public static bool isRPCalculated = false;


        //E1_10 For Config_Data
        public static string UserprofileNodeSyncTime = "UserprofileSyncTime";
        public static string PricingNodeSyncTime = "PricingNodeSyncTime";
        public static string AdobeNodeSyncTime = "AdobeNodeSyncTime";
        public static string CreditNodeSyncTime = "CreditNodeSyncTime";
        public static string UserPreferenceNodeSyncTime = "UserPreferenceNodeSyncTime";
        public static string LocalizationNodeSyncTime = "LocalizationNodeSyncTime";
        public static string ConfigRefreshFrequencySyncTime = "ConfigRefreshFrequencyNodeSyncTime"; // New Node added For ConfigRequest Sync Frequency with last sync time
        public static string ConfigRefreshFrequencyAppTimeOut = "AppTimeOut";

        /// <summary>
        /// Starts as an empty product list, so Count and iteration work before any product is
        /// added.
        /// </summary>
        public static List<AddProductDetails> FQProducts = new List<AddProductDetails>();
        public static bool isFQSwipeAllowed = true;
        public static bool load3MonthsData = true;
        public static bool isFQEditOpen = false;
        /// <summary>
        /// Alpha values on a 0 to 1 scale: 0.5 is half transparent and 1 is fully opaque.
        /// </summary>
        public static float FadeAlpha = 0.5f;
        public static float NoAlpha = 1f;
        public static int AllowMaxTerm = 59;
        /// <summary>
        /// The allowed terms sit in a single comma-separated string, so callers must split it on
        /// commas to get the five values.
        /// </summary>
        public static string CheckTerm = "12,24,36,48,60";

        public static decimal DefaultCommission = 0;
        public static int FQSeekbarValueToSet = 0;
        public static int RecycleCacheItem = 20; 

        /// <summary>
        /// This is a .NET custom format: MM month, dd day, yyyy four-digit year, hh 12-hour clock
        /// hour, mm minutes, ss seconds and tt the AM/PM designator. Because the hour is 12-hour,
        /// tt is what tells morning from afternoon.
        /// </summary>
        public static string DashboardTimeFormat = "MM/dd/yyyy hh:mm:ss tt";

        public static int MinLatency = 1000;
        public static int OverrideDeadline = 5000;
        public static int JobSpan = 5;

        public static string UserEmailId;

        // Eula Prefs Key
        public static string EulaURL = "file:///android_asset/eula_agreement.html";
        public static string PrivacyURL = "https://www.privacy.example/privacy-statement.html";

        public static string EulaPrefs = "EULA_PREFS";

        public static string EulaUsers = "Users";

        // Play Store Version Key
        public static String ANDROID_MIN_VERSION = "ANDROID_MIN_VERSION";

        public static String ANDROID_CURRENT_VERSION = "ANDROID_CURRENT_VERSION";

        public static String ANDROID_UPGRADE_REQUIRED = "ANDROID_UPGRADE_REQUIRED";

        //E1_10 For Config_Data
        public static string ALL_NODES = "UserProfile,Pricing,Adobe,Credit,UserPreferences,Localization,ConfigRefreshFrequency";

        /// <summary>
        /// A single declaration creates seven string fields, one key for each screen's
        /// tutorial-seen marker.
        /// </summary>
        public static string SeentutorialInDashBoard = "DashboardTutorial",
                            SeentutorialInQuickQuote = "QuickQuoteTutorial",
                            SeentutorialInCreditApp = "CreditAppTutorial",
                            SeentutorialInSetting = "SettingsTutorial",
                            SeentutorialInQQSecond = "QQSecondTutorial",
                            SeentutorialInLoginOptions = "LoginOptinSetting",
                            SeentutorialInQuotelist = "QuoteListTutorial";

        /// <summary>
        /// Names of the two preference groups used for tutorial and notification state.
        /// </summary>
        public static string TUTORIAL_PREFS = "TUTORIAL_PREFS";
        public static string NOTIFICATION_PREFS = "NOTIFICATION_PREFS";
    }
}
