/*
 * Runs the first page of the detail-quote pager, where the user picks lease types, lease terms
 * (standard buttons or a typed non-standard term), payment frequencies and a commission on a seek
 * bar. On creation it loads configuration from shared preferences (the base config on the first
 * open when the flag allows, otherwise the saved quick-quote data) and lets
 * ConfigSettingCommonCode apply it to the buttons. Every tap, slider drag and accepted term feeds
 * GetFinalSelectedData. That method rebuilds the static selection lists in
 * CommonClass_DetailQuote, decides validity, locks or unlocks swiping on
 * DetailQuotePagerFragment.pager and saves the selection back to preferences. The Next button
 * validates and moves the pager to the second page or shows an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using Newtonsoft.Json;
using ALRITRO.Droid.Utility;
using FastPass.Utilities;
using FastPass.Droid.view.activities;
using FastPass.Models;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Support.V4.Content;

namespace FastPass.Droid.view.fragments
{
    public class DetailQuoteFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Helper that receives this fragment's buttons, arrays and preference stores. Loading,
        /// colouring, saving and commission rules are delegated to it.
        /// </summary>
        ConfigSettingCommonCode DQSetting = new ConfigSettingCommonCode();
        private View view;
        private Button btn_12, btn_24, btn_36, btn_48, btn_60, btn_monthly, btn_quarterly, btn_finance, btn_subscription, btn_fmw, btn_selectStdterm;
        private SeekBar seekBar;
        private TextView seekMaxValue, seekMinValue, tv_cmmissionprogress, Btnnext_firm, tv_leasetype, tv_frequency, tv_commission, tv_term, tv_select, tv_term_selectall;
        /// <summary>
        /// Static, so it holds the text box from the most recently created view of this fragment.
        /// FindIDs assigns it.
        /// </summary>
        public static EditText edit_nonstandardTerm;
        private LinearLayout Pannel1, Pannel2, PanelSelectedTerm;
        private string Subscription, FIN, FMV, MON, QUA, Finance, Monthly, Quarterly, btn12, btn24, btn36, btn48, btn60, btnselectStdterm;
        /// <summary>
        /// These are parallel to the string arrays below: the button at index i belongs to the
        /// string at index i. They are always passed in pairs to DQSetting.
        /// </summary>
        private Button[] btnLeaseTypeArray, btnLeaseTermArray, btnFrequenciesArray;
        private string[] strLeaseTypeArray, strLeaseTermArray, strFrequenciesArray, termSplit;
        /// <summary>
        /// Copied from Pricing.AllowNonStandardTerms and compared against the "allow" resource
        /// string in GetUserPreferences.
        /// </summary>
        string IsAllowNonStandardTerms;
        private String termsText;
        private CardView cardview_seekbar;
        /// <summary>
        /// ConfigStatus starts true in OnCreate and is cleared after the first base-config load, so
        /// later loads read the quick-quote data. Commission is cleared on the quick-quote path,
        /// then passed to GetCommissionValue, which returns its new value.
        /// </summary>
        bool ConfigStatus, Commission;
        /// <summary>
        /// Loaded in GetUserPreferences. GetFinalSelectedData folds the current selection into it
        /// and writes it back to QQDataPref.
        /// </summary>
        private ConfigSettingsResponse configSettingsResponce = new ConfigSettingsResponse();
        private ResultReturnLists resultReturnLists = new ResultReturnLists();
        /// <summary>
        /// Taken from ConfigurationDataset.Pricing and used by SetCommissionMaxValue. It can become
        /// null when Pricing is null.
        /// </summary>
        private PricingConfig pricingConfig = new PricingConfig();
        string editNonStandardTerm = string.Empty;
        /// <summary>
        /// Four private preference stores opened in OnCreate: base config, stored commission, saved
        /// quick-quote data, and config commission.
        /// </summary>
        private ISharedPreferences configSettingPrefs, QQCommission, QQDataPref, QQConfigCommission;
        TextView Arraw;
        List<Models.ProductListDetail> firmquote = new List<ProductListDetail>();
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        private string AppLeaseTerm = string.Empty;
        /// <summary>
        /// The five standard terms in months. The user's term list is compared against them to
        /// detect a non-standard term.
        /// </summary>
        private string CheckTerm = "12,24,36,48,60";
        CommonErrorMessages commonErrorMessages;
        public static int CreditApplicationId;
        public static string PartenerSuppliedId;

        public static string TAG = "DetailQuote";

        /// <summary>
        /// Maps each standard term in months to its button. It is built in GetButtonStringArray.
        /// </summary>
        Dictionary<int, Button> LeaseTermList;

        /// <summary>
        /// These are filled only by setColors.
        /// </summary>
        Color grey, green, darkGray, white, black;
        int getColorGrey, getColorGreen, getColorDarkGray, getColorWhite, getColorBlack;

        public int MaxTerm;
        public ConditionDetailsType conditionDetails;
        public string ConditionalMessage;
        /// <summary>
        /// Set by GetFinalSelectedData when lease term, type and frequency are all non-empty.
        /// validateDQInputs reads it.
        /// </summary>
        public bool IsValid;
        public static int seekbarValueToSet;

        MainActivity mainActivity;

        private LinearLayout ll_LeaseType, ll_LeaseTerm, ll_Frequency;
        private View View1, View2, View3, View4, View5, View_LeaseType1, View_LeaseType2;
        /// <summary>
        /// These are passed to DQSetting together with the lease term and lease type buttons.
        /// </summary>
        private View[] viewArray_LeaseTerm, viewArray_LeaseType;

        /// <summary>
        /// Opens the four preference stores and resets the shared flags before any view exists.
        /// OnCreateView and GetUserPreferences depend on these stores.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            configSettingPrefs = Android.App.Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
            QQCommission = Android.App.Application.Context.GetSharedPreferences(SellaRen.QQCommission, FileCreationMode.Private);
            QQDataPref = Android.App.Application.Context.GetSharedPreferences(SellaRen.QQDataPref, FileCreationMode.Private);
            QQConfigCommission = Android.App.Application.Context.GetSharedPreferences(SellaRen.QQConfigCommission, FileCreationMode.Private);
            // Both start true so that the first GetUserPreferences call may read the base
            // configuration instead of the saved quick-quote data.
            ConfigStatus = true;
            Commission = true;

            CommonClass.IsRepaymentSelected = false;
            // Starts with the non-standard term entry hidden. Only the selectStdterm button or a
            // saved non-standard term turns it back on.
            CommonClass_DetailQuote.IsVisibleDQNonStandardTerm = false;
            UtilMethods.ResetTimer(Activity); //refresh the Screen timer
        }


        /// <summary>
        /// Inflates the layout, binds views, wires every handler, then loads preferences. If any
        /// step throws, the error is logged and the partly wired view is still returned.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_detail_quote, container, false);
            try
            {
                // This must run first, because fonts, localisation and every handler below
                // dereference the fields it fills.
                FindIDs();
                SetButtonFonts();
                setLocalization();

                btn_fmw.Click += Changebtn_fmw;
                btn_finance.Click += Changebtn_finance;
                btn_subscription.Click += Changebtn_subscription;

                btn_12.Click += Btn_12_Click;
                btn_24.Click += Btn_24_Click;
                btn_36.Click += Btn_36_Click;
                btn_48.Click += Btn_48_Click;
                btn_60.Click += Btn_60_Click;

                btn_monthly.Click += Btn_monthly_Click;
                btn_quarterly.Click += Btn_quarterly_Click;
                edit_nonstandardTerm.AfterTextChanged += Edit_nonstandardTerm_AfterTextChanged;


                commonErrorMessages = CommonErrorMessages.Instance;
                // Hands the seek bar and its two value labels to DQSetting with the base config
                // preferences. This happens before the drag handler is attached.
                DQSetting.defaultCommission(configSettingPrefs, seekBar, seekMaxValue, seekMinValue, null, null, null);

                seekBar.ProgressChanged += (sender, e) =>
                {
                    try
                    {
                        // Only user drags recalculate. Progress set from code does not trigger
                        // GetFinalSelectedData here.
                        if (e.FromUser)
                        {
                            // Progress is halved into the commission shown, so progress 7 gives
                            // 3.5. GetFinalSelectedData later parses this text with
                            // Convert.ToDecimal.
                            var convertProgress = (Convert.ToDouble(e.Progress) / 2);
                            tv_cmmissionprogress.Text = convertProgress.ToString();
                            GetFinalSelectedData();
                            AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_seekbar));
                        }
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };
                // Switches to typed non-standard entry: Pannel1 with the text box is shown and
                // Pannel2 with the term buttons is hidden. The term buttons are reset through
                // SetLeaseTerm_ColorBlack.
                btn_selectStdterm.Click += (sender, e) =>
                {
                    try
                    {
                        //Non Standardterm
                        AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_selectstandardterm));
                        Pannel1.Visibility = ViewStates.Visible;
                        Pannel2.Visibility = ViewStates.Gone;
                        DQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
                        CommonClass_DetailQuote.IsVisibleDQNonStandardTerm = true;
                        DQSetting.SetLeaseTerm_ColorBlack(btnLeaseTermArray);
                        // Swiping stays locked until GetFinalSelectedData accepts a term of two or
                        // more digits, or finds all three selections filled.
                        DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                        tv_term_selectall.Visibility = ViewStates.Gone;
                        
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };
                // Tapping the selected-term panel or the arrow both return to the standard term
                // buttons.
                PanelSelectedTerm.Click += (sender, e) =>
                {
                    SelectStandardTerm();
                };
                Arraw.Click += (sender, e) =>
                {
                    SelectStandardTerm();
                };

                Btnnext_firm.Click += Next_Click;


               


                // This must precede GetUserPreferences, which passes the button and string arrays
                // built here to DQSetting.
                GetButtonStringArray();
                GetUserPreferences();
                // The cast requires the host to be MainActivity. Any other host throws
                // InvalidCastException, which the catch below logs.
                mainActivity = (MainActivity)Activity;
                mainActivity.tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.mAppbar_ReqLease), Resources.GetString(Resource.String.detailquote));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            UtilMethods.ResetTimer(Activity);
            return view;
        }

       
        /// <summary>
        /// Picks the configuration source and applies lease types, terms and frequencies to the
        /// buttons. It then shows or hides the commission card, restores a saved non-standard term
        /// and finally recomputes and saves the selection.
        /// </summary>
        public void GetUserPreferences()
        {
            bool LeaseTermIsNonStandard = false;
            string s = string.Empty;
            DQSetting.GetId(Context);
            try
            {
                string SubmitAppLeaseTypeList = string.Empty;
                bool isEnableNonStandardTerm = true;
                // Base config is read only on the first call and only when the detail-quote click
                // flag is set. Clearing ConfigStatus makes later calls read the data
                // GetFinalSelectedData saved.
                if (ConfigStatus && CommonClass_DetailQuote.ShowConfigDataOnDetailQuoteClick)
                {
                    configSettingsResponce = DQSetting.GettSharedPreferanceConfigData(configSettingPrefs, SellaRen.getConfigData);
                    ConfigStatus = false;
                }
                else
                {
                    configSettingsResponce = DQSetting.GettSharedPreferanceConfigData(QQDataPref, SellaRen.GetQQDataPref);
                    Commission = false;
                }
                // This is called before the null check below, so DQSetting receives the response
                // even when none was stored.
                DQSetting.SetDefaultValueCheck(configSettingsResponce, btn_fmw, btn_monthly, GetString(Resource.String.Ownership));
                if (configSettingsResponce != null)
                {
                    if (configSettingsResponce.ConfigurationDataset != null)
                    {
                        var UserPreferences = configSettingsResponce.ConfigurationDataset.UserPreferences;

                        //IsAllowNonStandardTerms
                        if (configSettingsResponce.ConfigurationDataset.Pricing != null)
                        {
                            IsAllowNonStandardTerms = configSettingsResponce.ConfigurationDataset.Pricing.AllowNonStandardTerms;
                            DQSetting.CheckprogramType_StdTerm_Visiblity(new Button[] { btn_selectStdterm }, new string[]{ IsAllowNonStandardTerms });
                            // Null or empty gives false, and only an exact match with the "allow"
                            // string gives true. If Pricing is null, the initial true is kept.
                            isEnableNonStandardTerm = string.IsNullOrEmpty(IsAllowNonStandardTerms) ? false : IsAllowNonStandardTerms == GetString(Resource.String.allow) ? true : false;
                        }
                        if (UserPreferences != null)
                        {
                            SubmitAppLeaseTypeList = UserPreferences.AppLeaseTypeList;
                            pricingConfig = configSettingsResponce.ConfigurationDataset.Pricing != null ? configSettingsResponce.ConfigurationDataset.Pricing : null;
                            if (UserPreferences.QQLeaseTypes != null)
                            {
                                DQSetting.LeaseTypes(UserPreferences.QQLeaseTypes, btnLeaseTypeArray ,strLeaseTypeArray, UserPreferences.AppLeaseTypeList,ll_LeaseType, viewArray_LeaseType);
                            }
                            if (UserPreferences.QQLeaseTerms != null)
                            {
                                // Whether non-standard terms are enabled is passed along with the
                                // stored AppLeaseTerm. The result is used as the selected terms
                                // for the term buttons.
                                AppLeaseTerm = UtilMethods.AppLeaseTerm(UserPreferences.AppLeaseTerm, isEnableNonStandardTerm);
                                DQSetting.LeaseTerms(UserPreferences.QQLeaseTerms, btnLeaseTermArray, strLeaseTermArray, AppLeaseTerm,ll_LeaseTerm,viewArray_LeaseTerm);
                                s = UserPreferences.QQLeaseTerms;
                                // For example, "12,24,30" becomes ["12","24","30"] and is checked
                                // against CheckTerm. When a non-standard list is reported, the
                                // whole string s is later written into the text box.
                                var LeaseTermsList = s.Split(',').ToList();
                                LeaseTermIsNonStandard = DQSetting.NonStandardLeaseTerms(CheckTerm, LeaseTermsList); ;
                                // The maximum allowed term comes from AppLeaseTerm, or from
                                // CommonClass.CheckTerm when it is empty. The typed-term
                                // validation below relies on it.
                                CommonClass.AllowMaxTerm = DQSetting.GetMaxLeaseTerm(!string.IsNullOrEmpty(UserPreferences.AppLeaseTerm) ? UserPreferences.AppLeaseTerm : CommonClass.CheckTerm, edit_nonstandardTerm);
                            }
                            if (UserPreferences.QQFrequencies != null)
                            {
                                DQSetting.Frequencies(UserPreferences.QQFrequencies, btnFrequenciesArray, strFrequenciesArray, UserPreferences.AppPaymentFrequency, ll_Frequency);
                            }

                        }
                    }
                }
                if (SellaRen.GetQQCommisionSelected != null)
                {
                    // The stored flag defaults to true, so the commission card shows when nothing
                    // was ever saved.
                    if (QQCommission.GetBoolean(SellaRen.GetQQCommisionSelected, true))
                    {
                        cardview_seekbar.Visibility = ViewStates.Visible;
                        Commission = DQSetting.GetCommissionValue(Commission, SellaRen.GetQQConfigCommission, QQConfigCommission, SellaRen.GetQQCommission, QQCommission, tv_cmmissionprogress, seekBar);
                    }
                    else
                    {
                        // Invisible hides the card but keeps its layout space, unlike Gone.
                        cardview_seekbar.Visibility = ViewStates.Invisible;
                    }
                }
                if (LeaseTermIsNonStandard)
                {
                    // Setting the text fires Edit_nonstandardTerm_AfterTextChanged, which
                    // OnCreateView wired before this method runs. The restored term therefore goes
                    // through the same validation as typed input.
                    SelectNonStandardTerm(s);
                }

                // Recomputes only after every button has been set from preferences, so the saved
                // lists reflect the restored state.
                GetFinalSelectedData();

                DQSetting.setGreenDefaultColor(CommonClass_DetailQuote.DQL_LeaseType, SubmitAppLeaseTypeList, btn_fmw);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Filters typed input as it arrives. A single digit from 1 to the first digit of
        /// AllowMaxTerm is kept as the start of a two-digit term. Longer input must be 13 to
        /// AllowMaxTerm and not 24, 36, 48 or 60. Anything else is cleared. With AllowMaxTerm 60:
        /// "3" stays, "34" recalculates, "7", "36" and "61" are cleared.
        /// </summary>
        private void Edit_nonstandardTerm_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            try
            {
                var textString = edit_nonstandardTerm.Text;

                if (textString != null)
                {
                    if (textString.Length > 0)
                    {
                        // Non-digit text makes Convert.ToInt32 throw FormatException. The catch
                        // then clears IsDQCalculate.
                        int convertToInt = string.IsNullOrEmpty(textString) ? 0 : Convert.ToInt32(textString);

                        // Takes the first digit of the maximum term, so 60 gives 6 and 48 gives 4.
                        int loAllowMaxTerm = !string.IsNullOrEmpty(CommonClass.AllowMaxTerm.ToString()) ? Convert.ToInt16(CommonClass.AllowMaxTerm.ToString().Substring(0, 1)) : 5;
                        // With AllowMaxTerm 60, a leading 6 could only become 60, a standard term,
                        // or a value above the maximum. It is therefore lowered to 5.
                        loAllowMaxTerm = loAllowMaxTerm == 6 ? loAllowMaxTerm - 1 : loAllowMaxTerm;
                        if (textString.Length == 1)
                        {
                            if (convertToInt > 0 && convertToInt <= loAllowMaxTerm)
                            {
                                // A lone valid digit is an unfinished term. It gets the error
                                // border, and swiping stays locked until a second digit arrives.
                                CommonClass_DetailQuote.IsVisibleDQNonStandardTerm = true;
                                edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.error_edit_border);
                                edit_nonstandardTerm.Focusable = true;
                                DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);

                            }
                            else
                            {
                                // Clearing the text fires this handler again with empty text. That
                                // pass skips all checks and stores "" below.
                                edit_nonstandardTerm.Text = "";
                                textString = "";
                            }
                        }
                        else if (convertToInt >= 13 && convertToInt <= CommonClass.AllowMaxTerm &&  convertToInt != 12 && convertToInt != 24 && convertToInt != 36 && convertToInt != 48 && convertToInt != 60)
                        {
                            GetFinalSelectedData();
                        }
                        else
                        {
                            edit_nonstandardTerm.Text = "";
                            textString = "";
                        }
                    }

                }
                // Whatever text remains is stored, including "" after a rejected entry.
                CommonClass_DetailQuote.DQNonStandardTerm = edit_nonstandardTerm.Text;

            }
            catch (Exception ex)
            {
                CommonClass_DetailQuote.IsDQCalculate = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);

            }
        }

        /// <summary>
        /// Each lease type handler passes the tapped button first, then the other two, plus the
        /// tapped type's string. It then recomputes the selection.
        /// </summary>
        private void Changebtn_fmw(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_FMW));
                DQSetting.GetLeaseTypeSelection(btn_fmw, btn_subscription, btn_finance, FMV);
                GetFinalSelectedData();
                
                
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Changebtn_finance(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_Finance));
                DQSetting.GetLeaseTypeSelection(btn_finance, btn_subscription, btn_fmw, Finance);
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Changebtn_subscription(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_Subscription));
                DQSetting.GetLeaseTypeSelection(btn_subscription, btn_fmw, btn_finance, Subscription);
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Btn_12_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_Twelve));
                // No partner button is passed, unlike the frequency handlers, which pass the
                // opposite frequency button.
                DQSetting.getColorSelction(btn_12,null);
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Btn_24_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_TwentyFour));
                DQSetting.getColorSelction(btn_24, null);
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Btn_36_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_ThirtySix));
                DQSetting.getColorSelction(btn_36, null);
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Btn_48_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_FortyEight));
                DQSetting.getColorSelction(btn_48, null);
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Btn_60_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_Sixty));
                DQSetting.getColorSelction(btn_60, null);
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Btn_quarterly_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_Quarterly));
                // The opposite frequency button is passed as the second argument to
                // getColorSelction.
                DQSetting.getColorSelction(btn_quarterly, btn_monthly);
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Btn_monthly_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_Monthly));
                DQSetting.getColorSelction(btn_monthly, btn_quarterly);
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

       
        /// <summary>
        /// Joins the three selection lists into the comma-separated strings used for validation, so
        /// ["12","24"] becomes "12, 24". A null list makes string.Join throw ArgumentNullException,
        /// which is logged.
        /// </summary>
        public void UserDefaultValues()
        {
            try
            {
                CommonClass_DetailQuote.DQ_LeaseType = string.Join(", ", CommonClass_DetailQuote.DQL_LeaseType);
                CommonClass_DetailQuote.DQ_LeaseTerm = string.Join(", ", CommonClass_DetailQuote.DQL_LeaseTerm);
                CommonClass_DetailQuote.DQ_Frequency = string.Join(", ", CommonClass_DetailQuote.DQL_Frequency);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Next_Click(object sender, EventArgs e)
        {
            validateDQInputs();
        }

        /// <summary>
        /// Recomputes first so IsValid reflects the current buttons. Errors are checked in the
        /// order term, type, frequency, and only the first missing one is shown.
        /// </summary>
        public void validateDQInputs()
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_Next));
                GetFinalSelectedData();

                if (IsValid)
                {
                    CommonClass_DetailQuote.isDQFirstScreenValid = true;
                    // Item 1 is the pager's second page.
                    DetailQuotePagerFragment.pager.CurrentItem = 1;
                }
                else if (string.IsNullOrEmpty(CommonClass_DetailQuote.DQ_LeaseTerm))
                {
                    CommonClass_DetailQuote.isDQFirstScreenValid = false;
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(GetString(Resource.String.er_1022), GetString(Resource.String.LeaseTerm)), false);
                    DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);

                }
                else if (string.IsNullOrEmpty(CommonClass_DetailQuote.DQ_LeaseType))
                {
                    CommonClass_DetailQuote.isDQFirstScreenValid = false;
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(GetString(Resource.String.er_1008), GetString(Resource.String.LeaseType)), false);
                    DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);

                }
                else if (string.IsNullOrEmpty(CommonClass_DetailQuote.DQ_Frequency))
                {
                    CommonClass_DetailQuote.isDQFirstScreenValid = false;
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(GetString(Resource.String.er_1006), GetString(Resource.String.Frequency)), false);
                    DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);

                }

                // This runs whether or not the inputs were valid, so a changed input always forces
                // a new calculation.
                if (DetailQuoteMdl.isDQInputsChanged)
                {
                    CommonClass_DetailQuote.IsDQCalculate = false;
                }
            }
            catch (Exception ex)
            {
                CommonClass_DetailQuote.isDQFirstScreenValid = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Central recomputation called by every interaction. It reads selected buttons into lists
        /// and lets a typed term override the term list. It then derives validity and swipe
        /// permission, adjusts the commission maximum and persists the commission and selection.
        /// </summary>
        public void GetFinalSelectedData()
        {
            try
            {
                // The lists are reset first. If SaveData returns null they stay empty, while the
                // joined DQ_ strings and IsValid keep their previous values.
                CommonClass_DetailQuote.DQL_LeaseType = new List<string>();
                CommonClass_DetailQuote.DQL_LeaseTerm = new List<string>();
                CommonClass_DetailQuote.DQL_Frequency = new List<string>();

                resultReturnLists = DQSetting.SaveData(btnLeaseTypeArray, strLeaseTypeArray, btnLeaseTermArray, strLeaseTermArray, btnFrequenciesArray, strFrequenciesArray);

                if (resultReturnLists != null)
                {
                    CommonClass_DetailQuote.DQL_LeaseType = resultReturnLists.LeaseTypes;
                    CommonClass_DetailQuote.DQL_LeaseTerm = resultReturnLists.LeaseTerms;
                    CommonClass_DetailQuote.DQL_Frequency = resultReturnLists.Frequencies;
                    // Empty text makes Convert.ToDecimal throw FormatException. The catch below
                    // then sets IsValid false.
                    CommonClass_DetailQuote.DQ_Commission = tv_cmmissionprogress.Text != null ? Convert.ToDecimal(tv_cmmissionprogress.Text) : 0;

                    if (SellaRen.SetPercentage != null)
                    {
                        // A stored percentage, when present, replaces the slider value as
                        // DQ_Commission. The slider text is still what gets saved to QQCommission
                        // below.
                        var percentage = configSettingPrefs.GetString(SellaRen.SetPercentage, null);
                        if (!string.IsNullOrEmpty(percentage))
                        {
                            CommonClass_DetailQuote.DQ_Commission = Convert.ToDecimal(percentage);
                        }
                    }

                    // A typed term of two or more digits replaces the button terms with that
                    // single value. A single digit is marked as an error and blocks the screen
                    // instead.
                    if (edit_nonstandardTerm.Text != "")
                    {
                        if(edit_nonstandardTerm.Text.Length != 1)
                        {
                            CommonClass_DetailQuote.DQL_LeaseTerm = new List<string>();
                            CommonClass_DetailQuote.DQL_LeaseTerm.Add(edit_nonstandardTerm.Text);
                            Pannel1.Visibility = ViewStates.Visible;
                            Pannel2.Visibility = ViewStates.Gone;
                            DQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
                            edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.border_opacity20_cornerradius_5);
                            CommonClass_DetailQuote.IsVisibleDQNonStandardTerm = false;
                            DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                        }
                        else
                        {
                            edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.error_edit_border);
                            edit_nonstandardTerm.Focusable = true;
                            CommonClass_DetailQuote.IsVisibleDQNonStandardTerm = true;
                            CommonClass_DetailQuote.isDQFirstScreenValid = false;
                            DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                        }                        
                    }
                    UserDefaultValues();
                    // This decides the final swipe direction, overriding whatever was set in the
                    // typed-term branch above.
                    if (!string.IsNullOrEmpty(CommonClass_DetailQuote.DQ_LeaseTerm) && !string.IsNullOrEmpty(CommonClass_DetailQuote.DQ_Frequency) && !string.IsNullOrEmpty(CommonClass_DetailQuote.DQ_LeaseType))
                    {
                        IsValid = true;
                        DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                    }
                    else
                    {
                        IsValid = false;
                        DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                    }
                    // The commission maximum follows the joined lease types, for example "FMV,
                    // Finance", together with the pricing config.
                    DQSetting.SetCommissionMaxValue(pricingConfig, CommonClass_DetailQuote.DQ_LeaseType, seekBar, seekMaxValue);
                    ISharedPreferencesEditor QQCommissionEditor = QQCommission.Edit();
                    QQCommissionEditor.PutString(SellaRen.GetQQCommission, tv_cmmissionprogress.Text);
                    // Apply writes the commission text asynchronously.
                    QQCommissionEditor.Apply();

                    // The selection is folded into the config response and saved to QQDataPref.
                    // GetUserPreferences reads this on later loads.
                    DQSetting.GetQQUserPreferences(resultReturnLists, configSettingsResponce);
                    DQSetting.SetSharedPreferanceConfigData(configSettingsResponce, QQDataPref, SellaRen.GetQQDataPref);

                }
            }
            catch (Exception ex)
            {
                IsValid = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                CommonClass_DetailQuote.isDQFirstScreenValid = false;
            }
        }

        /// <summary>
        /// Binds every field from the inflated view, so it needs view set first. ll_LeaseTerm and
        /// Pannel2 use the same layout id and refer to the same panel.
        /// </summary>
        private void FindIDs()
        {
            try
            {
                tv_leasetype = view.FindViewById<TextView>(Resource.Id.tv_leasetype);

                btn_fmw = view.FindViewById<Button>(Resource.Id.btn_fairmarketvalue);
                btn_finance = view.FindViewById<Button>(Resource.Id.btn_finance);
                btn_subscription = view.FindViewById<Button>(Resource.Id.btn_subscription);

                btn_12 = view.FindViewById<Button>(Resource.Id.btn_one_two);
                btn_24 = view.FindViewById<Button>(Resource.Id.btn_two_four);
                btn_36 = view.FindViewById<Button>(Resource.Id.btn_three_six);
                btn_48 = view.FindViewById<Button>(Resource.Id.btn_four_eight);
                btn_60 = view.FindViewById<Button>(Resource.Id.btn_five_zero);

                tv_frequency = view.FindViewById<TextView>(Resource.Id.tv_frequency);
                btn_monthly = view.FindViewById<Button>(Resource.Id.btn_monthly);
                btn_quarterly = view.FindViewById<Button>(Resource.Id.btn_quarterly);

                edit_nonstandardTerm = view.FindViewById<EditText>(Resource.Id.edit_nonstandardTerm);
                btn_selectStdterm = view.FindViewById<Button>(Resource.Id.btn_selectStdterm);
                tv_term = view.FindViewById<TextView>(Resource.Id.tv_term);
                Arraw = view.FindViewById<TextView>(Resource.Id.ArrowImg);
                tv_select = view.FindViewById<TextView>(Resource.Id.tv_select);

                tv_term_selectall = view.FindViewById<TextView>(Resource.Id.tv_term_selectall);

                // seekBar
                seekBar = view.FindViewById<SeekBar>(Resource.Id.seekBar);
                seekMaxValue = view.FindViewById<TextView>(Resource.Id.seekMaxValue);
                seekMinValue = view.FindViewById<TextView>(Resource.Id.seekMinValue);
                tv_cmmissionprogress = view.FindViewById<TextView>(Resource.Id.progress);
                tv_commission = view.FindViewById<TextView>(Resource.Id.tv_commission);

                Pannel1 = view.FindViewById<LinearLayout>(Resource.Id.input_layout_nonstandardTerm);
                Pannel2 = view.FindViewById<LinearLayout>(Resource.Id.PanelAllTerm);
                PanelSelectedTerm = view.FindViewById<LinearLayout>(Resource.Id.PanelIsSelectedNonstandardTerm);


                cardview_seekbar = view.FindViewById<CardView>(Resource.Id.cardview_seekbar);

                // The Next control is a TextView that is clicked like a button.
                Btnnext_firm = view.FindViewById<TextView>(Resource.Id.btn_next_quote);

                ll_LeaseType = view.FindViewById<LinearLayout>(Resource.Id.llLeaseTypes);
                ll_LeaseTerm= view.FindViewById<LinearLayout>(Resource.Id.PanelAllTerm);
                ll_Frequency = view.FindViewById<LinearLayout>(Resource.Id.llFrequencies);
                View1 = view.FindViewById<View>(Resource.Id.View1);
                View2 = view.FindViewById<View>(Resource.Id.View2);
                View3 = view.FindViewById<View>(Resource.Id.View3);
                View4 = view.FindViewById<View>(Resource.Id.View4);
                View5 = view.FindViewById<View>(Resource.Id.View5);
                View_LeaseType1 = view.FindViewById<View>(Resource.Id.View_LeaseType1);
                View_LeaseType2 = view.FindViewById<View>(Resource.Id.View_LeaseType2);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Sets each label, button text and hint from UtilMethods.GetLocalizationString, given two
        /// resource strings per control.
        /// </summary>
        private void setLocalization()
        {
            try
            {
                tv_leasetype.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.leasetype), Resources.GetString(Resource.String.LeaseType)); ;
                btn_fmw.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.fmw), Resources.GetString(Resource.String.FMV));
                btn_finance.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.finance), Resources.GetString(Resource.String.Finance));
                btn_subscription.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.subscription), Resources.GetString(Resource.String.Subscription));
                tv_frequency.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.frequency), Resources.GetString(Resource.String.Frequency));
                btn_monthly.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.monthly), Resources.GetString(Resource.String.Monthly));
                btn_quarterly.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quarterly), Resources.GetString(Resource.String.Quarterly));
                tv_commission.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.commission), Resources.GetString(Resource.String.CommissionPer));
                tv_select.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.select), Resources.GetString(Resource.String.SelectValueFromTerm));
                edit_nonstandardTerm.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.enterterm), Resources.GetString(Resource.String.EnterTermInDifferentMonths));
                tv_term.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.term), Resources.GetString(Resource.String.LeaseTerm));
                tv_term_selectall.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.TermErrorMessage), Resources.GetString(Resource.String.TermErrorMessage1));

                Btnnext_firm.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.next_quote), Resources.GetString(Resource.String.Next));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Applies bold, regular, medium and button fonts to groups of controls through
        /// CustomFontMethods.
        /// </summary>
        public void SetButtonFonts()
        {
            try
            {
                string fonts = Resources.GetString(Resource.String.roboto_bold);
                string fontsRegular = Resources.GetString(Resource.String.roboto_regular);
                string fontsMedium = Resources.GetString(Resource.String.roboto_medium);
                string fontsBtns = Resources.GetString(Resource.String.OpenSansBold);
                CustomFontMethods.ApplyFonts_Button(fontsRegular, new Button[] { btn_selectStdterm });
                CustomFontMethods.ApplyFonts_EditText(fontsRegular, new EditText[] { edit_nonstandardTerm });
                CustomFontMethods.ApplyFonts_TextView(fonts, new TextView[] { tv_leasetype, tv_term, tv_frequency, tv_commission, tv_cmmissionprogress });
                CustomFontMethods.ApplyFonts_TextView(fontsMedium, new TextView[] { tv_select, Btnnext_firm });
                CustomFontMethods.ApplyFonts_TextView(fontsBtns, new TextView[] { seekMaxValue });
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }




        /// <summary>
        /// Loads the resource strings and builds the parallel button and string arrays in matching
        /// order. Changing the order of one array without the other misaligns selections in
        /// SaveData.
        /// </summary>
        public void GetButtonStringArray()
        {
            try
            {
                Subscription = Resources.GetString(Resource.String.Subscription);
                FIN = Resources.GetString(Resource.String.fin);
                FMV = Resources.GetString(Resource.String.FMV);

                //12, 24, 36, 48 and 60 START
                btn12 = Resources.GetString(Resource.String.twelve);
                btn24 = Resources.GetString(Resource.String.twentyfour);
                btn36 = Resources.GetString(Resource.String.thirtysix);
                btn48 = Resources.GetString(Resource.String.fortyeight);
                btn60 = Resources.GetString(Resource.String.sixty);
                //12, 24, 36, 48 and 60 END

                MON = Resources.GetString(Resource.String.mon);
                QUA = Resources.GetString(Resource.String.qua);

                Finance = Resources.GetString(Resource.String.Finance);
                Monthly = Resources.GetString(Resource.String.Monthly);
                Quarterly = Resources.GetString(Resource.String.Quarterly);

                btnselectStdterm = Resources.GetString(Resource.String.selectStdTerm);

                btnLeaseTypeArray = new Button[] { btn_fmw, btn_finance, btn_subscription };
                strLeaseTypeArray = new string[] { FMV, Finance, Subscription };

                //LeaseTerms
                btnLeaseTermArray = new Button[] { btn_12, btn_24, btn_36, btn_48, btn_60, btn_selectStdterm };
                strLeaseTermArray = new string[] { btn12, btn24, btn36, btn48, btn60, btnselectStdterm };

                btnFrequenciesArray = new Button[] { btn_monthly, btn_quarterly };
                strFrequenciesArray = new string[] { Monthly, Quarterly };

                LeaseTermList = new Dictionary<int, Button>();
                LeaseTermList.Add(12, btn_12);
                LeaseTermList.Add(24, btn_24);
                LeaseTermList.Add(36, btn_36);
                LeaseTermList.Add(48, btn_48);
                LeaseTermList.Add(60, btn_60);

                viewArray_LeaseTerm = new View[] { View1, View2, View3, View4, View5 };
                viewArray_LeaseType = new View[] { View_LeaseType1, View_LeaseType2 };
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Reverses the non-standard mode. The term buttons are shown again and the typed term is
        /// cleared before recomputing, so the term list comes only from the buttons.
        /// </summary>
        public void SelectStandardTerm()
        {
            try
            {
                //Std Term
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.tap_selectnonstandardterm));
                Pannel1.Visibility = ViewStates.Gone;
                Pannel2.Visibility = ViewStates.Visible;
                DQSetting.FrequencyVisiblity(false, btn_quarterly, btn_monthly);
                // Clearing fires the text handler, which stores "" as DQNonStandardTerm.
                edit_nonstandardTerm.Text = "";
                edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.border_opacity20_cornerradius_5);
                GetFinalSelectedData();
                CommonClass_DetailQuote.IsVisibleDQNonStandardTerm = false;
                tv_term_selectall.Visibility = ViewStates.Visible;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Shows the non-standard entry panel and locks swiping. The text is set last so that the
        /// validation it triggers runs with the panel already visible.
        /// </summary>
        public void SelectNonStandardTerm(string nonstandardterm)
        {
            //Non Standardterm
            try
            {
                Pannel1.Visibility = ViewStates.Visible;
                Pannel2.Visibility = ViewStates.Gone;
                DQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);

                CommonClass_DetailQuote.IsVisibleDQNonStandardTerm = true;
                DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                tv_term_selectall.Visibility = ViewStates.Gone;
                
                edit_nonstandardTerm.Text = nonstandardterm;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Runs each time the pager reports this page's visibility. Only the change to visible does
        /// work.
        /// </summary>
        public override bool UserVisibleHint
        {
            get
            {
                return base.UserVisibleHint;
            }
            set
            {
                base.UserVisibleHint = value;
                if (value.Equals(true))
                {
                    try
                    {
                        UtilMethods.ResetTimer(Activity);
                        CommonClass_DetailQuote.IsDQ_SecondScreenVisible = false;

                        // Swiping is first opened fully, then narrowed to right only unless a
                        // calculation is already marked done.
                        DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);

                        if (CommonClass_DetailQuote.IsDQCalculate)
                        {
                            DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                        }
                        else
                        {
                            DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.right);
                        }
                        // The static text box is null before any view was created. In that case
                        // only the hint label is shown.
                        if(edit_nonstandardTerm != null)
                        {
                            // A non-empty typed term keeps the non-standard panel open when
                            // returning to this page.
                            if (edit_nonstandardTerm.Text != "")
                            {
                                    Pannel1.Visibility = ViewStates.Visible;
                                    Pannel2.Visibility = ViewStates.Gone;
                                    DQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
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
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves five colour resources into Color values through ContextCompat.GetColor. It
        /// needs the fragment to be attached to an Activity.
        /// </summary>
        public void setColors()
        {
            getColorGrey = ContextCompat.GetColor(Activity, Resource.Color.color_009CDE);
            grey = new Color(getColorGrey);
            getColorGreen = ContextCompat.GetColor(Activity, Resource.Color.color_24A74E);
            green = new Color(getColorGreen);
            getColorDarkGray = ContextCompat.GetColor(Activity, Resource.Color.color_2257A5);
            darkGray = new Color(getColorDarkGray);
            getColorWhite = ContextCompat.GetColor(Activity, Resource.Color.color_grey3);
            white = new Color(getColorWhite);
            getColorBlack = ContextCompat.GetColor(Activity, Resource.Color.color_000000);
            black = new Color(getColorBlack);

            
        }

        /// <summary>
        /// Creates the fragment with no arguments bundle. Its state comes from shared preferences
        /// and static fields instead.
        /// </summary>
        public static DetailQuoteFragment NewInstance()
        {
            var frag1 = new DetailQuoteFragment {  };
            return frag1;
        }
    }
}
