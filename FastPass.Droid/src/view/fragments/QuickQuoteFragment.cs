/*
 * Runs the first page of a quick-quote pager. Here the user picks lease types, standard or custom
 * lease terms, payment frequencies, an equipment or repayment total, and a commission on a
 * half-step seek bar. Every handler ends in GetFinalSelectedData. It rebuilds the shared
 * CommonClass selection lists from the paired button and string arrays, joins them, decides
 * whether the pager may be swiped, and writes the commission and configuration back to shared
 * preferences. OnCreateView must bind the views and build those arrays before GetUserPreferences
 * seeds the buttons from stored configuration. A one-time spotlight tutorial is posted after a
 * short delay.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using FastPass.Droid.view.customviews;
using Android.Graphics;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FastPass.Droid.androidutils;
using FastPass.Droid.spotlight;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;
using Android.Support.V4.Content;
using Android.Content;
using FastPass.Models;
using Android.Util;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using static Android.Support.V7.Widget.SearchView;
using static Android.Views.ViewGroup;
using Newtonsoft.Json;
using Android.Appwidget;
using Android.Views.Animations;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// This is the first page of the quick-quote pager. Every selection change is copied into
    /// CommonClass and the shared preferences, and the pager's swipe direction is kept in step with
    /// whether the choices are complete.
    /// </summary>
    public class QuickQuoteFragment:Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Passed as the screen argument of every AppLoggerDroid.GetEvent call in this class, and
        /// used as the public tag other code can reference.
        /// </summary>
        public static string TAG = "QuickQuote";

        #region Declaration

        /// <summary>
        /// Four preference stores opened in OnCreate. configSettingPrefs holds the server
        /// configuration and the stored percentage. QQCommission holds the commission text and the
        /// commission-selected flag. QQDataPref holds the quick-quote copy of the configuration.
        /// QQConfigCommission is only handed to GetCommissionValue.
        /// </summary>
        ISharedPreferences configSettingPrefs, QQCommission, QQDataPref, QQConfigCommission;
        /// <summary>
        /// ConfigStatus is true until the first GetUserPreferences call has read the server
        /// configuration. Commission is passed into GetCommissionValue and replaced by its return
        /// value.
        /// </summary>
        bool ConfigStatus, Commission;
        CommonErrorMessages commonErrorMessages;
        LinearLayout equipmentlayout, repaymentLayout;
        TextView tv_equipment, tv_repayment, tv_commision, tv_leasetype, tv_term, tv_term_selectall, tv_select, tv_std, tv_terms, tv_frequency, tv_comm, Arraw;
        /// <summary>
        /// Helper that does the button colouring, visibility, persistence and parsing work for this
        /// page. GetUserPreferences calls its GetId with the current context before using it.
        /// </summary>
        private FastPass.Droid.view.customviews.ConfigSettingCommonCode QQSetting = new FastPass.Droid.view.customviews.ConfigSettingCommonCode();
        /// <summary>
        /// Replaced by the result of SaveData on each GetFinalSelectedData call, and then passed on
        /// to GetQQUserPreferences.
        /// </summary>
        FastPass.Droid.view.customviews.ResultReturnLists resultReturnLists = new FastPass.Droid.view.customviews.ResultReturnLists();
        View view, view1, view2;
        /// <summary>
        /// Being static, this field holds the custom term field of whichever instance last ran
        /// GetID, and other classes can reach it without an instance.
        /// </summary>
        public static EditText edit_nonstandardTerm;
        LinearLayout Pannel1, Pannel2, PanelSelectedTerm, part1, part2;
        SeekBar seekBar;
        TextView seekMaxValue, seekMinValue, tv_text1, tv_text2, tv_text3;
        Button btn_fmw, btn_finance, btn_subscription, btn_monthly, btn_quarterly,
                btn_12, btn_24, btn_36, btn_48, btn_60, btn_selectStdterm;
        /// <summary>
        /// Resource strings loaded once by GetButtonStringArray. The lease type labels go to
        /// GetLeaseTypeSelection, and the term and frequency labels fill the string arrays paired
        /// with the buttons.
        /// </summary>
        string Subscription, FIN, FMV, MON, QUA, Finance, Monthly, Quarterly, btn12, btn24, btn36, btn48, btn60, btnselectStdterm;
        CardView cardview_seekbar;
        /// <summary>
        /// IsValid is set only by GetFinalSelectedData and read by validateQQInputs to decide
        /// whether Next moves the pager.
        /// </summary>
        public bool IsValid, test = false;
        public static List<string> listofterms = new List<string>();
        public static List<string> leasetype = new List<string>();
        public static string monorquarterly = "";

        #region NEW LayOut
        /// <summary>
        /// Its click runs validateQQInputs, which is the only place here that moves the pager
        /// forward in code.
        /// </summary>
        Button btn_next;
        string LeaseType;
        LinearLayout ll_LeaseType, ll_LeaseTerm, ll_Frequency;
        /// <summary>
        /// Raw AllowNonStandardTerms flag from the pricing section, compared against the Y resource
        /// in GetUserPreferences.
        /// </summary>
        string IsAllowNonStandardTerms;
        /// <summary>
        /// View1 to View5 are the separators bound from view12 to view60, one for each standard
        /// term button.
        /// </summary>
        View View1, View2, View3, View4, View5, View_LeaseType1, View_LeaseType2;
        Button btn_show, btn_hide;
        #endregion

        string termsText;

        /// <summary>
        /// Each new instance resets the quote type to equipment and closes the custom term entry.
        /// It also sets the flag that makes the first preference load read the server
        /// configuration.
        /// </summary>
        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Create your fragment here
            try
            {
                // The stores come from the application context, so opening them does not depend on
                // the fragment being attached to an activity.
                configSettingPrefs = Android.App.Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
                QQCommission = Android.App.Application.Context.GetSharedPreferences(SellaRen.QQCommission, FileCreationMode.Private);
                QQDataPref = Android.App.Application.Context.GetSharedPreferences(SellaRen.QQDataPref, FileCreationMode.Private);
                QQConfigCommission = Android.App.Application.Context.GetSharedPreferences(SellaRen.QQConfigCommission, FileCreationMode.Private);
                // Setting this flag to true makes the next GetUserPreferences call read
                // configSettingPrefs once, and then the flag is cleared there.
                ConfigStatus = true;
                Commission = true;
                CommonClass.QuoteType = GetString(Resource.String.Equipment);
                CommonClass.IsVisibleQQNonStandardTerm = false;

                // The inactivity timer is reset here, again at the end of OnCreateView, and each
                // time the page becomes visible.
                UtilMethods.ResetTimer(Activity);
            }
            catch (Exception ex)
            {
                // As in every handler in this class, the exception is logged and not rethrown, so
                // the fragment keeps whatever state was set before the failure.
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        #endregion

        /// <summary>
        /// Builds the page in a fixed order. Views are bound first. Labels and fonts come next,
        /// then the resource strings, colours and button arrays. After that, stored preferences
        /// seed the buttons. Finally, handlers are attached and the quote type tab is applied.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Log.Debug("OnCreateView", "QuickQuote");

            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            this.view = inflater.Inflate(Resource.Layout.QuickQuoteLayout, container, false);
            try
            {
                commonErrorMessages = CommonErrorMessages.Instance;
                // GetID must run first because every later step reads the bound views.
                // GetButtonStringArray must run before GetUserPreferences because that method uses
                // the button arrays and the green and white colours.
                GetID();
                setLocalization();
                SetButtonFonts();
                GetButtonStringArray();
                GetUserPreferences();

                // The default commission range must be set before the progress handler is
                // attached, so that setting it does not count as a user change.
                QQSetting.defaultCommission(configSettingPrefs, seekBar, seekMaxValue, seekMinValue,null,null,null);
                seekBar.ProgressChanged += (object sender, SeekBar.ProgressChangedEventArgs e) =>
                {
                    if (e.FromUser)
                    {
                        // The seek bar works in half-percent steps. Progress 7 shows 3.5. Only
                        // user drags update the text and recollect the selection, so progress set
                        // in code leaves the commission text alone.
                        var value = e.Progress / 2.0;
                        // For a drag to progress 11, value is 5.5 and the text becomes 5.5.
                        tv_commision.Text = value.ToString();
                        // GetFinalSelectedData parses this text back with Convert.ToDecimal into
                        // CommonClass.commision and stores it in the QQCommission preferences.
                        GetFinalSelectedData();
                        // Any new commission makes an earlier calculated quote stale, so the next
                        // page must recompute.
                        CommonClass.IsQQCalculate = false;
                        AppLoggerDroid.GetEvent(Activity, TAG, GetString(Resource.String.ga_quickquote_commission_value));
                    }
                };

                // This returns to the standard term panel, resets the term button colours and
                // blocks swiping until a term is chosen.
                btn_selectStdterm.Click += (a, b) =>
                {
                    try
                    {
                        AppLoggerDroid.GetEvent(Activity, TAG, GetString(Resource.String.ga_quickquote_use_standard_term));

                        Pannel1.Visibility = ViewStates.Visible;
                        Pannel2.Visibility = ViewStates.Gone;
                        tv_term_selectall.Visibility = ViewStates.Gone;
                        QQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
                        CommonClass.IsVisibleQQNonStandardTerm = true;
                        // Recolours every term button, including the custom term button at the end
                        // of the array. The term lists are then rebuilt from that state on the
                        // next recollection.
                        QQSetting.SetLeaseTerm_ColorBlack(btnLeaseTermArray);
                        // Swiping stays blocked until GetFinalSelectedData finds lease type, term
                        // and frequency all present, or until the page becomes visible again.
                        QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                        tv_term_selectall.Visibility = ViewStates.Gone;

                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
                    }
                };

                // Tapping either the selected-term panel or its arrow opens the custom term entry
                // through the same method.
                PanelSelectedTerm.Click += (a, b) =>
                {
                    SelectStandardTerm();
                };

                Arraw.Click += (a, b) =>
                {
                    SelectStandardTerm();
                };
                // Each lease type, frequency and term button handler logs an event, recolours
                // through QQSetting, recollects the selection and then clears IsQQCalculate.
                btn_fmw.Click += Changebtn_fmw;

                btn_finance.Click += Changebtn_finance;

                btn_subscription.Click += Changebtn_subscription;

                btn_monthly.Click += Changebtn_monthly;

                btn_quarterly.Click += Changebtn_quarterly;

                btn_12.Click += Changebtn_12;

                btn_24.Click += Changebtn_24;

                btn_36.Click += Changebtn_36;

                btn_48.Click += Changebtn_48;

                btn_60.Click += Changebtn_60;
                // Next does not move the pager directly. validateQQInputs first recollects the
                // selection and checks that it is complete.
                btn_next.Click += NextButtonClick;

                // The quote type was just set to equipment in OnCreate, so the repayment branch is
                // taken only if it was changed between OnCreate and OnCreateView.
                if (CommonClass.QuoteType == this.GetString(Resource.String.Repayment))
                {
                    // Both branches call GetFinalSelectedData inside the tab method, so the
                    // selection is collected once more after GetUserPreferences.
                    RepaymentTotalVisiblity();
                }
                else
                {
                    EquipmentTotalVisiblity();
                }

                tv_equipment.Click += (a, b) =>
                {
                    // Switching tabs changes the quote type that later pages read, so
                    // IsQQCalculate is cleared after the tab method has recollected the selection.
                    EquipmentTotalVisiblity();
                    CommonClass.IsQQCalculate = false;
                };

                tv_repayment.Click += (a, b) =>
                {
                    RepaymentTotalVisiblity();
                    CommonClass.IsQQCalculate = false;
                };

                // The credit application amount is cleared, and the inputs are marked as changed,
                // so later pages do not reuse an earlier quote.
                CreditAppCommon.QQApplyCredit_TotalFinanceAmount = string.Empty;
                // This flag is set on every view creation, so later quick-quote pages treat the
                // inputs as new after each rebuild of this page.
                QuickQuoteMdl.isQQInputsChanged = true;
                // Called last, after GetID has bound the views it styles. It has no catch of its
                // own, so its exceptions land in the catch below.
                ApplyFonts();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            // These lines sit outside the try, so the timer is reset and the view is returned even
            // when setup failed part way through.
            UtilMethods.ResetTimer(Activity);
            return this.view;
        }

        #region Events

        /// <summary>
        /// This shows the custom term panel, hides the standard one, clears the custom field and
        /// limits the frequency buttons, then recollects the selection.
        /// </summary>
        public void SelectStandardTerm()
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, GetString(Resource.String.ga_quickquote_use_nonstandard_term));
                // Pannel2 is the same layout that GetID binds as ll_LeaseTerm, so this shows the
                // container that LeaseTerms fills.
                Pannel1.Visibility = ViewStates.Gone;
                Pannel2.Visibility = ViewStates.Visible;
                tv_term_selectall.Visibility = ViewStates.Visible;
                QQSetting.FrequencyVisiblity(false, btn_quarterly, btn_monthly);
                // Clearing the text raises AfterTextChanged with empty text. That call skips every
                // check and stores an empty CommonClass.QQNonStandardTerm.
                edit_nonstandardTerm.Text = "";
                edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.buttonSelect);
                // With the field now empty, the custom term block in GetFinalSelectedData is
                // skipped, so the term list comes only from the term buttons.
                GetFinalSelectedData();
                // This is set after the recollection because the empty-field path in
                // GetFinalSelectedData leaves the flag untouched.
                CommonClass.IsVisibleQQNonStandardTerm = false;

                tv_term_selectall.Visibility = ViewStates.Visible;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
            }
        }

        /// <summary>
        /// Selects the equipment total tab. It swaps the tab colours and the indicator views,
        /// records the quote type in CommonClass, sets the frequency buttons and recollects the
        /// selection.
        /// </summary>
        public void EquipmentTotalVisiblity()
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_equipment_total));
                // green and white are created in GetButtonStringArray. Before that call they are
                // the default Color value.
                tv_equipment.SetTextColor(green);
                tv_repayment.SetTextColor(white);

                // Invisible rather than Gone keeps the hidden indicator's space in the layout.
                view2.Visibility = ViewStates.Invisible;
                view1.Visibility = ViewStates.Visible;
                CommonClass.QuoteType = GetString(Resource.String.Equipment);
                CommonClass.IsRepaymentSelected = false;

                // In equipment mode, the frequency buttons follow the custom term state. Repayment
                // mode always calls FrequencyVisiblity with true.
                if(CommonClass.IsVisibleQQNonStandardTerm)
                {
                    QQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
                }
                else
                {
                    QQSetting.FrequencyVisiblity(false, btn_quarterly, btn_monthly);
                }
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Mirror of EquipmentTotalVisiblity for the repayment tab. Here the frequency buttons are
        /// always passed true, whatever the custom term state.
        /// </summary>
        public void RepaymentTotalVisiblity()
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_repayment_total));
                tv_equipment.SetTextColor(white);

                tv_repayment.SetTextColor(green);

                view2.Visibility = ViewStates.Visible;
                view1.Visibility = ViewStates.Invisible;

                // UserVisibleHint compares this string against the Repayment resource to restore
                // this tab when the page is shown again.
                CommonClass.QuoteType = GetString(Resource.String.Repayment);
                CommonClass.IsRepaymentSelected = true;
                QQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
                GetFinalSelectedData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Starts as an empty object, so SetCommissionMaxValue has a value before any configuration
        /// is read. GetUserPreferences replaces it with the dataset's Pricing, which may be null.
        /// </summary>
        Models.PricingConfig pricingConfig = new Models.PricingConfig();
        /// <summary>
        /// The user's stored lease term list after UtilMethods.AppLeaseTerm has adjusted it for the
        /// non-standard flag. It is then passed to LeaseTerms.
        /// </summary>
        string AppLeaseTerm = string.Empty;

        /// <summary>
        /// Loads the stored configuration and applies defaults. It decides whether custom terms are
        /// allowed, seeds the lease type, term and frequency buttons, and shows or hides the
        /// commission card. It then recollects the selection and applies the default FMW colouring.
        /// </summary>
        public void GetUserPreferences()
        {
            try
            {
                // This stays empty unless user preferences are stored. In that case
                // setGreenDefaultColor below receives an empty active list.
                string strActiveApplicationFMW = string.Empty;
                // Starts as true, so when the configuration has no Pricing section,
                // UtilMethods.AppLeaseTerm is told that non-standard terms are allowed.
                bool IsAllowNonStandard = true;
                // Must run before the other QQSetting calls, which use what it sets up from the
                // context.
                QQSetting.GetId(Context);

                // Only the first call after OnCreate reads the server configuration preferences.
                // Later calls read the quick-quote copy that GetFinalSelectedData writes back.
                // This keeps the user's choices across reloads.
                if (ConfigStatus == true)
                {
                    // The result replaces configSettingsResponce and may be null. The null check
                    // below guards the dataset reads.
                    configSettingsResponce = QQSetting.GettSharedPreferanceConfigData(configSettingPrefs, SellaRen.getConfigData);
                    ConfigStatus = false;
                }
                else
                {
                    configSettingsResponce = QQSetting.GettSharedPreferanceConfigData(QQDataPref, SellaRen.GetQQDataPref);
                }
                // Defaults are applied before the null check, so they are set even when no
                // configuration dataset is stored.
                QQSetting.SetDefaultValueCheck(configSettingsResponce, btn_fmw, btn_monthly, GetString(Resource.String.FMW));
                if (configSettingsResponce != null && configSettingsResponce.ConfigurationDataset != null)
                {
                    // The user preferences may be null even when the dataset exists. In that case
                    // the lease type, term and frequency sections are all skipped.
                    var objConfigData = configSettingsResponce.ConfigurationDataset.UserPreferences;

                    if ((configSettingsResponce.ConfigurationDataset.Pricing != null))
                    {
                        IsAllowNonStandardTerms = configSettingsResponce.ConfigurationDataset.Pricing.AllowNonStandardTerms;
                        // Non-standard terms are allowed only when the flag equals the Y resource.
                        // An empty or missing flag hides the custom term button and disallows
                        // them.
                        if (!string.IsNullOrEmpty(IsAllowNonStandardTerms))
                        {
                            // For example, a flag equal to the Y resource gives true and shows the
                            // custom term button. Any other non-empty text gives false and hides
                            // it.
                            IsAllowNonStandard = IsAllowNonStandardTerms == GetString(Resource.String.Y) ? true : false;
                            btn_selectStdterm.Visibility = IsAllowNonStandardTerms == GetString(Resource.String.Y) ? ViewStates.Visible : ViewStates.Gone;
                        }
                        else
                        {
                            IsAllowNonStandard = false;
                            btn_selectStdterm.Visibility = ViewStates.Gone;
                        }

                    }

                    if (objConfigData != null)
                    {
                        strActiveApplicationFMW = objConfigData.AppLeaseTypeList;
                        // Resolves to the dataset's Pricing, or null when there is none.
                        // SetCommissionMaxValue later receives that value as it stands.
                        pricingConfig = configSettingsResponce.ConfigurationDataset.Pricing != null ? configSettingsResponce.ConfigurationDataset.Pricing : null;


                        #region LeaseType
                        // Each section is guarded on its own, so a missing list leaves that group
                        // of buttons as they were before this call.
                        if (objConfigData.QQLeaseTypes != null)
                        {
                            // The two lease type separator views are passed along with the buttons
                            // and labels. The labels come from GetButtonStringArray.
                            QQSetting.LeaseTypes(objConfigData.QQLeaseTypes, btnLeaseTypeArray, strLeaseTypeArray, objConfigData.AppLeaseTypeList,
                                                            ll_LeaseType, viewArray_LeaseType);
                        }
                        #endregion
                        #region LeaseTerm
                        if (objConfigData.QQLeaseTerms != null)
                        {
                            // The stored lease term list is adjusted by whether non-standard terms
                            // are allowed, before the term buttons are coloured from it.
                            AppLeaseTerm = UtilMethods.AppLeaseTerm(objConfigData.AppLeaseTerm, IsAllowNonStandard);
                            QQSetting.LeaseTerms(objConfigData.QQLeaseTerms, btnLeaseTermArray, strLeaseTermArray, AppLeaseTerm, ll_LeaseTerm, viewArray_LeaseTerm);
                            // AllowMaxTerm comes from the user's term list, or from
                            // CommonClass.CheckTerm when that list is empty. It bounds the custom
                            // term checks in Edit_nonstandardTerm_AfterTextChanged.
                            CommonClass.AllowMaxTerm = QQSetting.GetMaxLeaseTerm(!string.IsNullOrEmpty(objConfigData.AppLeaseTerm) ? objConfigData.AppLeaseTerm : CommonClass.CheckTerm, edit_nonstandardTerm);
                        }
                        #endregion
                        #region Frequencies
                        if (objConfigData.QQFrequencies != null)
                        {
                            // Seeds the monthly and quarterly buttons from the stored frequency
                            // list, using the paired frequency arrays.
                            QQSetting.Frequencies(objConfigData.QQFrequencies, btnFrequenciesArray, strFrequenciesArray, objConfigData.AppPaymentFrequency, ll_Frequency);
                        }

                        #endregion

                    

                    }
                }
                /* Commission start*/
                if (SellaRen.GetQQCommisionSelected != null)
                {
                    // If the preference is missing, the commission card is shown. Hiding uses
                    // Invisible rather than Gone, so the layout keeps its space.
                    if (QQCommission.GetBoolean(SellaRen.GetQQCommisionSelected, true))
                    {
                        // The card is shown again here, because an earlier visit may have left it
                        // Invisible.
                        cardview_seekbar.Visibility = ViewStates.Visible;
                        // Fills the commission text and seek bar from the stored values. The
                        // returned flag replaces Commission, which OnCreate started as true.
                        Commission = QQSetting.GetCommissionValue(Commission, SellaRen.GetQQConfigCommission, QQConfigCommission, SellaRen.GetQQCommission, QQCommission, tv_commision, seekBar, null);
                    }
                    else
                    {
                        cardview_seekbar.Visibility = ViewStates.Invisible;
                    }
                }
                /* Commission end*/
                GetFinalSelectedData();
                // Runs after the recollection, so it reads the CommonClass.leaseType list that was
                // just rebuilt from the buttons.
                QQSetting.setGreenDefaultColor(CommonClass.leaseType, strActiveApplicationFMW, btn_fmw);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Checks every edit of the custom term field. One digit is held as a partial entry.
        /// Complete two-digit values between 13 and AllowMaxTerm that are not standard terms are
        /// accepted. Anything else clears the field, and the result is always stored in
        /// CommonClass.QQNonStandardTerm.
        /// </summary>
        private void Edit_nonstandardTerm_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            try
            {
                // The text is read fresh on each call, so a re-entry caused by clearing the field
                // sees the empty text.
                string NonStandardTerm = edit_nonstandardTerm.Text;
                int numericValue = 0;
                if ((NonStandardTerm != null) && (NonStandardTerm.Length > 0))
                {
                    // Convert.ToInt32 throws on text that is not a whole number or that overflows
                    // Int32. The catch below then marks the quote as not calculated.
                    numericValue = String.IsNullOrEmpty(NonStandardTerm) ? 0 : Convert.ToInt32(NonStandardTerm);

                    // The single-digit limit is the first digit of AllowMaxTerm, with 6 lowered to
                    // 5. For example, 60 gives 6, then 5, and 48 gives 4. It bounds the first
                    // keystroke of a longer term, not the term itself.
                    int tempAllowMaxTerm = !string.IsNullOrEmpty(CommonClass.AllowMaxTerm.ToString()) ? Convert.ToInt16(CommonClass.AllowMaxTerm.ToString().Substring(0, 1)) : 5;
                    // A value of 6 is lowered so that a first digit of 6 is refused. For
                    // AllowMaxTerm 60, the only two-digit term starting with 6 would be 60, which
                    // is a standard term.
                    tempAllowMaxTerm = (tempAllowMaxTerm == 6) ? tempAllowMaxTerm - 1 : tempAllowMaxTerm;

                    // While only one digit is typed, the term is incomplete. The field stays
                    // highlighted and swiping is blocked until a full term is entered. A digit of
                    // 0, or one above the limit, clears the field.
                    if (NonStandardTerm.Length == 1)
                    {
                        // With AllowMaxTerm 60 the limit is 5. Typing 3 is kept as a partial
                        // entry, while typing 7 or 0 clears the field.
                        if (numericValue > 0 && numericValue <= tempAllowMaxTerm)
                        {
                            CommonClass.IsVisibleQQNonStandardTerm = true;
                            CommonClass.IsQQCalculate = false;
                            edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.ButtonSelect_blue);
                            edit_nonstandardTerm.Focusable = true;
                            QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                        }
                        else
                        {
                            // Clearing the field re-enters this handler with empty text before
                            // this call continues.
                            edit_nonstandardTerm.Text = "";
                            NonStandardTerm = "";
                        }
                    }
                    else if ((numericValue >= 13)
                        && (numericValue <= CommonClass.AllowMaxTerm)
                        && (numericValue != 12)
                        && (numericValue != 24)
                        && (numericValue != 36)
                        && (numericValue != 48)
                        && (numericValue != 60))
                    {
                        // The calculated flag is only set when the field is not in its
                        // single-digit editing state. Otherwise the next page would see a stale
                        // result as current.
                        CommonClass.IsQQCalculate = CommonClass.IsVisibleQQNonStandardTerm == true ? false : true;
                        // Continuing the example, typing 3 then 0 gives 30. That is at least 13,
                        // at most 60 and not a standard term, so it reaches this call, which
                        // replaces the term list with 30. Typing 3 then 6 gives 36, which goes to
                        // the clearing branch below instead.
                        GetFinalSelectedData();
                    }
                    else
                    {
                        // Clearing the text raises AfterTextChanged again with empty text. That
                        // second call skips all checks, because the length test fails.
                        edit_nonstandardTerm.Text = "";
                        NonStandardTerm = "";
                    }
                }
                // This stores the field text after any clearing above, so an invalid entry is
                // saved as empty.
                CommonClass.QQNonStandardTerm = edit_nonstandardTerm.Text;


            }
            catch (Exception ex)
            {
                // After any failure, the quote is forced back to not calculated, so the next page
                // recomputes.
                CommonClass.IsQQCalculate = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        #region Others

        /// <summary>
        /// Each term handler passes only its own button to getColorSelction. The frequency handlers
        /// pass the other frequency button as the second argument.
        /// </summary>
        private void Changebtn_12(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_12_months));
                QQSetting.getColorSelction(btn_12, null);
                GetFinalSelectedData();
                // This is set after the recollection and marks any earlier calculated quote as
                // stale.
                CommonClass.IsQQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Changebtn_24(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_24_months));
                QQSetting.getColorSelction(btn_24, null);
                GetFinalSelectedData();
                CommonClass.IsQQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Changebtn_36(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_32_months));
                QQSetting.getColorSelction(btn_36, null);
                GetFinalSelectedData();
                CommonClass.IsQQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Changebtn_48(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_48_months));
                QQSetting.getColorSelction(btn_48, null);
                GetFinalSelectedData();
                CommonClass.IsQQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Changebtn_60(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_60_months));
                QQSetting.getColorSelction(btn_60, null);
                GetFinalSelectedData();
                CommonClass.IsQQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Changebtn_monthly(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_monthly___3__months));
                // The tapped frequency button comes first and the other frequency button second.
                // Changebtn_quarterly passes the same pair in the opposite order.
                QQSetting.getColorSelction(btn_monthly, btn_quarterly);
                GetFinalSelectedData();
                CommonClass.IsQQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Changebtn_quarterly(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_quarterly___1_months));
                QQSetting.getColorSelction(btn_quarterly, btn_monthly);
                GetFinalSelectedData();
                CommonClass.IsQQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void Changebtn_fmw(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_fixed_variable_maximum_fmw));
                // The label argument is FMV, loaded by GetButtonStringArray. That method must
                // therefore have run before this button can be used.
                QQSetting.GetLeaseTypeSelection(btn_fmw, btn_subscription, btn_finance, FMV);
                GetFinalSelectedData();
                CommonClass.IsQQCalculate = false;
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
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_finance));
                QQSetting.GetLeaseTypeSelection(btn_finance, btn_subscription, btn_fmw, Finance);
                GetFinalSelectedData();
                CommonClass.IsQQCalculate = false;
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
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_subscription));
                QQSetting.GetLeaseTypeSelection(btn_subscription, btn_fmw, btn_finance, Subscription);
                GetFinalSelectedData();
                CommonClass.IsQQCalculate = false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Joins the three shared lists with a comma and a space. For example, 12 and 24 give "12,
        /// 24", and an empty list gives an empty string. A null list makes string.Join throw, and
        /// the previous joined strings then stay in place.
        /// </summary>
        public void UserDefaultValues()
        {
            try
            {
                CommonClass.Finleasetype = string.Join(", ", CommonClass.leaseType);
                CommonClass.Finleaseterm = string.Join(", ", CommonClass.leaseTerm);
                CommonClass.listFrequency = string.Join(", ", CommonClass.frequency);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        #endregion
        /// <summary>
        /// Read once, when the fragment object is constructed.
        /// </summary>
        string currentLanguage = DeviceLocale.getLanguage();
        private void NextButtonClick(object sender, EventArgs e)
        {
            validateQQInputs();
        }

        /// <summary>
        /// This recollects the current selection before testing it. Errors are reported in a fixed
        /// order: lease type, then term, then frequency. Only the first missing choice is shown.
        /// </summary>
        public void validateQQInputs()
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, QuickQuoteFragment.TAG, GetString(Resource.String.ga_quickquote_next));
                // Recollecting first makes IsValid and the joined strings reflect the buttons as
                // they are at the moment Next is pressed.
                GetFinalSelectedData();
                CommonClass.IsQQCalculate = false;
                // The pager is moved to the second page only when all three choices are present.
                if (IsValid)
                {
                    CommonClass.isQQFirstScreenValid = true;
                    // Moves the pager to its second page in code. This works whatever swipe
                    // direction is currently allowed.
                    QuickQuotePagerFragment.pager.CurrentItem = 1;
                }
                else
                {
                    if (string.IsNullOrEmpty(CommonClass.Finleasetype))
                    {
                        // The lease type message uses a plain resource. The term and frequency
                        // messages go through GetLocalizationString with two resources.
                        commonErrorMessages.ShowErrorAlertDialog(Activity, GetString(Resource.String.Y_Please_select_at_least_one_lease_type_to_continue), false);
                        QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                        CommonClass.isQQFirstScreenValid = false;
                    }
                    else if (string.IsNullOrEmpty(CommonClass.Finleaseterm))
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity,
                            UtilMethods.GetLocalizationString(GetString(Resource.String.AnErrorOccurred), GetString(Resource.String.Ashoulddselecttleasetermtocontinue)), false);
                        QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                        CommonClass.isQQFirstScreenValid = false;
                    }
                    else if (string.IsNullOrEmpty(CommonClass.listFrequency))
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity,
                            UtilMethods.GetLocalizationString(GetString(Resource.String.invlidFrequency_Error_MSg_android), GetString(Resource.String.AshouldSelectFrequency)), false);
                        QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                        CommonClass.isQQFirstScreenValid = false;

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves the quote uncalculated and the first screen invalid, so the
                // user cannot continue on a half-checked state.
                CommonClass.IsQQCalculate = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                CommonClass.isQQFirstScreenValid = false;
            }
        }

        /// <summary>
        /// Called after every selection change. It rebuilds the term, lease type and frequency
        /// lists and the commission. It applies any custom term, joins the lists, sets IsValid and
        /// the swipe direction, refreshes the commission maximum, and writes the commission text
        /// and configuration to preferences. If SaveData returns null, the lists stay empty and
        /// IsValid keeps its previous value.
        /// </summary>
        public void GetFinalSelectedData()
        {
            try
            {
                // The shared lists are replaced rather than cleared. Lists handed out earlier keep
                // their old contents.
                CommonClass.leaseType = new List<string>();
                CommonClass.leaseTerm = new List<string>();
                CommonClass.frequency = new List<string>();      
                
                // SaveData reads the button arrays by index. Each button array and its string
                // array must stay in the same order.
                resultReturnLists = QQSetting.SaveData(btnLeaseTypeArray, strLeaseTypeArray, btnLeaseTermArray, strLeaseTermArray, btnFrequenciesArray, strFrequenciesArray, null, null);
                /* Commission start*/

                if (resultReturnLists != null)
                {
                    CommonClass.leaseType = resultReturnLists.LeaseTypes;
                    CommonClass.leaseTerm = resultReturnLists.LeaseTerms;
                    CommonClass.frequency = resultReturnLists.Frequencies;
                    // The commission shown on screen is used, unless a stored percentage exists,
                    // which then overrides it.
                    CommonClass.commision = tv_commision.Text != null ? Convert.ToDecimal(tv_commision.Text) : Decimal.Zero;
                    /*Commission and Percentage*/
                    if (SellaRen.SetPercentage != null)
                    {
                        // The default is null, so a missing key leaves the on-screen commission in
                        // place.
                        string passPercent = configSettingPrefs.GetString(SellaRen.SetPercentage, null);
                        if (!string.IsNullOrEmpty(passPercent))
                        {
                            CommonClass.commision = Convert.ToDecimal(passPercent);
                        }
                      
                    }
                    // A custom term of two or more characters replaces every standard term
                    // selection with that single value and switches back to the standard panel. A
                    // single character keeps the custom entry open and blocks swiping.
                    if (edit_nonstandardTerm.Text != "")
                    {
                        // Entries of two or more characters have already passed the checks in
                        // Edit_nonstandardTerm_AfterTextChanged, or were cleared there before this
                        // point.
                        if ((edit_nonstandardTerm.Text.Length != 1))
                        {
                            CommonClass.leaseTerm = new List<string>();
                            // For example, standard selections 12 and 24 become the single term
                            // 30.
                            CommonClass.leaseTerm.Add(edit_nonstandardTerm.Text);
                            Pannel1.Visibility = ViewStates.Visible;
                            Pannel2.Visibility = ViewStates.Gone;
                            QQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
                            edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.buttonSelect);
                            CommonClass.IsVisibleQQNonStandardTerm = false;
                            // The completeness check below sets the swipe direction again in both
                            // of its outcomes, so the direction that stays in place is the one it
                            // chooses.
                            QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                        }
                        else
                        {
                            edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.ButtonSelect_blue);
                            edit_nonstandardTerm.Focusable = true;
                            CommonClass.IsVisibleQQNonStandardTerm = true;
                            QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                            // The first screen is marked invalid while a custom term is
                            // half-typed, even if the other choices are complete.
                            CommonClass.isQQFirstScreenValid = false;
                        }
                    }

                    // The joined strings built here are what the validation below and
                    // validateQQInputs test. An empty list gives an empty string.
                    UserDefaultValues();

                    // All three of lease type, term and frequency must be present before swiping
                    // is allowed and Next can move on.
                    if (!string.IsNullOrEmpty(CommonClass.Finleasetype) && !string.IsNullOrEmpty(CommonClass.Finleaseterm)
                        && !string.IsNullOrEmpty(CommonClass.listFrequency))
                    {
                        IsValid = true;
                        // Both directions are opened only here, once all three joined strings are
                        // non-empty.
                        QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                    }
                    else
                    {
                        IsValid = false;
                        QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                    }

                    // The commission maximum depends on the selected lease types, so it is
                    // refreshed after every selection change.
                    QQSetting.SetCommissionMaxValue(pricingConfig, CommonClass.Finleasetype, seekBar, seekMaxValue);

                    // The commission text is saved on every call, so the last value shown is
                    // restored on the next visit.
                    ISharedPreferencesEditor QQCommissionEditor = QQCommission.Edit();
                    QQCommissionEditor.PutString(SellaRen.GetQQCommission, tv_commision.Text);
                    // Apply updates the in-memory preferences at once and writes them to disk in
                    // the background.
                    QQCommissionEditor.Apply();
                    /*Commission and Percentage*/
                    QQSetting.GetQQUserPreferences(resultReturnLists, configSettingsResponce);
                    // The updated configuration is written to the quick-quote preferences that
                    // GetUserPreferences reads after its first call.
                    QQSetting.SetSharedPreferanceConfigData(configSettingsResponce, QQDataPref, SellaRen.GetQQDataPref);
                }
                /* Commission End*/
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                // A failure at any step marks the first screen invalid, even when the joined
                // strings were built before the failure.
                CommonClass.isQQFirstScreenValid = false;
            }
        }

        #region Binding

        /// <summary>
        /// Binds every view the class uses from the inflated layout and attaches the custom term
        /// text handler. It also posts the delayed tutorial check. It must run before any other
        /// setup method, since they all read these fields.
        /// </summary>
        public void GetID()
        {
            try
            {
                equipmentlayout = view.FindViewById<LinearLayout>(Resource.Id.equipmentlayout);
                repaymentLayout = view.FindViewById<LinearLayout>(Resource.Id.repaymentlayout);
                Pannel1 = view.FindViewById<LinearLayout>(Resource.Id.Pannel1);
                Pannel2 = view.FindViewById<LinearLayout>(Resource.Id.Pannel2);
                PanelSelectedTerm = view.FindViewById<LinearLayout>(Resource.Id.PanelSelectedTerm);
                btn_fmw = view.FindViewById<Button>(Resource.Id.btn_fmw);
                btn_finance = view.FindViewById<Button>(Resource.Id.btn_finance);
                btn_subscription = view.FindViewById<Button>(Resource.Id.btn_subscription);
                btn_monthly = view.FindViewById<Button>(Resource.Id.btn_monthly);
                btn_quarterly = view.FindViewById<Button>(Resource.Id.btn_quarterly);
                btn_12 = view.FindViewById<Button>(Resource.Id.btn_12);
                btn_24 = view.FindViewById<Button>(Resource.Id.btn_24);
                btn_36 = view.FindViewById<Button>(Resource.Id.btn_36);
                btn_48 = view.FindViewById<Button>(Resource.Id.btn_48);
                btn_60 = view.FindViewById<Button>(Resource.Id.btn_60);
                btn_selectStdterm = view.FindViewById<Button>(Resource.Id.btn_selectStdterm);
                btn_next = view.FindViewById<Button>(Resource.Id.btn_next);
                tv_text1 = view.FindViewById<TextView>(Resource.Id.text1);
                tv_text2 = view.FindViewById<TextView>(Resource.Id.text2);
                tv_text3 = view.FindViewById<TextView>(Resource.Id.text3);
                tv_equipment = view.FindViewById<TextView>(Resource.Id.tv_equipment);
                tv_repayment = view.FindViewById<TextView>(Resource.Id.tv_repayment);
                tv_leasetype = view.FindViewById<TextView>(Resource.Id.tv_leasetype);
                tv_term = view.FindViewById<TextView>(Resource.Id.tv_term);
                tv_term_selectall = view.FindViewById<TextView>(Resource.Id.tv_term_selectall);
                tv_select = view.FindViewById<TextView>(Resource.Id.tv_select);
                tv_frequency = view.FindViewById<TextView>(Resource.Id.tv_frequency);
                tv_commision = view.FindViewById<TextView>(Resource.Id.tv_commision);
                tv_comm = view.FindViewById<TextView>(Resource.Id.tv_comm);
                seekBar = view.FindViewById<SeekBar>(Resource.Id.seekBar1);
                seekMaxValue = view.FindViewById<TextView>(Resource.Id.seekMaxValue);
                seekMinValue = view.FindViewById<TextView>(Resource.Id.seekMinValue);
                view1 = view.FindViewById<View>(Resource.Id.view1);
                view2 = view.FindViewById<View>(Resource.Id.view2);
                // The field's layout id is edit_textNoOfMonth. The handler attached two lines
                // below applies to this field.
                edit_nonstandardTerm = view.FindViewById<EditText>(Resource.Id.edit_textNoOfMonth);
                cardview_seekbar = view.FindViewById<CardView>(Resource.Id.cardview_seekbar);
                // setLocalization later sets only the Hint on this field, so it does not raise
                // this handler.
                edit_nonstandardTerm.AfterTextChanged += Edit_nonstandardTerm_AfterTextChanged;
                Arraw = view.FindViewById<TextView>(Resource.Id.arrow);

                #region New LayOut Binding
                ll_LeaseType = view.FindViewById<LinearLayout>(Resource.Id.ll_leasetype);
                // This is the same layout as Pannel2, so LeaseTerms fills the container that the
                // panel toggles show and hide.
                ll_LeaseTerm = view.FindViewById<LinearLayout>(Resource.Id.Pannel2);
                ll_Frequency = view.FindViewById<LinearLayout>(Resource.Id.ll_frequency);
                View1 = view.FindViewById<View>(Resource.Id.view12);
                View2 = view.FindViewById<View>(Resource.Id.view24);
                View3 = view.FindViewById<View>(Resource.Id.view36);
                View4 = view.FindViewById<View>(Resource.Id.view48);
                View5 = view.FindViewById<View>(Resource.Id.view60);
                View_LeaseType1 = view.FindViewById<View>(Resource.Id.view_leasetype1);
                View_LeaseType2 = view.FindViewById<View>(Resource.Id.view_leasetype2);

                // The tutorial waits one second so the views are laid out before it measures them.
                // It only runs if the quick-quote pager is still the fragment in the container.
                Handler handler = new Handler();
                Action myAction = () =>
                {
                    // Activity is null if the fragment was detached during the delay. In that case
                    // nothing is shown.
                    if (Activity != null && UtilMethods.GetTutorialSeenStatus(CommonClass.SeentutorialInQuickQuote) == false)
                    {
                        Android.Support.V4.App.Fragment fragment = Activity.SupportFragmentManager.FindFragmentById(Resource.Id.main_content);
                        if (fragment is QuickQuotePagerFragment)
                        {
                            ShowAppIntro();
                        }
                    }
                };
                handler.PostDelayed(myAction, 1000);
                #endregion
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        #endregion

        /// <summary>
        /// Adds nothing to the base behaviour. Visibility work happens in the UserVisibleHint
        /// setter instead.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
        }

        #region Tutorial

        /// <summary>
        /// Builds three spotlight targets, numbered 1 to 3 of 3. The first and third point at the
        /// lease type label and the second at the repayment tab. It starts them in sequence and
        /// wires their buttons.
        /// </summary>
        private void ShowAppIntro()
        {
            try
            {
                SimpleTarget FirstTarget = new SimpleTargetBuilder(Activity)
                               .SetPoint(tv_leasetype)
                               .SetRadius(0.5f)
                               .SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.LeaseType_H), Resources.GetString(Resource.String.IntroScreen_LeaseType)))
                               .SetSkipButton(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CommonOk), Resources.GetString(Resource.String.Skip)))
                               .SetTargets(3).SetTargetPosition(1)
                               .SetNextButton(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QuickQuoteNext), Resources.GetString(Resource.String.Next)))
                               .SetDescription(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ShortDescriptionLeaseType), Resources.GetString(Resource.String.IntroScreen_LeaseType_text)))
                               .Build();
                SimpleTarget SecondTarget = new SimpleTargetBuilder(Activity)
                                   .SetPoint(tv_repayment)
                                   .SetRadius(tv_repayment.Width / 2)
                                   .SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Repayment_Frequency_H), Resources.GetString(Resource.String.Forgreaterthan1monthlypayments_period_RepaymentFrequency)))
                                   .SetSkipButton(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CommonOk), Resources.GetString(Resource.String.Skip)))
                                   .SetTargets(3)
                                   .SetTargetPosition(2)
                                   .SetNextButton(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QuickQuoteNext), Resources.GetString(Resource.String.Next)))
                                   .SetDescription(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ShortDescriptionRepaymentFrequency), Resources.GetString(Resource.String.IntroScreen_Repayment_Frequency_text)))
                                   .Build();

                SimpleTarget ThirdTarget = new SimpleTargetBuilder(Activity)
                               .SetPoint(tv_leasetype)
                               .SetRadius(0.5f)
                               .SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.SwipingToNextScreen_H), "<-- " + Resources.GetString(Resource.String.Swipe) + " -->"))
                               .SetSkipButton(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ApplyCredit_Ok), Resources.GetString(Resource.String.ContinueText)))
                               .SetTargets(3)
                               .SetTargetPosition(3)
                               .SetDescription(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ShortDescriptionSwipeNextPreviousScreen), Resources.GetString(Resource.String.IntroScreen_SwipingToNextScreen_text)))
                               .Build();
                // Each target animates over one second with a decelerating curve.
                Spotlight spotlight = new SpotlightBuilder(Activity)
                                .SetTargets(FirstTarget, SecondTarget, ThirdTarget)
                                .SetDuration(1000)
                                .SetAnimation(new DecelerateInterpolator(2f))
                                .Start();
                // The seen flag is set as soon as the tutorial starts, so it shows once even if it
                // is skipped or interrupted.
                UtilMethods.SetTutorialSeenStatus(CommonClass.SeentutorialInQuickQuote, true);

                // Skip on any target ends the whole spotlight. Next only finishes the current
                // target and moves on to the next one.
                SecondTarget.SkipButton.Click += (a, b) =>
                {
                    spotlight.FinishSpotlight();
                };
                ThirdTarget.SkipButton.Click += (a, b) =>
                {
                    spotlight.FinishSpotlight();
                };
                FirstTarget.SkipButton.Click += (a, b) =>
                {
                    spotlight.FinishSpotlight();
                };
                SecondTarget.NextButton.Click += (a, b) =>
                {
                    spotlight.FinishTarget();
                };
                ThirdTarget.NextButton.Click += (a, b) =>
                {
                    spotlight.FinishTarget();
                };
                FirstTarget.NextButton.Click += (a, b) =>
                {
                    spotlight.FinishTarget();
                };
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        #endregion

        public void SetButtonFonts()
        {
            try
            {
                // bold holds the Montserrat_Regular resource and regular holds DINPro_Medium.
                // btn_next gets the first and btn_selectStdterm the second.
                string bold = Resources.GetString(Resource.String.Montserrat_Regular);

                string regular = Resources.GetString(Resource.String.DINPro_Medium);

                Button[] arrBtnFonts = { btn_next };
                CustomFontMethods.ApplyFonts_Button(bold, arrBtnFonts);

                Button[] arrBtnFontsterm = { btn_selectStdterm};
                CustomFontMethods.ApplyFonts_Button(regular, arrBtnFontsterm);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Sets every visible label and the custom term hint. Each one takes a localized key
        /// resource as the first argument to GetLocalizationString and a plain resource as the
        /// second.
        /// </summary>
        private void setLocalization()
        {
            try
            {
                tv_equipment.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_equipment), Resources.GetString(Resource.String.Equipment));
                tv_repayment.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_repayment), Resources.GetString(Resource.String.Repayment));
                tv_leasetype.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_leasetype), Resources.GetString(Resource.String.leasetype));
                tv_select.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Please_Select), Resources.GetString(Resource.String.PleaseSelect));
                edit_nonstandardTerm.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Enter_Number_Here), Resources.GetString(Resource.String.EnterNumberHere));
                btn_fmw.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_tab_fmw), Resources.GetString(Resource.String.FMW));
                btn_finance.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_tab_fin), Resources.GetString(Resource.String.Finance));
                btn_subscription.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_tab_sub), Resources.GetString(Resource.String.Subscription));
                tv_frequency.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_frequency), Resources.GetString(Resource.String.Frequency));
                btn_monthly.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_tab_mon), Resources.GetString(Resource.String.Monthly));
                btn_quarterly.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_tab_qua), Resources.GetString(Resource.String.Quarterly));
                tv_comm.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_commission), Resources.GetString(Resource.String.Commission));
                tv_term.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_term), Resources.GetString(Resource.String.quote_Term));
                tv_term_selectall.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_Select_std_term_length), Resources.GetString(Resource.String.EnterNumberOfStds));
                btn_next.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickquote_Next), Resources.GetString(Resource.String.Next));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Loads the label strings and the two tab colours, then builds the parallel button, label
        /// and separator arrays. SaveData, LeaseTypes, LeaseTerms and Frequencies all read these
        /// arrays by index.
        /// </summary>
        public void GetButtonStringArray()
        {
            try
            {
                Subscription = GetString(Resource.String.Subscription);
                FIN = GetString(Resource.String.tab_fin);
                FMV = GetString(Resource.String.FMW);
                MON = GetString(Resource.String.tab_mon);
                QUA = GetString(Resource.String.tab_qua);
                Finance = GetString(Resource.String.Finance);
                Monthly = GetString(Resource.String.Monthly);
                Quarterly = GetString(Resource.String.Quarterly);
                btnselectStdterm = GetString(Resource.String.NonStdTerms);
                btn12 = GetString(Resource.String.btn12);
                btn24 = GetString(Resource.String.btn24);
                btn36 = GetString(Resource.String.btn36);
                btn48 = GetString(Resource.String.btn48);
                btn60 = GetString(Resource.String.btn60);

                // ContextCompat.GetColor returns a packed ARGB int, which the Color constructor
                // then wraps.
                getColorGreen = ContextCompat.GetColor(Context, Resource.Color.common_color);
                green = new Android.Graphics.Color((int)getColorGreen);
                getColorWhite = ContextCompat.GetColor(Context, Resource.Color.White);
                white = new Android.Graphics.Color((int)getColorWhite);

                // Button and string arrays are paired by index. Reordering one without the other
                // would record the wrong lease type, term or frequency.
                btnLeaseTypeArray = new Button[] { btn_fmw, btn_finance, btn_subscription };
                strLeaseTypeArray = new string[] { FMV, Finance, Subscription };
                // Index 5 pairs btn_selectStdterm with the NonStdTerms string, so the custom term
                // button takes part in term collection like the standard term buttons.
                btnLeaseTermArray = new Button[] { btn_12, btn_24, btn_36, btn_48, btn_60, btn_selectStdterm };
                strLeaseTermArray = new string[] { btn12, btn24, btn36, btn48, btn60, btnselectStdterm };
                btnFrequenciesArray = new Button[] { btn_monthly, btn_quarterly };
                strFrequenciesArray = new string[] { Monthly, Quarterly };
                LeaseType = Resources.GetString(Resource.String.leasetype);
                // There are five separator views, one per standard term. The custom term button at
                // index 5 of the term array has no separator.
                viewArray_LeaseTerm = new View[] { View1, View2, View3, View4, View5 };
                viewArray_LeaseType = new View[] { View_LeaseType1, View_LeaseType2 };
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);

            }

        }

        /// <summary>
        /// Creates the fragment with an empty arguments bundle. All state comes from shared
        /// preferences and CommonClass, not from arguments.
        /// </summary>
        public static QuickQuoteFragment NewInstance()
        {
            var detailsFrag = new QuickQuoteFragment { Arguments = new Android.OS.Bundle() };
            return detailsFrag;
        }

        /// <summary>
        /// The pager sets this property when the page is shown or hidden. When it is shown, the
        /// timer is reset, the swipe direction is set from IsQQCalculate, and the stored quote type
        /// tab is applied again.
        /// </summary>
        public override bool UserVisibleHint
        {
            get
            {
                return base.UserVisibleHint;
            }
            set
            {
                try
                {
                    base.UserVisibleHint = value;

                    // Nothing runs when the page is hidden, apart from storing the value in the
                    // base class.
                    if (value.Equals(true))
                    {
                        UtilMethods.ResetTimer(Activity);

                        // When the page becomes visible, swiping both ways is allowed only if a
                        // calculation is current. Otherwise only the right direction is allowed.
                        if (CommonClass.IsQQCalculate)
                        {
                            QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                        }
                        else
                        {
                            QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.right);
                        }
                        // The fields can be null if the visibility hint arrives before
                        // OnCreateView has bound the views.
                        if (tv_equipment != null && tv_repayment != null)
                        {
                            if (CommonClass.QuoteType == this.GetString(Resource.String.Repayment))
                            {
                                // This also recollects the selection, so the swipe direction set
                                // just above can be replaced by the completeness check in
                                // GetFinalSelectedData.
                                RepaymentTotalVisiblity();
                            }
                            else if (CommonClass.QuoteType == this.GetString(Resource.String.Equipment))
                            {
                                try
                                {
                                    // The static field is null until GetID has run in some
                                    // instance.
                                    if (edit_nonstandardTerm != null)
                                    {
                                        // A stored custom term keeps the standard panel and both
                                        // frequencies shown when the page is revisited in
                                        // equipment mode.
                                        if (edit_nonstandardTerm.Text != "")
                                        {
                                            Pannel1.Visibility = ViewStates.Visible;
                                            Pannel2.Visibility = ViewStates.Gone;
                                            QQSetting.FrequencyVisiblity(true, btn_quarterly, btn_monthly);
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
                                catch (Exception e)
                                {
                                    AppLoggerDroid.TrackErrorWithException(Activity, e);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    AppLoggerDroid.TrackErrorWithException(Activity, e);
                }
            }
        }

        /// <summary>
        /// Applies the regular, bold and light typefaces to the labels, buttons, custom term field
        /// and seek bar maximum. It has no catch of its own, so callers must handle its exceptions.
        /// </summary>
        public void ApplyFonts()
        {
            string bold = Resources.GetString(Resource.String.Montserrat_Regular);
            string regular = Resources.GetString(Resource.String.DINPro_Medium);
            string light = Resources.GetString(Resource.String.DINPro_Light);
            string regular_Text = Resources.GetString(Resource.String.DINPro_Regular);

            TextView[] arrlabelFonts = { tv_equipment, tv_repayment, tv_commision, tv_leasetype, tv_term, tv_std, tv_terms, tv_frequency, tv_comm, Arraw,
                tv_text1 , tv_text2, tv_text3};

            // tv_std and tv_terms are not bound by GetID, so they are still null when this array
            // is built.
            CustomFontMethods.ApplyFonts_TextView(regular_Text, arrlabelFonts);


            Button[] arrBtnStd = { btn_selectStdterm };
            CustomFontMethods.ApplyFonts_Button(regular, arrBtnStd);

            EditText[] arrBtnedit_nonstandardTerm = { edit_nonstandardTerm };
            CustomFontMethods.ApplyFonts_EditText(regular, arrBtnedit_nonstandardTerm);

            Button[] arrBtnshow_hide = { btn_show, btn_hide };
            CustomFontMethods.ApplyFonts_Button(regular_Text, arrBtnshow_hide);

            TextView[] arrlabelTextFonts = { tv_select, btn_next };
            CustomFontMethods.ApplyFonts_TextView(bold, arrlabelTextFonts);

            TextView[] arrlabelSeekValue = { seekMaxValue };
            CustomFontMethods.ApplyFonts_TextView(light, arrlabelSeekValue);
        }

        #endregion
        /// <summary>
        /// Created before OnCreate runs. It is replaced by each GetUserPreferences load, and
        /// written to QQDataPref by GetFinalSelectedData.
        /// </summary>
        private ConfigSettingsResponse configSettingsResponce = new ConfigSettingsResponse();

        /*Create for tenor comparison button color change*/
        Button[] btnLeaseTypeArray, btnLeaseTermArray, btnFrequenciesArray;
        /// <summary>
        /// Each string array lines up by index with the button array of the same group, as built in
        /// GetButtonStringArray.
        /// </summary>
        string[] strLeaseTypeArray, strLeaseTermArray, strFrequenciesArray;

        int getColorGreen, getColorWhite;
        /// <summary>
        /// Tab text colours used by EquipmentTotalVisiblity and RepaymentTotalVisiblity. They are
        /// set from the colour resources in GetButtonStringArray.
        /// </summary>
        Android.Graphics.Color green, white;

        string[] termSplit;

        #region New LayOUt Code
        /// <summary>
        /// Separator views passed to LeaseTerms and LeaseTypes: five for the standard terms and two
        /// for the lease types.
        /// </summary>
        View[] viewArray_LeaseTerm, viewArray_LeaseType;

        #endregion
    }
}
