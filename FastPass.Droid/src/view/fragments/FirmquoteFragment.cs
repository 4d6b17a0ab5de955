/*
 * Runs the first page of a firm quote pager, where the user picks lease type, lease term (a
 * standard button or a typed non-standard term), payment frequency, program and commission.
 * OnCreate opens the preference stores. OnCreateView finds the views, wires the handlers and
 * restores earlier choices through GetUserPreferences, and OnViewCreated then fetches the credit
 * application's conditions to grey out forbidden options and list the reasons. Most handlers end
 * in GetFinalSelectedData, which rebuilds the chosen lists from the button states, decides whether
 * the pager may move on and saves the choices for the next load. Selections, the typed term and
 * recalculation flags are shared through static fields declared outside this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.activities;
using ALRITRO.Droid.Utility;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using static FastPass.Droid.androidutils.UtilMethods;
using static FastPass.Droid.androidutils.CommonClass;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;

namespace FastPass.Droid.view.fragments
{
    public class FirmquoteFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Screen name sent with every AppLoggerDroid.GetEvent call in this class.
        /// </summary>
        public static string TAG = "FirmQuote";

        /// <summary>
        /// Root view inflated in OnCreateView; FindIDs looks up every child view through it, so it
        /// must be assigned before FindIDs runs.
        /// </summary>
        View view;
        /// <summary>
        /// The option buttons. checkFrequencyValidation treats a green background as the selected
        /// state, and GetFinalSelectedData reads the choices back through the button arrays that
        /// GetButtonStringArray builds from these fields.
        /// </summary>
        Button btn_12, btn_24, btn_36, btn_48, btn_60, btn_monthly, btn_quarterly, btn_finance, btn_subscription, btn_fmw, btn_advance, btn_arrears, btn_sixtyday_referral, btn_nintydayreferal, btn_selectStdterm;
        SeekBar seekBar;
        TextView seekMaxValue, seekMinValue;
        TextView tv_cmmissionprogress, Btnnext_firm, tv_leasetype, tv_frequency, tv_commission, tv_term, tv_programtype, tv_select, tv_term_selectall;
        LinearLayout Pannel1,Pannel2, PanelSelectedTerm;
        /// <summary>
        /// Static, so it holds the field found by whichever instance last ran FindIDs;
        /// UserVisibleHint checks it for null because nothing assigns it before that.
        /// </summary>
        public static EditText edit_nonstandardTerm;

        /// <summary>
        /// Helper that receives the button arrays, colours and preference stores for the colouring,
        /// restoring and saving work on this screen.
        /// </summary>
        ConfigSettingCommonCode FQSetting = new ConfigSettingCommonCode();
        /// <summary>
        /// Config data the screen works from: GetUserPreferences loads it from one of two
        /// preference stores, and GetFinalSelectedData merges the current selections into it and
        /// writes it back.
        /// </summary>
        ConfigSettingsResponse configSettingsResponce = new ConfigSettingsResponse();
        /// <summary>
        /// Lists returned by the last FQSetting.SaveData call; before the first save, GetProgram
        /// and GetUserPreferences add the restored program to its FQPrograms list.
        /// </summary>
        ResultReturnLists resultReturnLists = new ResultReturnLists();
        string currentLanguage = "";
        /// <summary>
        /// Country from the device's user profile, or empty when the profile has none.
        /// </summary>
        static string countrycode = "";
        /// <summary>
        /// Pricing section of the loaded config, or null when the config has none;
        /// GetFinalSelectedData passes it to SetCommissionMaxValue together with the chosen lease
        /// type.
        /// </summary>
        PricingConfig pricingConfig = new PricingConfig();

        string CheckTerm = "12,24,36,48,60";
        /// <summary>
        /// Keeps the FQLeaseTerms text from the user preferences when GetUserPreferences finds one.
        /// </summary>
        string editNonStandardTerm = string.Empty;

        /// <summary>
        /// CreditApplicationId starts at 0 and getCreditCardStatus sends whatever it holds as the
        /// application to look up, so it must be set before this page's view is created.
        /// </summary>
        public static int CreditApplicationId = 0, seekbarValueToSet;
        public static string PartenerSuppliedId;

        /// <summary>
        /// Resource strings filled by GetButtonStringArray; several of them double as the codes
        /// passed with the buttons to FQSetting.
        /// </summary>
        string Subscription, FIN, FMV, MON, QUA, Finance, Monthly, Quarterly, btn12, btn24, btn36, btn48, btn60, Advance, Arrears,
            SixtyDayReferral, NintyDayReferral, btnselectStdterm;

        /// <summary>
        /// Parallel button and string arrays: position i of a string array names the option at
        /// position i of the matching button array, so both must keep the same order and length.
        /// </summary>
        Button[] btnLeaseTypeArray, btnLeaseTermArray, btnFrequenciesArray, btnProgramArray; string[] strLeaseTypeArray, strLeaseTermArray, strFrequenciesArray, strProgramArray, termSplit;
        /// <summary>
        /// Standard term length in months mapped to its button; setLeaseTerms walks it to grey out
        /// terms above the credit limit.
        /// </summary>
        Dictionary<int, Button> LeaseTermList;
        /// <summary>
        /// Raw Pricing values from config, passed with their buttons to
        /// CheckprogramType_StdTerm_Visiblity.
        /// </summary>
        string IsAllowNonStandardTerms, IsSixtyDayDeferralEnabled, IsNinetyDayDeferralEnabled, termsText;
        List<FastPass.Models.ProductListDetail> firmquote = new List<FastPass.Models.ProductListDetail>();
        /// <summary>
        /// Request header for the credit status call, refreshed by getConfigResponse from the
        /// device config.
        /// </summary>
        TransactionDetail transactionDetail = new TransactionDetail();
        /// <summary>
        /// Source entry person for the credit status request, also refreshed by getConfigResponse.
        /// </summary>
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();

        /// <summary>
        /// Localized Yes, compared with the service's OverrideCountrySettings value in
        /// getCreditCardStatus.
        /// </summary>
        string Commission_Yes;

        /// <summary>
        /// Resolved from resources by setColors, which must run before any button is greyed,
        /// re-enabled or compared against green.
        /// </summary>
        Android.Graphics.Color grey, green, darkGray, white, black;
        int getColorGrey, getColorGreen, getColorDarkGray, getColorWhite, getColorBlack;

        /// <summary>
        /// Month cap parsed from the credit conditions; 0 means the service gave no usable cap.
        /// </summary>
        public int MaxTerm = 0;
        /// <summary>
        /// Starts as an empty instance so checkFrequencyValidation can read its flags before the
        /// credit status response replaces it.
        /// </summary>
        public ConditionDetailsType conditionDetails= new ConditionDetailsType();
        /// <summary>
        /// ConditionalMessage collects one line per credit condition for the pager;
        /// UserContactAccessLevelCd decides whether the default commission is set at view creation
        /// or after the credit status call.
        /// </summary>
        public string ConditionalMessage,UserContactAccessLevelCd;
        /// <summary>
        /// True when term, lease type, frequency and program are all chosen; set by
        /// GetFinalSelectedData and read by validateFQInputs when Next is tapped.
        /// </summary>
        public bool IsValid = false;

        /// <summary>
        /// Separator views handed to FQSetting alongside their button groups when saved choices are
        /// restored.
        /// </summary>
        View View1, View2, View3, View4, View5, View_LeaseType1, View_LeaseType2, View_Program1, View_Program2, View_Program3, View_Program4;
        /// <summary>
        /// Containers for the option groups, passed to FQSetting when the saved choices are
        /// restored.
        /// </summary>
        LinearLayout ll_LeaseType, ll_LeaseTerm, ll_Frequency, ll_ProgramType;
        View[] viewArray_LeaseTerm, viewArray_LeaseType, viewArray_ProgramType;
        /// <summary>
        /// Card holding the commission seek bar, hidden when the saved preference turns commission
        /// off.
        /// </summary>
        CardView cardview_seekbar;
        /// <summary>
        /// First-load flags set to true in OnCreate; GetUserPreferences clears them so later loads
        /// read the screen's own saved data instead of the global config.
        /// </summary>
        bool ConfigStatus, Commission, Program, IsCurrentSession, IsSavedProgram;
        /// <summary>
        /// Private preference stores opened in OnCreate: global config, saved program, commission
        /// value, config commission and this screen's saved selections.
        /// </summary>
        ISharedPreferences configSettingPrefs, FQProgram, FQCommission, FQDataPref, FQConfigCommission;

        /// <summary>
        /// Arrow beside the selected-term panel; tapping either one returns to the standard term
        /// buttons.
        /// </summary>
        TextView Arraw;
        /// <summary>
        /// Program names offered on this screen; starts as all four and is replaced by the list
        /// CheckprogramType_StdTerm_Visiblity returns.
        /// </summary>
        List<string> programlist = new List<string>();
        /// <summary>
        /// Static, so the term value computed in GetUserPreferences outlives this instance.
        /// </summary>
        static string AppLeaseTerm = string.Empty;
        /// <summary>
        /// Localized message parts built by setLocalization and joined into ConditionalMessage by
        /// getCreditCardStatus.
        /// </summary>
        public string RevisedApprovedAmount, LeaseTypeNotAllowed, LeaseTypesNotpermitted,SixtyAndNintyDaysDeferralNotAllowed, SixtyAndNinty;

        /// <summary>
        /// Assigned in OnCreateView, so it is ready for OnViewCreated and for validateFQInputs.
        /// </summary>
        CommonErrorMessages commonErrorMessages;

        public override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                // The store names come from SellaRen, and each store is opened in private mode for
                // this app only.
                configSettingPrefs = Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);

                FQProgram = Application.Context.GetSharedPreferences(SellaRen.FQProgram, FileCreationMode.Private);
                FQCommission = Application.Context.GetSharedPreferences(SellaRen.FQCommission, FileCreationMode.Private);
                FQConfigCommission = Application.Context.GetSharedPreferences(SellaRen.FQConfigCommission, FileCreationMode.Private);
                FQDataPref = Application.Context.GetSharedPreferences(SellaRen.FQDataPref, FileCreationMode.Private);

                // These true values make the first GetUserPreferences call restore from the global
                // config, the saved commission and the saved program; it clears them afterwards.
                ConfigStatus = true;
                Commission = true;
                Program = true;
                CommonClass.IsRepaymentSelected = false;
                // The typed-term entry starts closed until the user opens it.
                IsVisibleFQNonStandardTerm = false;
                IsSavedProgram = true;
                // Restarts the activity's timer on creation; OnCreateView and getCreditCardStatus
                // restart it as well.
                UtilMethods.ResetTimer(Activity);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the fragment still goes on to create its
                // view.
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater,
           Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Inflated outside the try so that a failure while wiring still returns a view to the
            // pager.
            view = inflater.Inflate(Resource.Layout.fragment_firmquote, container, false);
            
            try
            {
                // FindIDs must run first: the fonts, texts and handlers below all use the fields
                // it fills, and a missing view would throw here and skip the rest of the setup.
                FindIDs();
                SetButtonFonts();
                setLocalization();

                btn_12.Click += Btn_12_Click;
                btn_24.Click += Btn_24_Click;
                btn_36.Click += Btn_36_Click;
                btn_48.Click += Btn_48_Click;
                btn_60.Click += Btn_60_Click;
                btn_monthly.Click += Btn_monthly_Click;
                btn_quarterly.Click += Btn_quarterly_Click;
                btn_fmw.Click += Changebtn_fmw;
                btn_finance.Click += Changebtn_finance;
                btn_subscription.Click += Changebtn_subscription;
                btn_advance.Click += Btn_advance_Click;
                btn_arrears.Click += Btn_arrears_Click;
                btn_sixtyday_referral.Click += Btn_sixtyReferal_Click;
                btn_nintydayreferal.Click += Btn_nintyreferal_Click;
                // Validates the typed non-standard term after each edit, including edits made by
                // code such as clearing the field.
                edit_nonstandardTerm.AfterTextChanged += Edit_nonstandardTerm_AfterTextChanged;

                commonErrorMessages = CommonErrorMessages.Instance;
                
                // Config and colours are loaded before GetUserPreferences, which needs the green
                // colour to mark Advance as the default program.
                getConfigResponse();
                setColors();
                UserContactAccessLevelCd = UtilMethods.GetUserAccessLevelId_fromConfig();

                // Users whose access level is not the sales rep level get their default commission
                // now; sales reps get it after the credit status call, which can supply their
                // default.
                if ((string.IsNullOrEmpty(UserContactAccessLevelCd) == false) && (Application.Context.Resources.GetString(Resource.String.KeySalesRep).CaseInsensitiveContains(UserContactAccessLevelCd, StringComparison.OrdinalIgnoreCase) == false))
                {
                    // The two nulls stand in the places where the credit status call later passes
                    // its override flag and default commission.
                    FQSetting.defaultCommission(configSettingPrefs, seekBar, seekMaxValue, seekMinValue, UserContactAccessLevelCd, null, null);
                }

                // Only user drags are handled; positions set by code, such as in OnResume, move
                // the bar without changing the shown percentage or the saved data.
                seekBar.ProgressChanged += (sender, e) => {
                    try
                    {
                        if (e.FromUser)
                        {
                            // The seek bar works in half-percent steps, so progress 7 shows 3.5.
                            double a = Convert.ToDouble(e.Progress / 2.0);
                            tv_cmmissionprogress.Text = Convert.ToString(a);
                            // The percentage text is set first because GetFinalSelectedData
                            // converts tv_cmmissionprogress.Text into the commission value and
                            // saves it.
                            GetFinalSelectedData();
                            IsFQCalculate = false;
                            AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_Commission));
                        }

                    }
                    catch (Exception ex)
                    {
                      AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };

                // Opens the typed-term panel in place of the standard buttons and blocks paging
                // until a full term is entered.
                btn_selectStdterm.Click += (s, arg) =>
                {
                    try
                    {
                        AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsNon_StdTerm));
                        // Pannel1 is the typed-term panel shown in place of Pannel2, the container
                        // of the standard term buttons.
                        Pannel1.Visibility = ViewStates.Visible;
                        Pannel2.Visibility = ViewStates.Gone;
                        // The frequency helper is told true whenever the typed-term panel opens
                        // and false when the standard buttons return.
                        FQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
                        IsVisibleFQNonStandardTerm = true;
                        // The standard term buttons are recoloured as unselected, since a typed
                        // term replaces them.
                        FQSetting.SetLeaseTerm_ColorBlack(btnLeaseTermArray);
                        FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                        // The select-all label belongs to the standard buttons and is hidden along
                        // with them.
                        tv_term_selectall.Visibility = ViewStates.Gone;
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };

                // Both the selected-term panel and its arrow lead back to the standard buttons.
                PanelSelectedTerm.Click += (s, arg) =>
                {
                    SelectStandardTerm();
                };

                Arraw.Click += (s, arg) =>
                {
                    SelectStandardTerm();
                };

                Btnnext_firm.Click += Next_Click;

                // GetButtonStringArray must run after FindIDs, because its arrays copy the button
                // references, and before GetUserPreferences, which passes those arrays to
                // FQSetting.
                GetButtonStringArray();
                GetUserPreferences();

                // The host activity is used as MainActivity to set its shared title label.
                MainActivity _activity = (MainActivity)Activity;
                _activity.tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.FMPageTitleKey), Resources.GetString(Resource.String.commontitleKey_generateQuote));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            UtilMethods.ResetTimer(Activity);
            return view;
        }

        /// <summary>
        /// Restores the saved choices into the buttons, sets the term cap and the program list,
        /// then rebuilds and saves the selection; OnCreateView calls it once the arrays exist.
        /// </summary>
        public void GetUserPreferences()
        {
            string _leaseTypeDefault = string.Empty;
            // Stays true when the config has no Pricing section; only a Pricing value other than
            // the localized Yes turns it off.
            bool _isNonStandardTerms = true;
            FQSetting.GetId(Context);
            try
            {
                // The first load uses the global config data, once only; later loads read the
                // screen's own saved selections and skip restoring the saved commission and
                // program.
                if (ConfigStatus == true && CommonClass.ShowConfigDataOnGenerateFirmQuote == true)
                {
                    configSettingsResponce = FQSetting.GettSharedPreferanceConfigData(configSettingPrefs, SellaRen.getConfigData);
                    ConfigStatus = false;
                }
                else
                {
                    configSettingsResponce = FQSetting.GettSharedPreferanceConfigData(FQDataPref, SellaRen.GetFQDataPref);
                    Commission = false;
                    IsSavedProgram = false;
                }
                // The loaded config is checked against the Finance My Way button, the Monthly
                // button and the Finance My Way string before any list is restored.
                FQSetting.SetDefaultValueCheck(configSettingsResponce, btn_fmw, btn_monthly, GetString(Resource.String.key_financeMyway));

                if (configSettingsResponce != null && configSettingsResponce.ConfigurationDataset != null)
                {
                    var _userPref = configSettingsResponce.ConfigurationDataset.UserPreferences;

                    if (configSettingsResponce.ConfigurationDataset.Pricing != null)
                    {
                        IsAllowNonStandardTerms = configSettingsResponce.ConfigurationDataset.Pricing.AllowNonStandardTerms;
                        IsSixtyDayDeferralEnabled = configSettingsResponce.ConfigurationDataset.Pricing.SixtyDayDeferralEnabled;
                        IsNinetyDayDeferralEnabled = configSettingsResponce.ConfigurationDataset.Pricing.NinetyDayDeferralEnabled;
                        // The three arrays line up by position: the non-standard term button with
                        // its config flag and a literal label, then the 60-day and 90-day deferral
                        // buttons with theirs.
                        Button[] _btn_StdTerm_arryList = { btn_selectStdterm, btn_sixtyday_referral, btn_nintydayreferal };
                        string[] _StdTerm_arryList = { IsAllowNonStandardTerms, IsSixtyDayDeferralEnabled, IsNinetyDayDeferralEnabled };
                        string[] _btn_stdTerm = { "NonStandardTerms", SixtyDayReferral, NintyDayReferral };
                        programlist = FQSetting.CheckprogramType_StdTerm_Visiblity(_btn_StdTerm_arryList, _StdTerm_arryList, _btn_stdTerm, programlist);
                        // Non-standard terms count as allowed only when the config value equals
                        // the localized Yes; null or empty means not allowed.
                        _isNonStandardTerms = string.IsNullOrEmpty(IsAllowNonStandardTerms) ? false : ((IsAllowNonStandardTerms == GetString(Resource.String.Key_FM_Yes)) ? true : false);
                    }

                    if (_userPref != null)
                    {
                        // The as cast yields null when AppLeaseTypeList is not a string, leaving
                        // no default lease type.
                        _leaseTypeDefault = _userPref.AppLeaseTypeList as string;
                        pricingConfig = (configSettingsResponce.ConfigurationDataset.Pricing != null) ? configSettingsResponce.ConfigurationDataset.Pricing : null;
                        if (_userPref.FQLeaseTypes != null)
                        {
                            FQSetting.LeaseTypes(_userPref.FQLeaseTypes, btnLeaseTypeArray, strLeaseTypeArray, _userPref.AppLeaseTypeList, ll_LeaseType, viewArray_LeaseType);
                        }
                        if (_userPref.FQLeaseTerms != null)
                        {
                            // The preferred term is passed through UtilMethods.AppLeaseTerm
                            // together with whether non-standard terms are allowed, and the term
                            // buttons are then restored from that result.
                            AppLeaseTerm = UtilMethods.AppLeaseTerm(_userPref.AppLeaseTerm, _isNonStandardTerms);
                            FQSetting.LeaseTerms(_userPref.FQLeaseTerms, btnLeaseTermArray, strLeaseTermArray, AppLeaseTerm, ll_LeaseTerm, viewArray_LeaseTerm);
                            editNonStandardTerm = _userPref.FQLeaseTerms;
                            // Without a term list from the user's preferences the default
                            // "12,24,36,48,60" list sets the maximum term.
                            CommonClass.AllowMaxTerm = FQSetting.GetMaxLeaseTerm(string.IsNullOrEmpty(_userPref.AppLeaseTerm) == false ? _userPref.AppLeaseTerm : CommonClass.CheckTerm, edit_nonstandardTerm);
                        }
                        if (_userPref.FQFrequencies != null)
                        {
                            FQSetting.Frequencies(_userPref.FQFrequencies, btnFrequenciesArray, strFrequenciesArray, _userPref.AppPaymentFrequency, ll_Frequency);
                        }
                    }
                }
                // The saved program is restored only on the first load; after that the current
                // first selected program is carried forward.
                if (Program == true)
                {
                    if (IsSavedProgram == true && SellaRen.GetFQProgram != null)
                    {
                        GetProgram(SellaRen.GetFQProgram);
                    }
                    else if (SellaRen.GetEditFQProgram != null)
                    {
                        GetProgram(SellaRen.GetEditFQProgram);
                    }
                    Program = false;
                }
                else
                {
                    // firmprogramtype holds what the last GetFinalSelectedData saved, so its first
                    // entry seeds the program restore on later loads.
                    if (firmprogramtype != null && (firmprogramtype.Count > 0))
                    {
                        resultReturnLists.FQPrograms.Add(firmprogramtype[0]);
                    }
                }

                // Programs are joined with a comma and space, the same separator UserDefaultValues
                // uses for the saved strings.
                if ((resultReturnLists.FQPrograms != null) && (resultReturnLists.FQPrograms.Count > 0))
                {
                    FQSetting.Programs(string.Join(", ", resultReturnLists.FQPrograms), btnProgramArray, strProgramArray, string.Join(", ", programlist), ll_ProgramType, viewArray_ProgramType);
                }
                // Runs before GetFinalSelectedData, so any commission text set here is the value
                // converted and saved there.
                SetCommissionValue(Commission);
                // Saving here writes the restored choices to the screen's own store, which is what
                // later loads read.
                GetFinalSelectedData();
                FQSetting.setGreenDefaultColor(firmleaseType, _leaseTypeDefault, btn_fmw);
                // With no program selected, Advance is shown in green as the default.
                if ((firmprogramtype != null) && (firmprogramtype.Count == 0))
                {
                    FQSetting.setColorGreen(btn_advance, green);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
       
        /// <summary>
        /// Checks the typed term one keystroke at a time against CommonClass.AllowMaxTerm and
        /// stores the field's final text in FQNonStandardTerm.
        /// </summary>
        void Edit_nonstandardTerm_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            try
            {
                string _edit_nonstandardTerm = edit_nonstandardTerm.Text;
                if (_edit_nonstandardTerm != null)
                {
                    if (_edit_nonstandardTerm.Length > 0)
                    {
                        int value = string.IsNullOrEmpty(_edit_nonstandardTerm) ? 0 : Convert.ToInt32(_edit_nonstandardTerm);
                        // The max single digit is the first digit of AllowMaxTerm, so 60 gives 6
                        // and 48 gives 4; a term below 10 falls back to 5 only when the conversion
                        // string is empty, which an int never is.
                        int _maxvalue = !string.IsNullOrEmpty(Convert.ToString(CommonClass.AllowMaxTerm)) ? Convert.ToInt16(CommonClass.AllowMaxTerm.ToString().Substring(0, 1)) : 5;
                        // A leading 6 is lowered to 5 so that with a cap of 60 the first keystroke
                        // accepts 1 to 5, letting the user go on to type 13 to 59.
                        _maxvalue = _maxvalue == 6 ? _maxvalue - 1 : _maxvalue;
                        // The first digit is checked alone because a two-digit term is built one
                        // keystroke at a time; a valid first digit keeps the field open and blocks
                        // paging until the second digit arrives.
                        if (_edit_nonstandardTerm.Length == 1)
                        {
                            if (value > 0 && value <= _maxvalue)
                            {
                                IsVisibleFQNonStandardTerm = true;
                                IsFQCalculate = false;
                                // The corner_circle_layout background marks the field as waiting
                                // for its second digit; GetFinalSelectedData swaps in
                                // corner_selectbutton_layout once a full term is used.
                                edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.corner_circle_layout);
                                edit_nonstandardTerm.Focusable = true;
                                FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                            }
                            else
                            {
                                // Setting Text raises AfterTextChanged again; the empty text then
                                // skips the length check and only stores the empty term.
                                edit_nonstandardTerm.Text = "";
                                _edit_nonstandardTerm = "";
                            }
                        }
                        else if ((value >= 13) && (value <= CommonClass.AllowMaxTerm && value != 12 && value != 24 && value != 36 && value != 48 && value != 60))
                        {
                            IsFQCalculate = false;
                            GetFinalSelectedData();
                        }
                        else
                        {
                            // Clearing raises the event again with empty text, which passes
                            // straight through to store the empty term.
                            edit_nonstandardTerm.Text = "";
                            _edit_nonstandardTerm = "";
                        }
                    }
                }
                // The stored term is read from the field after any clearing above, so a rejected
                // entry is saved as empty.
                FQNonStandardTerm = edit_nonstandardTerm.Text;
            }
            catch (Exception ex)
            {
                // A failed conversion, such as text too long for an int, leaves the quote marked
                // as needing recalculation.
                IsFQCalculate = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Selects Quarterly over Monthly, rebuilds and saves, then rechecks Arrears against the
        /// new frequency.
        /// </summary>
        void Btn_quarterly_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_payquarterly));
                FQSetting.getColorSelction(btn_quarterly, btn_monthly);
                GetFinalSelectedData();
                IsFQCalculate = false;
                checkFrequencyValidation();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Mirror of the Quarterly handler with the two frequency buttons swapped.
        /// </summary>
        void Btn_monthly_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_paymonthly));
                FQSetting.getColorSelction(btn_monthly, btn_quarterly);
                GetFinalSelectedData();
                IsFQCalculate = false;
                checkFrequencyValidation();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        
        /// <summary>
        /// Term buttons are passed with no partner button, unlike the paired frequency buttons.
        /// </summary>
        void Btn_60_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_60  ));
                FQSetting.getColorSelction(btn_60, null);
                GetFinalSelectedData();
                IsFQCalculate = false; 
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Same flow as the 60-month handler, for the 48-month button.
        /// </summary>
        void Btn_48_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_48));
                FQSetting.getColorSelction(btn_48, null);
                GetFinalSelectedData();
                IsFQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Same flow as the 60-month handler, for the 36-month button.
        /// </summary>
        void Btn_36_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_36));
                FQSetting.getColorSelction(btn_36, null);
                GetFinalSelectedData();
                IsFQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Same flow as the 60-month handler, for the 24-month button.
        /// </summary>
        void Btn_24_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_24));
                FQSetting.getColorSelction(btn_24, null);
                GetFinalSelectedData();
                IsFQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Same flow as the 60-month handler, for the 12-month button.
        /// </summary>
        void Btn_12_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_12));
                FQSetting.getColorSelction(btn_12, null);
                GetFinalSelectedData();
                IsFQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Program buttons are passed with the chosen one first and the other three after it;
        /// Arrears availability is rechecked before the rebuild, the reverse of the frequency
        /// handlers' order.
        /// </summary>
        void Btn_advance_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_advance));
                FQSetting.GetProgramListSelection(btn_advance, btn_arrears, btn_sixtyday_referral, btn_nintydayreferal);
                IsFQCalculate = false;
                checkFrequencyValidation();
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Same flow as the Advance handler, with Arrears passed first.
        /// </summary>
        void Btn_arrears_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_arrears));
                FQSetting.GetProgramListSelection(btn_arrears, btn_advance, btn_sixtyday_referral, btn_nintydayreferal);
                IsFQCalculate = false;
                checkFrequencyValidation();
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Same flow as the Advance handler, with the 60-day deferral button passed first.
        /// </summary>
        void Btn_sixtyReferal_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_60dayReferral));
                FQSetting.GetProgramListSelection(btn_sixtyday_referral, btn_advance, btn_arrears, btn_nintydayreferal);
                IsFQCalculate = false;
                checkFrequencyValidation();
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Same flow as the Advance handler, with the 90-day deferral button passed first.
        /// </summary>
        void Btn_nintyreferal_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_90dayReferral));
                FQSetting.GetProgramListSelection(btn_nintydayreferal, btn_sixtyday_referral, btn_advance, btn_arrears);
                IsFQCalculate = false;
                checkFrequencyValidation();
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Lease type buttons are passed with the chosen one first, the other two after it, and the
        /// chosen type's code string last.
        /// </summary>
        void Changebtn_fmw(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_fmw));
                FQSetting.GetLeaseTypeSelection(btn_fmw, btn_subscription, btn_finance, FMV);
                GetFinalSelectedData();
                IsFQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Same flow as the Finance My Way handler, with Finance first and its code string.
        /// </summary>
        void Changebtn_finance(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_finance));
                FQSetting.GetLeaseTypeSelection(btn_finance, btn_subscription, btn_fmw, Finance);
                GetFinalSelectedData();
                IsFQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Same flow as the Finance My Way handler, with Subscription first and its code string.
        /// </summary>
        void Changebtn_subscription(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_subscription));
                FQSetting.GetLeaseTypeSelection(btn_subscription, btn_fmw, btn_finance, Subscription);
                GetFinalSelectedData();
                IsFQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Turns the four selected lists into comma-and-space strings; an empty list gives an empty
        /// string, which the validity checks treat as missing, and a null list throws into the
        /// catch.
        /// </summary>
        public void UserDefaultValues()
        {
            try
            {
                firm_Finleasetype = string.Join(", ", firmleaseType);
                firm_Finleaseterm = string.Join(", ", firmleaseTerm);
                firm_Finfreqency = string.Join(", ", firmfrequency);
                firm_programtype = string.Join(", ", firmprogramtype);
            }
            catch(Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Next only validates; validateFQInputs moves the pager forward when the choices are
        /// complete.
        /// </summary>
        void Next_Click(object sender, EventArgs e)
        {
            validateFQInputs();
        }

        /// <summary>
        /// Shows the first missing choice in the order term, lease type, frequency, program, and
        /// keeps paging blocked until it is picked.
        /// </summary>
        public void validateFQInputs()
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsFormquote_NEXT));
                // Rebuilding first makes IsValid and the joined strings reflect the buttons as
                // they are at this moment.
                GetFinalSelectedData();
                IsFQCalculate = false;
                if (IsValid == true)
                {
                    isFQFirstScreenValid = true;
                    // Item 1 is the next page of the firm quote pager.
                    FirmquotepagerFragment.pager.CurrentItem = 1;
                }
                else if (string.IsNullOrEmpty(firm_Finleaseterm))
                {
                    isFQFirstScreenValid = false;
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(GetString(Resource.String.Leaseterm), GetString(Resource.String.msgkey_SelectLeaseterm)));
                    FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                }
                else if (string.IsNullOrEmpty(firm_Finleasetype))
                {
                    isFQFirstScreenValid = false;
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(GetString(Resource.String.key_LeaseType), GetString(Resource.String.Lease_type_validation_message)));
                    FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                }
                else if (string.IsNullOrEmpty(firm_Finfreqency))
                {
                    isFQFirstScreenValid = false;
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(GetString(Resource.String.key_Frequency), GetString(Resource.String.stringformsg_SelectFrequency)));
                    FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                }
                else if (string.IsNullOrEmpty(firm_programtype))
                {
                    isFQFirstScreenValid = false;
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(GetString(Resource.String.key_ProgramType), GetString(Resource.String.stringmsg_programtype)));
                    FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                }
            }
            catch(Exception ex)
            {
                isFQFirstScreenValid = false;
                IsFQCalculate = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Rebuilds the selected lists from the button states, applies any non-standard term, sets
        /// IsValid and the allowed swipe, and saves the selections so the next load restores them.
        /// </summary>
        public void GetFinalSelectedData()
        {
            try
            {
                // The lists are reset first so that a null SaveData result leaves them empty and
                // the page invalid.
                firmleaseType = new List<string>();
                firmleaseTerm = new List<string>();
                firmfrequency = new List<string>();
                firmprogramtype = new List<string>();
                // SaveData reads the chosen options from the four button arrays and their matching
                // strings.
                resultReturnLists = FQSetting.SaveData(btnLeaseTypeArray, strLeaseTypeArray, btnLeaseTermArray, strLeaseTermArray, btnFrequenciesArray, strFrequenciesArray, btnProgramArray, strProgramArray);
                if (resultReturnLists != null)
                {
                    firmleaseType = resultReturnLists.LeaseTypes;
                    firmleaseTerm = resultReturnLists.LeaseTerms;
                    firmfrequency = resultReturnLists.Frequencies;
                    firmprogramtype = resultReturnLists.FQPrograms;
                    // The seek bar text, such as 3.5, becomes the commission; null text gives 0.
                    firmcommissionprogress = (tv_cmmissionprogress.Text != null) ? Convert.ToDecimal(tv_cmmissionprogress.Text) : 0;

                    // A stored percentage overrides the seek bar value for the commission sent on.
                    if (SellaRen.SetPercentage != null)
                    {
                        // SetPercentage is the key name; an empty stored value leaves the seek bar
                        // figure in place.
                        var _getpercentagevalue = configSettingPrefs.GetString(SellaRen.SetPercentage, null);
                        if (!string.IsNullOrEmpty(_getpercentagevalue))
                        {
                            firmcommissionprogress = Convert.ToDecimal(_getpercentagevalue);
                        }
                    }

                    if (edit_nonstandardTerm.Text != "")
                    {
                        // A single digit is an unfinished non-standard term, so paging stays
                        // blocked and the standard term list is kept; two or more digits replace
                        // the term list with the typed value.
                        if (edit_nonstandardTerm.Text.Length != 1)
                        {
                            // A typed term such as 50 replaces the selected list with just that
                            // value, so firm_Finleaseterm becomes "50" after UserDefaultValues.
                            firmleaseTerm = new List<string>();
                            firmleaseTerm.Add(edit_nonstandardTerm.Text);
                            Pannel1.Visibility = ViewStates.Visible;
                            Pannel2.Visibility = ViewStates.Gone;
                            FQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
                            edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.corner_selectbutton_layout);
                            IsVisibleFQNonStandardTerm = false;
                            // This swipe setting is provisional: the validity check below sets the
                            // final direction in either case.
                            FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                        }
                        else
                        {
                            edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.corner_circle_layout);
                            edit_nonstandardTerm.Focusable = true;
                            IsVisibleFQNonStandardTerm = true;
                            // isFQFirstScreenValid is cleared here, while a complete selection
                            // does not set it; validateFQInputs sets it when Next succeeds.
                            isFQFirstScreenValid = false;
                            FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                        }
                    }
                    // The joined strings made here are what the validity check below and
                    // validateFQInputs both test.
                    UserDefaultValues();
                    // All four choices, term, program, frequency and lease type, are needed before
                    // the user may page forward.
                    if (string.IsNullOrEmpty(firm_Finleaseterm) == false &&
                       string.IsNullOrEmpty(firm_programtype) == false &&
                       string.IsNullOrEmpty(firm_Finfreqency) == false &&
                       string.IsNullOrEmpty(firm_Finleasetype) == false)
                    {
                        IsValid = true;
                        FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                    }
                    else
                    {
                        IsValid = false;
                        FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                    }
                    // The commission cap depends on the chosen lease type string, so it is
                    // recalculated on every rebuild.
                    FQSetting.SetCommissionMaxValue(pricingConfig, firm_Finleasetype, seekBar, seekMaxValue);

                    // The commission text is stored on each rebuild, changed or not; Apply writes
                    // it to disk in the background.
                    var FQCommissionEdit = FQCommission.Edit();
                    FQCommissionEdit.PutString(SellaRen.GetFQCommission, tv_cmmissionprogress.Text);
                    FQCommissionEdit.Apply();

                    // The selections are merged into the loaded config and written to FQDataPref,
                    // the store GetUserPreferences reads after the first load.
                    FQSetting.GetFQUserPreferences(resultReturnLists, configSettingsResponce);
                    FQSetting.SetSharedPreferanceConfigData(configSettingsResponce, FQDataPref, SellaRen.GetFQDataPref);
                }
            }
            catch(Exception ex)
            {
                // Any failure leaves the page invalid and paging to the next page refused by
                // validateFQInputs.
                IsValid = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                isFQFirstScreenValid = false;
            }
        }

        /// <summary>
        /// Creates the fragment with no arguments; inputs such as CreditApplicationId travel
        /// through static fields instead.
        /// </summary>
        public static FirmquoteFragment NewInstance()
        {
            FirmquoteFragment f = new FirmquoteFragment();
            return f;
        }

        /// <summary>
        /// Looks up every view this screen uses in the inflated layout; a missing id leaves a null
        /// field that fails later when used.
        /// </summary>
        void FindIDs()
        {
            try
            {
                btn_12 = view.FindViewById<Button>(Resource.Id.btn_12);
                btn_24 = view.FindViewById<Button>(Resource.Id.btn_24);
                btn_36 = view.FindViewById<Button>(Resource.Id.btn_36);
                btn_48 = view.FindViewById<Button>(Resource.Id.btn_48);
                btn_60 = view.FindViewById<Button>(Resource.Id.btn_60);
                btn_monthly = view.FindViewById<Button>(Resource.Id.btn_monthly);
                btn_quarterly = view.FindViewById<Button>(Resource.Id.btn_quaterly);

                seekBar = view.FindViewById<SeekBar>(Resource.Id.seekBar);
                seekMaxValue = view.FindViewById<TextView>(Resource.Id.seekMaxValue);
                seekMinValue = view.FindViewById<TextView>(Resource.Id.seekMinValue);

                btn_fmw = view.FindViewById<Button>(Resource.Id.btn_fmw);
                btn_finance = view.FindViewById<Button>(Resource.Id.btn_finance);
                btn_subscription = view.FindViewById<Button>(Resource.Id.btn_subscription);

                btn_advance = view.FindViewById<Button>(Resource.Id.btn_advance);
                btn_arrears = view.FindViewById<Button>(Resource.Id.btn_arrears);
                btn_sixtyday_referral = view.FindViewById<Button>(Resource.Id.btn_sixtyday_referral);
                btn_nintydayreferal = view.FindViewById<Button>(Resource.Id.btn_nintydayreferal);

                // The commission percentage text uses the versiontxtview id, and the Next control
                // is a TextView rather than a Button.
                tv_cmmissionprogress = view.FindViewById<TextView>(Resource.Id.versiontxtview);
                Btnnext_firm = view.FindViewById<TextView>(Resource.Id.txtview_Next);

                edit_nonstandardTerm = view.FindViewById<EditText>(Resource.Id.edit_nonstandardTerm);
                btn_selectStdterm = view.FindViewById<Button>(Resource.Id.btn_selectStdterm);
                Pannel1 = view.FindViewById<LinearLayout>(Resource.Id.Pannel1);
                Pannel2 = view.FindViewById<LinearLayout>(Resource.Id.Pannel2);
                PanelSelectedTerm = view.FindViewById<LinearLayout>(Resource.Id.PanelSelectedTerm);

                cardview_seekbar = view.FindViewById<CardView>(Resource.Id.cardview_seekbar);
               
                tv_leasetype = view.FindViewById<TextView>(Resource.Id.tv_leasetype);
                tv_frequency = view.FindViewById<TextView>(Resource.Id.tv_frequency);
                tv_commission = view.FindViewById<TextView>(Resource.Id.tv_commission);
                tv_term = view.FindViewById<TextView>(Resource.Id.tv_term);
                tv_programtype = view.FindViewById<TextView>(Resource.Id.tv_programtype);
                Arraw = view.FindViewById<TextView>(Resource.Id.tv_arraw);
                // tv_select uses the versionTextView id, which is separate from versiontxtview
                // above.
                tv_select = view.FindViewById<TextView>(Resource.Id.versionTextView);
                tv_term_selectall = view.FindViewById<TextView>(Resource.Id.tv_term_selectall);

                ll_LeaseType = view.FindViewById<LinearLayout>(Resource.Id.ll_LeaseType);
                // The lease-term container is the same Pannel2 layout that holds the standard term
                // buttons.
                ll_LeaseTerm = view.FindViewById<LinearLayout>(Resource.Id.Pannel2);
                ll_Frequency = view.FindViewById<LinearLayout>(Resource.Id.ll_Frequency);
                ll_ProgramType = view.FindViewById<LinearLayout>(Resource.Id.ll_ProgramType);
                View1 = view.FindViewById<View>(Resource.Id.View1);
                View2 = view.FindViewById<View>(Resource.Id.View2);
                View3 = view.FindViewById<View>(Resource.Id.View3);
                View4 = view.FindViewById<View>(Resource.Id.View4);
                View5 = view.FindViewById<View>(Resource.Id.View5);
                View_LeaseType1 = view.FindViewById<View>(Resource.Id.View_LeaseType1);
                View_LeaseType2 = view.FindViewById<View>(Resource.Id.View_LeaseType2);
                View_Program1 = view.FindViewById<View>(Resource.Id.View_Program1);
                View_Program2 = view.FindViewById<View>(Resource.Id.View_Program2);
                View_Program3 = view.FindViewById<View>(Resource.Id.View_Program3);
                View_Program4 = view.FindViewById<View>(Resource.Id.View_Program4);
            }
            catch(Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Sets each label through UtilMethods.GetLocalizationString from a key resource and a
        /// second resource string, and builds the condition message parts used by
        /// getCreditCardStatus.
        /// </summary>
        void setLocalization()
        {
            try
            {
                tv_leasetype.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.LeaseTypekey_MyFrimQuote), Resources.GetString(Resource.String.lease_type));
                btn_fmw.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.minprmntkey_firmquote), Resources.GetString(Resource.String.key_financeMyway));
                btn_finance.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.purchasekey_MyFrimQuote), Resources.GetString(Resource.String.key_purchaseFinance));
                btn_subscription.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.subscriptionkey_MyFrimQuote), Resources.GetString(Resource.String.key_Subscription));

                tv_frequency.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Frequencykey_MyFrimQuote), Resources.GetString(Resource.String.Frequency));
                btn_monthly.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.monthlykey_MyFrimQuote), Resources.GetString(Resource.String.Key_FM_M_only));
                btn_quarterly.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quaterlykey_MyFrimQuote), Resources.GetString(Resource.String.Key_FM_Q_Only));

                tv_commission.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.commissionkey_MyFrimQuote), Resources.GetString(Resource.String.key_commission));

                tv_term.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Leaseterm), Resources.GetString(Resource.String.Leasetermkey_generateQuote));
                btn_advance.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Advancekey_generateQuote), Resources.GetString(Resource.String.Key_Advance));
                btn_arrears.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Arrearskey_generateQuote), Resources.GetString(Resource.String.Key_Arrears));
                btn_sixtyday_referral.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.sixtydayreferralkey_generateQuote), Resources.GetString(Resource.String.Key_60dayReferral));
                btn_nintydayreferal.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.nintydayreferalkey_generateQuote), Resources.GetString(Resource.String.Key_90dayReferral));

                tv_programtype.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_ProgramType), Resources.GetString(Resource.String.key_programtype));

                tv_select.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_other), Resources.GetString(Resource.String.key_SelectOneOf));
                // getCreditCardStatus later rebuilds this hint from the same two resources with
                // the credit limit in place of 59.
                edit_nonstandardTerm.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_900mths), Resources.GetString(Resource.String.key_Enter1to59Mnths));
                // This assignment replaces the tv_term text set above, so the FQSelectLeaseterm
                // text is the one shown.
                tv_term.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Leaseterm), Resources.GetString(Resource.String.FQSelectLeaseterm));
                tv_term_selectall.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Leaseterm_SelectAll), Resources.GetString(Resource.String.FQSelectAllText));
                Btnnext_firm.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_next), Resources.GetString(Resource.String.FMMsgbox_Btnnext));

                // These four strings must exist before getCreditCardStatus runs; OnCreateView
                // calls this method before OnViewCreated starts that call.
                RevisedApprovedAmount = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_RevisedApprovedAmount), Resources.GetString(Resource.String.str_RevisedApprovedAmount));
                LeaseTypeNotAllowed = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_LeaseTermNotAllowed), Resources.GetString(Resource.String.str_LeaseTermNotAllowed));
                SixtyAndNintyDaysDeferralNotAllowed = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_SixtyAndNintyDaysDeferralNotA), Resources.GetString(Resource.String.str_SixtyAndNintyDaysDeferralNotA));
                LeaseTypesNotpermitted = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_LeaseTypesNotpermitted), Resources.GetString(Resource.String.str_LeaseTypesNotpermitted));
            }
            catch(Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Applies the custom fonts in groups, with one ApplyFonts call per group of views.
        /// </summary>
        public void SetButtonFonts()
        {
            try
            {
                string font_Nunitosans_Bold = Resources.GetString(Resource.String.font_Nunitosans_Bold),
                 font_RobotoCondensed_BoldItalic = Resources.GetString(Resource.String.font_RobotoCondensed_BoldItalic), font_BentonSans_medium = Resources.GetString(Resource.String.font_BentonSans_medium),
                 font_BentonSans_regular = Resources.GetString(Resource.String.font_BentonSans_regular);

                Button[] _Button_font_BentonSans_medium = { btn_selectStdterm };

                CustomFontMethods.ApplyFonts_Button(font_RobotoCondensed_BoldItalic, _Button_font_BentonSans_medium);

                EditText[] _EditText_font_BentonSans_medium = { edit_nonstandardTerm };
                CustomFontMethods.ApplyFonts_EditText(font_RobotoCondensed_BoldItalic, _EditText_font_BentonSans_medium);

                TextView[] _TextView_font_Nunitosans_Bold = { tv_leasetype, tv_term, tv_frequency,
                                                              tv_programtype, tv_commission,tv_cmmissionprogress};

                CustomFontMethods.ApplyFonts_TextView(font_Nunitosans_Bold, _TextView_font_Nunitosans_Bold);
                TextView[] _TextView_font_BentonSans_bold = { tv_select,Btnnext_firm };

                CustomFontMethods.ApplyFonts_TextView(font_BentonSans_medium, _TextView_font_BentonSans_bold);

                TextView[] _TextView_font_BentonSans_regular = { seekMaxValue };

                CustomFontMethods.ApplyFonts_TextView(font_BentonSans_regular, _TextView_font_BentonSans_regular);
              
            }
            catch(Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Reads option labels and codes from resources and builds the button and string pairs that
        /// SaveData, the restore helpers and setLeaseTerms work from.
        /// </summary>
        public void GetButtonStringArray()
        {
            try
            {
                Subscription = Resources.GetString(Resource.String.key_Subscription); FIN = Resources.GetString(Resource.String.Key_FIN); FMV = Resources.GetString(Resource.String.key_financeMyway);
                MON = Resources.GetString(Resource.String.Key_MON); QUA = Resources.GetString(Resource.String.Key_QUA);
                Advance = Resources.GetString(Resource.String.Key_Advance); Arrears = Resources.GetString(Resource.String.Key_Arrears);
                SixtyDayReferral = Resources.GetString(Resource.String.Key_60dayReferral); NintyDayReferral = Resources.GetString(Resource.String.Key_90dayReferral);
                btn12 = Resources.GetString(Resource.String.Key_12); btn24 = Resources.GetString(Resource.String.Key_24);
                btn36 = Resources.GetString(Resource.String.Key_36); btn48 = Resources.GetString(Resource.String.Key_48); btn60 = Resources.GetString(Resource.String.Key_60);
                Finance = Resources.GetString(Resource.String.key_purchaseFinance); Monthly = Resources.GetString(Resource.String.Key_FM_M_only); Quarterly = Resources.GetString(Resource.String.Key_FM_Q_Only);
                btnselectStdterm = Resources.GetString(Resource.String.Key_IS_title);

                // Lease type order is Finance My Way, Finance, Subscription in both arrays.
                btnLeaseTypeArray = new Button[] { btn_fmw, btn_finance, btn_subscription };
                strLeaseTypeArray = new string[] { FMV, Finance, Subscription };

                // The button and string arrays are matched by position, so the two must keep the
                // same order and length.
                btnLeaseTermArray = new Button[] { btn_12, btn_24, btn_36, btn_48, btn_60, btn_selectStdterm };
                strLeaseTermArray = new string[] { btn12, btn24, btn36, btn48, btn60, btnselectStdterm };

                btnFrequenciesArray = new Button[] { btn_monthly, btn_quarterly };
                strFrequenciesArray = new string[] { Monthly, Quarterly };

                btnProgramArray = new Button[] { btn_advance, btn_arrears, btn_sixtyday_referral, btn_nintydayreferal };
                strProgramArray = new string[] { Advance, Arrears, SixtyDayReferral, NintyDayReferral };

                // Keys are month counts compared numerically against the credit limit;
                // btn_selectStdterm has no length and is left out.
                LeaseTermList = new Dictionary<int, Button>() { { 12, btn_12 }, { 24, btn_24 }, { 36, btn_36 }, { 48, btn_48 }, { 60, btn_60 }, };
                Commission_Yes = Resources.GetString(Resource.String.Key_FM_Yes);

                // Five separators for the five standard terms, two between three lease types and
                // four for the four programs.
                viewArray_LeaseTerm = new View[] { View1, View2, View3, View4, View5 };
                viewArray_LeaseType = new View[] { View_LeaseType1, View_LeaseType2 };
                viewArray_ProgramType = new View[] { View_Program1, View_Program2, View_Program3, View_Program4 };

                // Starts with all four programs, before GetUserPreferences replaces the list.
                programlist = new List<string>() { Advance, Arrears, SixtyDayReferral, NintyDayReferral };

            }
            catch(Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Switches back to the standard term buttons and clears any typed non-standard term before
        /// the selection is rebuilt.
        /// </summary>
        public void SelectStandardTerm()
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Redirect_UserSelectsStdTerm));
                Pannel1.Visibility = ViewStates.Gone;
                Pannel2.Visibility = ViewStates.Visible;
                FQSetting.FrequencyVisiblity(false, btn_quarterly, btn_monthly);
                // Clearing the text raises AfterTextChanged, which stores the empty term in
                // FQNonStandardTerm.
                edit_nonstandardTerm.Text = "";
                edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.corner_selectbutton_layout);
                // With the field empty, the rebuild keeps the standard term buttons' selection as
                // the lease term.
                GetFinalSelectedData();
                // Set after the rebuild, which leaves this flag untouched when the field is empty.
                IsVisibleFQNonStandardTerm = false;
                tv_term_selectall.Visibility = ViewStates.Visible;
            }
            catch(Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Does what the select-term button handler does, without the event log and the term button
        /// recolouring.
        /// </summary>
        public void SelectNonStandardTerm()
        {
            try
            {
                Pannel1.Visibility = ViewStates.Visible;
                Pannel2.Visibility = ViewStates.Gone;
                FQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
                IsVisibleFQNonStandardTerm = true;
                FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                tv_term_selectall.Visibility = ViewStates.Gone;
            }
            catch(Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// The pager sets this when the page is shown or hidden; only becoming visible runs the
        /// logic below.
        /// </summary>
        public override bool UserVisibleHint
        {
            get { return base.UserVisibleHint; }
            set
            {
                base.UserVisibleHint = value;
                // Each time this page becomes visible paging is reopened; without a fresh
                // calculation only one direction is allowed, and a typed non-standard term keeps
                // its panel showing.
                if (value == true)
                {
                    try
                    {
                        isFQEdit = false;
                        isFQEditOpen = false;
                        // This all-directions setting is replaced at once by the IsFQCalculate
                        // check below.
                        FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                        if (IsFQCalculate == true)
                        {
                            FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                        }
                        else
                        {
                            // Only SwipeDirection.right is allowed while IsFQCalculate is false,
                            // which each selection change on this page sets.
                            FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.right);
                        }
                        // The static field stays null until some instance has found its views.
                        if(edit_nonstandardTerm != null)
                        {
                            if (edit_nonstandardTerm.Text != "")
                            {
                                Pannel1.Visibility = ViewStates.Visible;
                                Pannel2.Visibility = ViewStates.Gone;
                                FQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
                                tv_term_selectall.Visibility = ViewStates.Gone;
                            }
                            else
                            {
                                tv_term_selectall.Visibility = ViewStates.Visible;
                            }
                        }
                        else
                        {
                            tv_term_selectall.Visibility = ViewStates.Visible;
                        }
                       
                    }
                    catch(Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the config saved on the device into the request header, country code, partner id,
        /// minimum deal size and source entry person; a missing section keeps the earlier value.
        /// </summary>
        public void getConfigResponse()
        {
            try
            {
                ConfigSettingsResponse _configSettingsResponseType = UtilMethods.GetConfigSettingsFromDevice();

                if (_configSettingsResponseType != null)
                {
                    if (_configSettingsResponseType.TransactionDetail != null)
                    {
                        // The TransactionDetail is taken first because the partner id below is
                        // written into it.
                        transactionDetail = _configSettingsResponseType.TransactionDetail;
                    }

                    if (_configSettingsResponseType.ConfigurationDataset != null)
                    {
                        if (_configSettingsResponseType.ConfigurationDataset.UserProfile != null)
                        {
                            UserProfile userprofile = _configSettingsResponseType.ConfigurationDataset.UserProfile;
                            if (userprofile != null)
                            {
                                countrycode = string.IsNullOrEmpty(userprofile.UserCountryCode) ? "" : userprofile.UserCountryCode;
                                // The partner supplier id is computed from the user profile and
                                // stored in the request header used by the credit call.
                                transactionDetail.PartnerSupplierId = UtilMethods.GetFamPartnerId_forFAM(Activity, userprofile, null);
                            }
                        }

                        if (_configSettingsResponseType.ConfigurationDataset.Pricing != null)
                        {
                            string _minLocalDealSize = string.IsNullOrEmpty(_configSettingsResponseType.ConfigurationDataset.Pricing.MinLocalDealSize) ? "" : _configSettingsResponseType.ConfigurationDataset.Pricing.MinLocalDealSize;
                            // An empty minimum deal size keeps the value already held.
                            CommonClass.MinLocalDealSize = string.IsNullOrEmpty(_minLocalDealSize) ? CommonClass.MinLocalDealSize : UtilMethods.Convert_ToDecimal_CultureValue(_minLocalDealSize);
                        }
                    }
                    sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
           
        }

        /// <summary>
        /// The credit status call runs only with a network connection, since its conditions decide
        /// which options are enabled.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstance)
        {
            if (UtilMethods.IsNetworkAvailable(Activity))
            {
                getCreditCardStatus();
            }
            else
            {
                commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_NetworkError), Resources.GetString(Resource.String.key_Network_error_generic_text)));
            }
        }

        /// <summary>
        /// Loads the credit application's conditions, disables options they forbid and builds the
        /// reasons shown on the pager; any failure ends in an error dialog that leads to the
        /// dashboard.
        /// </summary>
        public async void getCreditCardStatus()
        {
            // A non-empty _sErrorMessages at the end opens the error dialog, so each failure path
            // sets it and a fully successful response leaves it empty.
            string _sErrorMessages = "";
            string defaultCommission = string.Empty;
            // MaxTerm and ConditionalMessage are reset so that a repeat call starts a fresh list
            // instead of appending to the old one.
            MaxTerm = 0; 
            HPProgressBar hpProgressBar = new HPProgressBar(Activity);
            ConditionalMessage = "";
            try
            {
                UtilMethods.ResetTimer(Activity);
                // Colours are loaded again because the greying below uses them.
                setColors();
               
                hpProgressBar.ShowProgress(Activity, "");
                // Config is reread so the request carries the latest header and partner id.
                getConfigResponse();
                GetCreditRequestStatusRequestType mRequest = new GetCreditRequestStatusRequestType();
                mRequest.TransactionDetail = transactionDetail;
                mRequest.SourceEntryPerson = sourceEntryPerson;
                mRequest.GetCreditRequestStatusRequestDetail.CreditApplicationId = CreditApplicationId;

                // The service call runs off the UI thread and is awaited, so the button and text
                // updates below run back on the caller's context.
                Task<GetCreditRequestStatusResponseType> creditCardStatusTask = Task.Factory.StartNew<GetCreditRequestStatusResponseType>((obj) =>
                {
                    // The request travels into the task as its state object.
                    GetCreditRequestStatusRequestType _request = (GetCreditRequestStatusRequestType)obj;
                    // The request payload is logged under the credit request status key before the
                    // call.
                    AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.key_creditrequeststatus), _request, Activity);
                    AddDocumentService addDocumentService = new AddDocumentService();
                    // Cookies stored for the credit request status URI are sent with the call.
                    Uri _uri = new Uri(SellaRen.creditrequeststatusUri);
                    CookieContainer _cookieContainer = UtilMethods.GetCookiesFromDevice(_uri);
                    // Result blocks only the worker thread while the service call completes.
                    return addDocumentService.GetCreditRequestStatus(_request, _cookieContainer).Result;
                }, mRequest);

                // WhenAll over one task simply waits for it, so Result on the next line is already
                // available.
                await Task.WhenAll(creditCardStatusTask);
                GetCreditRequestStatusResponseType _creditCardstatusResponse = creditCardStatusTask.Result;

                // The progress bar is closed before any response handling, and again in the catch
                // for failures.
                hpProgressBar.DismissProgres();
                if (_creditCardstatusResponse != null)
                {
                    // A failed TransactionResult goes to the validation-text branch, which may
                    // produce no text and so no dialog.
                    if (_creditCardstatusResponse.TransactionResult.ResultSuccess == true)
                    {
                        if (_creditCardstatusResponse.GetCreditRequestStatusResponseDetail != null)
                        {
                            // Default Commission
                            if ((string.IsNullOrEmpty(UserContactAccessLevelCd)== false) && (Application.Context.Resources.GetString(Resource.String.KeySalesRep).CaseInsensitiveContains(UserContactAccessLevelCd, StringComparison.OrdinalIgnoreCase) == true))
                            {
                              
                                GetCreditRequestStatusResponseDetailType CreditRequestStatusResponseDetail = _creditCardstatusResponse.GetCreditRequestStatusResponseDetail;
                                // A DefaultCommission of 0 or less is passed on as null rather
                                // than as "0".
                                defaultCommission = (CreditRequestStatusResponseDetail.DefaultCommission > 0) ? Convert.ToString(CreditRequestStatusResponseDetail.DefaultCommission) : null;
                                FQSetting.defaultCommission(configSettingPrefs, seekBar, seekMaxValue, seekMinValue, UserContactAccessLevelCd, CreditRequestStatusResponseDetail.OverrideCountrySettings, defaultCommission);
                                // When the service says to override country settings and config
                                // data is being shown, the commission is reset to 0 and OnResume
                                // pushes the seek bar position again.
                                if (string.IsNullOrEmpty(CreditRequestStatusResponseDetail.OverrideCountrySettings) == false && (Commission_Yes.CaseInsensitiveContains(CreditRequestStatusResponseDetail.OverrideCountrySettings, StringComparison.OrdinalIgnoreCase)) && (CommonClass.ShowConfigDataOnGenerateFirmQuote == true))
                                {
                                    // "0" is passed on to FQSetting.GetCommissionValue as the
                                    // reset commission value.
                                    SetCommissionValue(Commission, "0");
                                    OnResume();
                                }
                            }

                            // A null ConditionDetails leads to the service error message in the
                            // matching else branch.
                            conditionDetails = _creditCardstatusResponse.GetCreditRequestStatusResponseDetail.ConditionDetails;
                            if (conditionDetails != null)
                            {
                                MaxTerm = 0;
                                // TermUpperLimit counts only when it carries an "M" suffix; for
                                // example "48M" becomes 48, while a value without "M" leaves
                                // MaxTerm at 0 and no term limit is applied.
                                if (string.IsNullOrEmpty(conditionDetails.TermUpperLimit) == false && conditionDetails.TermUpperLimit.Trim().ToUpper().Contains("M"))
                                {
                                    // The value is upper-cased before "M" is removed, so "48m"
                                    // and "48M" both become 48.
                                    conditionDetails.TermUpperLimit = conditionDetails.TermUpperLimit.Trim().ToUpper().Replace("M", "");
                                    // A value that is not a number once M is removed, such as
                                    // "4X", throws into the outer catch, whose message is then
                                    // shown.
                                    MaxTerm = Convert.ToInt32(conditionDetails.TermUpperLimit);
                                }
                                if (MaxTerm != 0)
                                {
                                    // The hint is built from the same two resources
                                    // setLocalization used for it.
                                    string _leaseterm = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_900mths), Resources.GetString(Resource.String.key_Enter1to59Mnths));
                                    // The localized hint's "59" is swapped for the limit, so a
                                    // limit of 48 reads as 1 to 48 months.
                                    edit_nonstandardTerm.Hint = _leaseterm.Replace("59", MaxTerm.ToString());
                                    // AllowMaxTerm is the cap the non-standard term field checks
                                    // against, so it must be set before the user types.
                                    CommonClass.AllowMaxTerm = MaxTerm;
                                    setLeaseTerms(MaxTerm);
                                    // The added line reads the LeaseTypeNotAllowed text followed
                                    // by the cap, for example that text then 48.
                                    ConditionalMessage = ConditionalMessage + LeaseTypeNotAllowed + " " + MaxTerm.ToString() + "\n";
                                }
                                // Arrears is disabled outright only when both frequencies forbid
                                // it; when just one does, checkFrequencyValidation disables it for
                                // the currently selected frequency, and the frequency and program
                                // handlers recheck on every click.
                                if ((conditionDetails.ArrearsMonthlyNotPermitted == true) && (conditionDetails.ArrearsQuarterlyNotPermitted == true))
                                {
                                    // Greyed buttons also get the bold font, as the deferral and
                                    // lease type buttons do when greyed below.
                                    btn_arrears.Enabled = false;
                                    btn_arrears.SetBackgroundColor(grey);
                                    btn_arrears.SetTextColor(darkGray);
                                    CustomFontMethods.ApplyFonts_SingleButton(Resources.GetString(Resource.String.font_BentonSans_bold), btn_arrears);
                                    var _ArrearsMonthlyNotPermitted =  UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_ArrearsMonthlyQuarterlyNotAllowed), Resources.GetString(Resource.String.str_ArrearsMonthlyQuarterlyNotAllowed));
                                    ConditionalMessage = ConditionalMessage + _ArrearsMonthlyNotPermitted + "\n";
                                }
                                else if (((conditionDetails.ArrearsMonthlyNotPermitted == true) && (conditionDetails.ArrearsQuarterlyNotPermitted == false)))
                                {
                                    checkFrequencyValidation();
                                    var _ArrearsMonthlyNotPermitted = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_ArrearsMonthlyNotAllowed), Resources.GetString(Resource.String.str_ArrearsMonthlyNotAllowed));
                                    ConditionalMessage = ConditionalMessage + _ArrearsMonthlyNotPermitted + "\n";
                                }
                                else if (((conditionDetails.ArrearsMonthlyNotPermitted == false) && (conditionDetails.ArrearsQuarterlyNotPermitted == true)))
                                {
                                    checkFrequencyValidation();
                                    var _ArrearsQuarterlyNotPermitted = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_ArrearsQuarterlyNotAllowed), Resources.GetString(Resource.String.str_ArrearsQuarterlyNotAllowed));
                                    ConditionalMessage = ConditionalMessage + _ArrearsQuarterlyNotPermitted + "\n";
                                }

                                // One flag disables both the 60-day and 90-day deferral buttons.
                                if (conditionDetails.Dys6090DfelInd == true)
                                {
                                    btn_sixtyday_referral.Enabled = false;
                                    btn_sixtyday_referral.SetBackgroundColor(grey);
                                    btn_sixtyday_referral.SetTextColor(darkGray);
                                    btn_nintydayreferal.Enabled = false;
                                    btn_nintydayreferal.SetBackgroundColor(grey);
                                    btn_nintydayreferal.SetTextColor(darkGray);
                                    CustomFontMethods.ApplyFonts_SingleButton(Resources.GetString(Resource.String.font_BentonSans_bold), btn_sixtyday_referral);
                                    CustomFontMethods.ApplyFonts_SingleButton(Resources.GetString(Resource.String.font_BentonSans_bold), btn_nintydayreferal);
                                    // This line joins a fixed resource string with the localized
                                    // SixtyAndNintyDaysDeferralNotAllowed text.
                                    ConditionalMessage = ConditionalMessage + Resources.GetString(Resource.String.str_SixtyNintdDayDeferralNotAllowed) + " " + SixtyAndNintyDaysDeferralNotAllowed + "\n";
                                }
                                // A value equal to the Blank_SpaceString resource counts as no
                                // restriction.
                                if ((string.IsNullOrEmpty(conditionDetails.LeaseStructureNotPermitted) == false) && (conditionDetails.LeaseStructureNotPermitted != Resources.GetString(Resource.String.Blank_SpaceString)))
                                {
                                    ConditionalMessage = ConditionalMessage + LeaseTypesNotpermitted + " " + conditionDetails.LeaseStructureNotPermitted + "\n";
                                    // The not-permitted list is comma separated; each entry is
                                    // trimmed and upper-cased before being compared to the
                                    // resource codes, so resource values must be upper case to
                                    // match.
                                    string[] _leaseTypeNotPermitted = conditionDetails.LeaseStructureNotPermitted.Split(',');
                                    foreach (string _leasetype in _leaseTypeNotPermitted)
                                    {
                                        // Codes map to buttons: Customer_Fmv to Finance My Way,
                                        // Customer_Fin to Finance, Customer_Mon to Subscription;
                                        // other codes disable nothing but still appear in the
                                        // message.
                                        if (_leasetype.Trim().ToUpper() == Resources.GetString(Resource.String.Customer_Fmv))
                                        {
                                            btn_fmw.Enabled = false;
                                            btn_fmw.SetBackgroundColor(grey);
                                            btn_fmw.SetTextColor(darkGray);
                                            CustomFontMethods.ApplyFonts_SingleButton(Resources.GetString(Resource.String.font_BentonSans_bold), btn_fmw);
                                        }
                                        else if (_leasetype.Trim().ToUpper() == Resources.GetString(Resource.String.Customer_Fin))
                                        {
                                            btn_finance.Enabled = false;
                                            btn_finance.SetBackgroundColor(grey);
                                            btn_finance.SetTextColor(darkGray);
                                            CustomFontMethods.ApplyFonts_SingleButton(Resources.GetString(Resource.String.font_BentonSans_bold), btn_finance);
                                        }
                                        else if (_leasetype.Trim().ToUpper() == Resources.GetString(Resource.String.Customer_Mon))
                                        {
                                            btn_subscription.Enabled = false;
                                            btn_subscription.SetBackgroundColor(grey);
                                            btn_subscription.SetTextColor(darkGray);
                                            CustomFontMethods.ApplyFonts_SingleButton(Resources.GetString(Resource.String.font_BentonSans_bold), btn_subscription);
                                        }
                                    }
                                }

                                try
                                {
                                    // The revised approved amount is listed only for a decision
                                    // code containing the reject key and an amount above zero; its
                                    // own try keeps a bad amount from dropping the other condition
                                    // messages.
                                    if (string.IsNullOrEmpty(_creditCardstatusResponse.GetCreditRequestStatusResponseDetail.CreditDecisionCode) == false && _creditCardstatusResponse.GetCreditRequestStatusResponseDetail.CreditDecisionCode.CaseInsensitiveContains(Resources.GetString(Resource.String.key_Reject), StringComparison.OrdinalIgnoreCase))
                                    {
                                        // The amount is converted before the check, so an
                                        // unconvertible value jumps to the inner catch and adds no
                                        // line.
                                        decimal _approvedAmount = Convert.ToDecimal(_creditCardstatusResponse.GetCreditRequestStatusResponseDetail.RevisedApprovedAmount);
                                        string _requestAmountCurrency = _creditCardstatusResponse.GetCreditRequestStatusResponseDetail.RequestAmountCurrency;
                                        if (_approvedAmount > 0)
                                        {
                                            _requestAmountCurrency = (string.IsNullOrEmpty(_requestAmountCurrency) == false) ? _requestAmountCurrency : "";                                        
                                            // The line holds the raw amount, a space, the
                                            // formatted amount and then the currency code with no
                                            // space before it.
                                            ConditionalMessage = ConditionalMessage + _approvedAmount + " " + UtilMethods.GetFormattedCurrency(_approvedAmount.ToString()) + _requestAmountCurrency + "\n" ;
                                        }
                                    }
                                }
                                catch(Exception e)
                                {
                                    AppLoggerDroid.TrackErrorWithException(Activity, e);
                                }

                                // Any condition found adds a leading rejection headline and the
                                // pager shows the whole list; with none, the message panel is
                                // hidden.
                                if (!string.IsNullOrEmpty(ConditionalMessage))
                                {
                                    string _dealRejected = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_DealRejectedbecause), Resources.GetString(Resource.String.stringmsg_DealRejected));
                                    ConditionalMessage = _dealRejected + "\n" + ConditionalMessage;
                                    // tv_Conditional_Message and isConditionalMsgShow are static
                                    // members of the pager fragment.
                                    FirmquotepagerFragment.tv_Conditional_Message.Text = ConditionalMessage;
                                    FirmquotepagerFragment.isConditionalMsgShow = true;
                                }
                                else
                                {
                                    FirmquotepagerFragment.isConditionalMsgShow = false;
                                }
                            }
                            else
                            {
                                _sErrorMessages = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.serviceerror), Resources.GetString(Resource.String.ErrorMsg_SericeError));
                            }
                        }
                        else
                        {
                            _sErrorMessages = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.serviceerror), Resources.GetString(Resource.String.ErrorMsg_SericeError));
                        }
                    }
                    else
                    {
                        string validationTextErrorMessages = GetValidationText_ErrorMessages(Activity, _creditCardstatusResponse.TransactionResult);
                        if (string.IsNullOrEmpty(validationTextErrorMessages) == false)
                        {
                            _sErrorMessages = validationTextErrorMessages;
                        }
                    }
                }
                else
                {
                    _sErrorMessages = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.serviceerror), Resources.GetString(Resource.String.ErrorMsg_SericeError));
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                // An exception's own message becomes the dialog text.
                _sErrorMessages = ex.Message;
                // The progress bar is dismissed here too because the exception may occur before
                // the earlier dismissal runs.
                hpProgressBar.DismissProgres();
            }
            if (!string.IsNullOrEmpty(_sErrorMessages))
            {
                commonErrorMessages.ShowErrorAlertDialog_GotoDashBoard(Activity, _sErrorMessages, false);
            }
        }

        /// <summary>
        /// Disables Arrears when the selected frequency is one the credit conditions forbid for
        /// arrears; otherwise re-enables it.
        /// </summary>
        public void checkFrequencyValidation()
        {
            // Arrears is blocked when Monthly is selected and arrears-monthly is forbidden, or
            // Quarterly is selected and arrears-quarterly is forbidden; with neither flag set the
            // re-enable branch runs.
            if ((conditionDetails.ArrearsMonthlyNotPermitted == true && FQSetting.checkButtonSelected(btn_monthly) == true) || (conditionDetails.ArrearsQuarterlyNotPermitted == true && FQSetting.checkButtonSelected(btn_quarterly) == true))
            {
                btn_arrears.Enabled = false;
                btn_arrears.SetBackgroundColor(grey);
                btn_arrears.SetTextColor(darkGray);
                CustomFontMethods.ApplyFonts_SingleButton(Resources.GetString(Resource.String.font_BentonSans_bold), btn_arrears);
            }
            else
            {
                // The background is read as a ColorDrawable because the buttons are coloured with
                // SetBackgroundColor; a green background means Arrears is the current selection
                // and is left as it is.
                Drawable e = btn_arrears.Background;
                var f = e as ColorDrawable;
                // Colours are compared as ARGB integers against the green resolved in setColors.
                if (f.Color.ToArgb() != green.ToArgb())
                {              
                    btn_arrears.Enabled = true;
                    // Re-enabled Arrears returns to a black background with white text and the
                    // medium font, undoing the disabled look.
                    btn_arrears.SetBackgroundColor(black);
                    btn_arrears.SetTextColor(white);
                    CustomFontMethods.ApplyFonts_SingleButton(Resources.GetString(Resource.String.font_BentonSans_medium), btn_arrears);
                }
            }
        }

        /// <summary>
        /// Resolves the five colours through ContextCompat, which needs the fragment attached to
        /// its activity.
        /// </summary>
        public void setColors()
        {
            getColorGrey = ContextCompat.GetColor(Activity, Resource.Color.colorHPLightGray);
            grey = new Android.Graphics.Color(getColorGrey);
            getColorGreen = ContextCompat.GetColor(Activity, Resource.Color.colorHPGreen);
            green = new Android.Graphics.Color(getColorGreen);
            getColorDarkGray = ContextCompat.GetColor(Activity, Resource.Color.colorHPKeylineGray);
            darkGray = new Android.Graphics.Color(getColorDarkGray);
            getColorWhite = ContextCompat.GetColor(Activity, Resource.Color.colorHPWhite);
            white = new Android.Graphics.Color(getColorWhite);
            getColorBlack = ContextCompat.GetColor(Activity, Resource.Color.colorBlackOpacity);
            black = new Android.Graphics.Color(getColorBlack);
        }

        /// <summary>
        /// Greys out every standard term button above the credit limit, for example a limit of 36
        /// disables 48 and 60; buttons are only ever disabled here, never re-enabled.
        /// </summary>
        public void setLeaseTerms(int MaxTerm)
        {
            // Buttons at or below the limit are left as they are, so a limit of 60 changes
            // nothing.
            foreach (KeyValuePair<int, Button> set in LeaseTermList)
            {
                if (set.Key > MaxTerm)
                {
                    set.Value.Enabled = false;
                    set.Value.SetBackgroundColor(grey);
                    set.Value.SetTextColor(darkGray);
                }
            }
        }

        /// <summary>
        /// The seek bar is set from the shared value on every resume, which is why
        /// getCreditCardStatus calls OnResume after resetting commission.
        /// </summary>
        public override void OnResume()
        {
            // Set before base.OnResume; the change does not come from the user, so the seek bar
            // handler in OnCreateView ignores it.
            seekBar.Progress = CommonClass.FQSeekbarValueToSet;
            base.OnResume();
        }

        /// <summary>
        /// Shows the commission card only when the saved preference says commission is selected,
        /// defaulting to shown when no value is stored.
        /// </summary>
        public void SetCommissionValue(bool Commission, string FAM_ResetCommission = null)
        {
            try
            {
                // The check is against the key name SellaRen.GetFQCommisionSelected, not against
                // the stored value.
                if (SellaRen.GetFQCommisionSelected != null)
                {
                    if (FQCommission.GetBoolean(SellaRen.GetFQCommisionSelected, true))
                    {
                        cardview_seekbar.Visibility = ViewStates.Visible;
                        // GetCommissionValue receives both commission stores, the percentage text,
                        // the seek bar and any reset value such as "0".
                        Commission = FQSetting.GetCommissionValue(Commission, SellaRen.GetFQConfigCommission, FQConfigCommission, SellaRen.GetFQCommission, FQCommission,
                                                                   tv_cmmissionprogress, seekBar, FAM_ResetCommission);
                    }
                    else
                    {
                        cardview_seekbar.Visibility = ViewStates.Gone;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        public void GetProgram(string GetFQProgram)
        {
            // Reads the program saved under the given key; a null result means nothing is saved
            // and nothing is added.
            string _saveProgram = FQProgram.GetString(GetFQProgram, null);
            if (_saveProgram != null)
            {
                // The program is appended, not replaced; GetUserPreferences reaches this at most
                // once per instance through its Program flag.
                resultReturnLists.FQPrograms.Add(_saveProgram);
            }
        }
    }
}
