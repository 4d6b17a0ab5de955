/*
 * Shows and edits the quick-quote settings: the selected lease types, lease terms and payment
 * frequencies, a commission value chosen on a seek bar, and a switch whose state is stored as the
 * commission's quick-quote flag. OnCreate opens four private shared-preference stores.
 * OnCreateView then inflates the layout, looks up the views, sets localized texts, groups the
 * buttons into arrays paired with resource strings, and restores the saved state through the
 * shared ConfigSettingCommonCode helper. Button taps only change selection state through that
 * helper. Nothing is written until Save, which turns the button states back into lists, merges
 * them into the loaded configuration, writes it to two stores, stores the commission text and
 * switch state, and then swaps in SettingFragments. Back and Cancel swap in SettingFragments
 * without saving.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FastPass.Models;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.fragments
{
    public class QuickQuoteSettingsFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Root of the inflated layout; findIDs looks up every child view inside it, so it must be
        /// set before findIDs runs.
        /// </summary>
        private View view;
        private ImageView iv_back;
        private TextView tv_cmmissionprogress;
        private Android.Widget.TextView seekMaxValue;
        private TextView tv_leasetype, tv_frequency, tv_term, tv_commission, tv_visibleinquickquote, tv_quickquotesettings, tv_term_selectall;
        private TextView seekMinValue;
        private Switch togle_visible_in_quickquote;
        private Button btn_12, btn_24, btn_36, btn_48, btn_60, btn_monthly, btn_quarterly, btn_finance, btn_subscription, btn_fmw, btn_save, btn_cancel;
        private SeekBar seekBar;
        string currentLanguage = FastPass.Droid.androidutils.DeviceLocale.getLanguage();
        /// <summary>
        /// Commission text last read from the QQConfigCommission store; it stays "0" until
        /// GetUserPreferences finds a stored value.
        /// </summary>
        string commisionProgressValue = "0";
        public static string TAG = "QuickQuote Setting";
        /// <summary>
        /// Shared helper that colors selections, reads the configuration from preferences, turns
        /// button states into lists and writes them back; every selection and save step here goes
        /// through it.
        /// </summary>
        FastPass.Droid.view.customviews.ConfigSettingCommonCode QQSetting = new FastPass.Droid.view.customviews.ConfigSettingCommonCode();
        /// <summary>
        /// Configuration loaded in GetUserPreferences. Btn_save_Click updates this same object and
        /// writes it back, so a save merges into what was loaded rather than building a new
        /// configuration.
        /// </summary>
        FastPass.Models.ConfigSettingsResponse configSettingsResponce = new FastPass.Models.ConfigSettingsResponse();
        FastPass.Droid.view.customviews.ResultReturnLists resultReturnLists = new FastPass.Droid.view.customviews.ResultReturnLists();
        double commission = 0.0;
        string Subscription, FIN, Finance, FMV, MON, Monthly, Quarterly, QUA, btn12, btn24, btn36, btn48, btn60;
        FastPass.Models.PricingConfig pricingConfig = new PricingConfig();
        /// <summary>
        /// Define All buttons array and it's String values
        /// </summary>
        private Button[] btnLeaseTypeArray, btnLeaseTermArray, btnFrequenciesArray;
        /// <summary>
        /// Each string array is parallel to the button array of the same group: index i of
        /// strLeaseTypeArray names the button at index i of btnLeaseTypeArray. GetButtonStringArray
        /// fills both in matching order.
        /// </summary>
        private String[] strLeaseTypeArray, strLeaseTermArray, strFrequenciesArray;
        string termsText;
        string[] termSplit, strFontArray;
        /// <summary>
        /// Four separate private preference files. The configuration is stored in
        /// configSettingPrefs and QQDataPref. The commission text is stored in both QQCommission
        /// and QQConfigCommission, and only QQCommission also holds the visibility flag.
        /// </summary>
        private ISharedPreferences configSettingPrefs, QQCommission, QQDataPref, QQConfigCommission;
        /// <summary>
        /// Created fresh on each Save and applied at the end of it.
        /// </summary>
        ISharedPreferencesEditor QQCommissioneditor, ConfigCommissioneditor;
        String fnt_Light, fnt_Semibold;
        private LinearLayout ll_LeaseType, ll_LeaseTerm, ll_Frequency;
        private View View1, View2, View3, View4, View5, View_LeaseType1, View_LeaseType2;
        /// <summary>
        /// Divider views next to the term and lease-type buttons, handed to the helper along with
        /// the buttons so it can lay out the rows.
        /// </summary>
        private View[] viewArray_LeaseTerm, viewArray_LeaseType;
        /// <summary>
        /// Card holding the commission controls; GetUserPreferences shows it or hides it (as
        /// Invisible, so it keeps its space) from the stored flags.
        /// </summary>
        public CardView CommissionVisibility;
        /// <summary>
        /// Runs before OnCreateView, so the preference stores and font names are ready when the
        /// view is built and restored. Any failure here is logged and swallowed, which leaves those
        /// fields null for the later steps.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                configSettingPrefs = Android.App.Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
                QQDataPref = Android.App.Application.Context.GetSharedPreferences(SellaRen.QQDataPref, FileCreationMode.Private);
                QQCommission = Android.App.Application.Context.GetSharedPreferences(SellaRen.QQCommission, FileCreationMode.Private);
                QQConfigCommission = Android.App.Application.Context.GetSharedPreferences(SellaRen.QQConfigCommission, FileCreationMode.Private);
                fnt_Light = Resources.GetString(Resource.String.font_family_light);
                fnt_Semibold = Resources.GetString(Resource.String.font_family_SemiBold);
                FastPass.Droid.androidutils.UtilMethods.ResetTimer(Activity);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Builds the screen in a fixed order. findIDs must come before anything that touches a
        /// view. GetButtonStringArray must come after findIDs because it copies the button
        /// references into arrays. GetUserPreferences must come after GetButtonStringArray because
        /// it reads those arrays.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Inflation sits outside the try block, so a layout failure propagates to the caller
            // instead of being logged.
            view = inflater.Inflate(Resource.Layout.Activity_QuickQuoteSettings, container, false);
            try
            {
                findIDs();
                setLocalization();
                SetButtonFonts();
                // Removing the handler before adding it keeps one handler per tap if this line
                // runs again on the same image view. The other buttons come from this fresh
                // inflation, so they only ever get a single +=.
                iv_back.Click -= Iv_back_Click;
                iv_back.Click += Iv_back_Click;
                btn_12.Click += Btn_12_Click;
                btn_24.Click += Btn_24_Click;
                btn_36.Click += Btn_36_Click;
                btn_48.Click += Btn_48_Click;
                btn_60.Click += Btn_60_Click;
                btn_monthly.Click += Btn_monthly_Click;
                btn_quarterly.Click += Btn_quarterly_Click;
                btn_cancel.Click += Btn_cancel_Click;
                btn_fmw.Click += Changebtn_fmw;
                btn_finance.Click += Changebtn_finance;
                btn_subscription.Click += Changebtn_subscription;
                btn_save.Click += Btn_save_Click;
                GetButtonStringArray();
                GetUserPreferences();
                // Hands the seek bar and its min and max labels to the helper together with the
                // configuration preferences; the three trailing arguments are null on this screen.
                // This runs after GetUserPreferences has already applied any stored commission to
                // the seek bar.
                QQSetting.defaultCommission(configSettingPrefs, seekBar, seekMaxValue, seekMinValue, null, null, null);
                seekBar.ProgressChanged += (object sender, SeekBar.ProgressChangedEventArgs e) =>
                {
                    // Only drags by the user update the label. Programmatic changes, such as the
                    // restore in GetUserPreferences, leave the text that was set from the stored
                    // value alone.
                    if (e.FromUser)
                    {
                        // Each seek-bar step is half a unit: progress 7 shows as 3.5 and progress
                        // 10 as 5.
                        double seekBarProgressValues = (double)e.Progress / 2;
                        tv_cmmissionprogress.Text = seekBarProgressValues.ToString();
                        AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.as_seekbar_change));
                    }
                };
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            // Called again after setup, whether or not setup threw, just before the view is
            // returned.
            FastPass.Droid.androidutils.UtilMethods.ResetTimer(Activity);
            return view;
        }
        /// <summary>
        /// to get user preferences to show text and buttons selection
        /// </summary>
        public void GetUserPreferences()
        {
            try
            {
                // Hands the current context to the helper before it reads any preferences.
                QQSetting.GetId(Context);
                configSettingsResponce = QQSetting.GettSharedPreferanceConfigData(configSettingPrefs, FastPass.Utilities.SellaRen.getConfigData);
                // Runs before the null checks below, with the FMV and monthly buttons and a
                // default string, so it is called with whatever the load returned.
                QQSetting.SetDefaultValueCheck(configSettingsResponce, btn_fmw, btn_monthly, GetString(Resource.String.DefaultString));
                if (configSettingsResponce != null)
                {
                    if (configSettingsResponce.ConfigurationDataset != null)
                    {
                        UserPreferences userPreferences;
                        userPreferences = configSettingsResponce.ConfigurationDataset.UserPreferences;
                        if (userPreferences != null)
                        {
                            // Keeps the pricing section of the loaded configuration, or null when
                            // it has none.
                            pricingConfig = configSettingsResponce.ConfigurationDataset.Pricing != null ? configSettingsResponce.ConfigurationDataset.Pricing : null;

                            // Changes for QQ Lease Types
                            if (userPreferences.QQLeaseTypes != null)
                            {
                                // Applies the saved quick-quote lease types to the three
                                // lease-type buttons. The application-level lease type list and
                                // the divider views are passed along with them.
                                QQSetting.LeaseTypes(userPreferences.QQLeaseTypes, btnLeaseTypeArray, strLeaseTypeArray, userPreferences.AppLeaseTypeList, ll_LeaseType , viewArray_LeaseType);
                            }

                            //QQ Lease Terms
                            if (userPreferences.QQLeaseTerms != null)
                            {
                                // A non-null term list is applied to the five term buttons.
                                // Otherwise the else branch calls GetQQButtonSelection with the
                                // null list and a false flag.
                                QQSetting.LeaseTerms(userPreferences.QQLeaseTerms, btnLeaseTermArray, strLeaseTermArray, userPreferences.AppLeaseTerm, ll_LeaseTerm , viewArray_LeaseTerm);
                            }
                            else
                            {
                                QQSetting.GetQQButtonSelection(userPreferences.QQLeaseTerms, btnLeaseTermArray, strLeaseTermArray, userPreferences.AppLeaseTerm , ll_LeaseTerm, viewArray_LeaseTerm, false , null);
                            }


                            // Changes for QQ  Frequencies
                            if (userPreferences.QQFrequencies != null)
                            {
                                // Frequencies are only restored when a list is stored; with none,
                                // the monthly and quarterly buttons keep whatever
                                // SetDefaultValueCheck gave them.
                                QQSetting.Frequencies(userPreferences.QQFrequencies, btnFrequenciesArray, strFrequenciesArray, userPreferences.AppPaymentFrequency, ll_Frequency);
                            }
                            List<string> appLeaseTypesList = new List<string>();
                            // Reads the now-selected lease-type buttons back as strings, using the
                            // parallel string array, so the default color can be checked against
                            // the application's lease type list.
                            appLeaseTypesList = QQSetting.GetStringList(btnLeaseTypeArray, appLeaseTypesList, strLeaseTypeArray);
                            QQSetting.setGreenDefaultColor(appLeaseTypesList, userPreferences.AppLeaseTypeList, btn_fmw);
                        }
                    }
                }

                if (FastPass.Utilities.SellaRen.GetQQConfigCommission != null)
                {
                    // The stored commission uses a null default, so a missing or empty value skips
                    // the restore and leaves the label and seek bar as they were.
                    commisionProgressValue = QQConfigCommission.GetString(FastPass.Utilities.SellaRen.GetQQConfigCommission, null);
                    if (!string.IsNullOrEmpty(commisionProgressValue))
                    {
                        tv_cmmissionprogress.Text = commisionProgressValue;
                        // The helper turns the stored text into seek-bar steps.
                        // IncrementProgressBy adds that amount to the current progress rather than
                        // setting it outright.
                        int progress = QQSetting.GetSeekBarValue(commisionProgressValue);
                        seekBar.IncrementProgressBy(progress);
                    }
                }
                if (FastPass.Utilities.SellaRen.GetQQCommisionSelected != null)
                {
                    // A missing flag defaults to true, so a user who has never saved sees the
                    // switch on and the commission card visible.
                    if (QQCommission.GetBoolean(SellaRen.GetQQCommisionSelected, true) == true)
                    {
                        togle_visible_in_quickquote.Checked = true;
                        CommissionVisibility.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        // With the switch off, the card's visibility follows a separate flag in
                        // the configuration store, which also defaults to true. Only an explicit
                        // false there hides the card.
                        if (SellaRen.GetToggleSelectionVisibility != null && configSettingPrefs.GetBoolean(SellaRen.GetToggleSelectionVisibility, true) == true)
                        {
                            CommissionVisibility.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            CommissionVisibility.Visibility = ViewStates.Invisible;
                        }
                        togle_visible_in_quickquote.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// save user's selected buttons and commission values to shared preferences
        /// </summary>
        private void Btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.ga_save_Event));
                QQCommissioneditor = QQCommission.Edit();
                ConfigCommissioneditor = QQConfigCommission.Edit();
                try
                {
                    // Converts the current button states of all three groups into lists, using the
                    // parallel string arrays for their names; the last two arguments are unused on
                    // this screen.
                    resultReturnLists = QQSetting.SaveData(btnLeaseTypeArray, strLeaseTypeArray, btnLeaseTermArray, strLeaseTermArray, btnFrequenciesArray, strFrequenciesArray, null, null);
                    if (resultReturnLists != null)
                    {
                        // Merges the new lists into the configuration loaded at startup, then
                        // writes the same object to both the configuration store and the
                        // quick-quote data store under their own keys.
                        QQSetting.GetQQUserPreferences(resultReturnLists, configSettingsResponce);
                        QQSetting.SetSharedPreferanceConfigData(configSettingsResponce, configSettingPrefs, SellaRen.getConfigData);
                        QQSetting.SetSharedPreferanceConfigData(configSettingsResponce, QQDataPref, SellaRen.GetQQDataPref);
                    }
                }
                catch (Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(Activity, ex);
                }
                try
                {
                    // An empty label is stored as "0", so later restores always find a number. For
                    // example, a label reading "3.5" is stored as-is in both commission stores.
                    if (tv_cmmissionprogress.Text != "")
                    {
                        QQCommissioneditor.PutString(SellaRen.GetQQCommission, tv_cmmissionprogress.Text);
                        ConfigCommissioneditor.PutString(SellaRen.GetQQConfigCommission, tv_cmmissionprogress.Text);
                    }
                    else
                    {
                        QQCommissioneditor.PutString(SellaRen.GetQQCommission, "0");
                        ConfigCommissioneditor.PutString(SellaRen.GetQQConfigCommission, "0");
                    }
                    // The switch state is written only to QQCommission, which is the flag
                    // GetUserPreferences reads to decide the switch and card visibility.
                    if (togle_visible_in_quickquote.Checked == true)
                    {
                        QQCommissioneditor.PutBoolean(SellaRen.GetQQCommisionSelected, true);
                    }
                    else
                    {
                        QQCommissioneditor.PutBoolean(SellaRen.GetQQCommisionSelected, false);
                    }
                    // Apply updates the in-memory preferences at once and writes to disk in the
                    // background, so values read right after navigating already see the change.
                    ConfigCommissioneditor.Apply();
                    QQCommissioneditor.Apply();
                    GoSettingFragment();
                }
                catch (Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(Activity, ex);
                }
            }
            catch (Exception ex)
            {

                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Replaces whatever fragment is in the framelayout container with a new SettingFragments.
        /// The transaction is not added to the back stack, so the back key does not return to this
        /// screen through it. Commit schedules the swap rather than doing it at once.
        /// </summary>
        public void GoSettingFragment()
        {
            try
            {
                Android.Support.V4.App.FragmentTransaction fragTransaction = FragmentManager.BeginTransaction();
                SettingFragments settingFragments = new SettingFragments();
                fragTransaction.Replace(Resource.Id.framelayout, settingFragments);
                fragTransaction.Commit();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Monthly and quarterly are passed to the helper as a pair, each naming the other, so the
        /// helper gets both buttons of the frequency group.
        /// </summary>
        private void Btn_quarterly_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.as_quarterly));
                QQSetting.getColorSelction(btn_quarterly, btn_monthly);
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
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.as_monthly));
                QQSetting.getColorSelction(btn_monthly, btn_quarterly);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Each term button passes null as its partner, so term buttons are handled one at a time
        /// with no paired button, unlike the frequency pair.
        /// </summary>
        private void Btn_60_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.as_60Months));
                QQSetting.getColorSelction(btn_60, null);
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
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.as_48Months));
                QQSetting.getColorSelction(btn_48, null);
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
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.as_36months));
                QQSetting.getColorSelction(btn_36, null);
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
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.as_24months));
                QQSetting.getColorSelction(btn_24, null);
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
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.as_12months));
                QQSetting.getColorSelction(btn_12, null);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Each lease-type button passes the other two buttons and the resource string for its own
        /// type (FMV here) to the helper.
        /// </summary>
        private void Changebtn_fmw(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.ga_FMV_Event));
                QQSetting.GetLeaseTypeSelection(btn_fmw, btn_subscription, btn_finance, FMV);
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
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.ga_Finance_Event));
                QQSetting.GetLeaseTypeSelection(btn_finance, btn_subscription, btn_fmw, Finance);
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
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.ga_Subscription_Event));
                QQSetting.GetLeaseTypeSelection(btn_subscription, btn_fmw, btn_finance, Subscription);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Leaves the screen without saving; any selections changed on screen are dropped, because
        /// only Btn_save_Click writes them.
        /// </summary>
        private void Iv_back_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.as_back));
                GoSettingFragment();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Same as Back: logs the event and swaps in SettingFragments without writing anything.
        /// </summary>
        private void Btn_cancel_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.as_cancel));
                GoSettingFragment();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// add values to ids
        /// </summary>
        private void findIDs()
        {
            try
            {
                tv_leasetype = view.FindViewById<TextView>(Resource.Id.textviewleasetype);
                tv_frequency = view.FindViewById<TextView>(Resource.Id.textviewfrequency);
                tv_term = view.FindViewById<TextView>(Resource.Id.textviewterm);
                tv_commission = view.FindViewById<TextView>(Resource.Id.textviewcommission);
                tv_visibleinquickquote = view.FindViewById<TextView>(Resource.Id.textviewvisibleinquickquote);
                iv_back = view.FindViewById<ImageView>(Resource.Id.img_LCEdit_EdForm_Back);

                btn_12 = view.FindViewById<Button>(Resource.Id.btn_12months);
                btn_24 = view.FindViewById<Button>(Resource.Id.btn_24Months);
                btn_36 = view.FindViewById<Button>(Resource.Id.btn_36Months);
                btn_48 = view.FindViewById<Button>(Resource.Id.btn_48Months);
                btn_60 = view.FindViewById<Button>(Resource.Id.btn_60Months);
                btn_monthly = view.FindViewById<Button>(Resource.Id.btn_monthly);
                btn_quarterly = view.FindViewById<Button>(Resource.Id.btn_quarterly);
                seekBar = view.FindViewById<SeekBar>(Resource.Id.seekbar);
                seekMaxValue = view.FindViewById<TextView>(Resource.Id.textview_seekmaxvalue);
                seekMinValue = view.FindViewById<TextView>(Resource.Id.textview_seekminvalue);
                btn_fmw = view.FindViewById<Button>(Resource.Id.btn_fmw);
                btn_finance = view.FindViewById<Button>(Resource.Id.btn_finance);
                btn_subscription = view.FindViewById<Button>(Resource.Id.btn_subscription);
                tv_cmmissionprogress = view.FindViewById<TextView>(Resource.Id.textview_commissionprogress);
                btn_save = view.FindViewById<Button>(Resource.Id.btn_save);
                btn_cancel = view.FindViewById<Button>(Resource.Id.btn_cancel);
                togle_visible_in_quickquote = view.FindViewById<Switch>(Resource.Id.toggle_visible_in_quickquote);                
                tv_term_selectall = view.FindViewById<TextView>(Resource.Id.textView_term_selectall);
                CommissionVisibility = view.FindViewById<CardView>(Resource.Id.cardView3);

                ll_LeaseType = view.FindViewById<LinearLayout>(Resource.Id.ll_LeaseType);
                ll_LeaseTerm = view.FindViewById<LinearLayout>(Resource.Id.ll_LeaseTerm);
                ll_Frequency = view.FindViewById<LinearLayout>(Resource.Id.ll_Frequency);
                View1 = view.FindViewById<View>(Resource.Id.view12M);
                View2 = view.FindViewById<View>(Resource.Id.view24M);
                View3 = view.FindViewById<View>(Resource.Id.view36M);
                View4 = view.FindViewById<View>(Resource.Id.view48M);
                View5 = view.FindViewById<View>(Resource.Id.view60M);
                View_LeaseType1 = view.FindViewById<View>(Resource.Id.view_Lease1);
                View_LeaseType2 = view.FindViewById<View>(Resource.Id.view_Lease2);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// set fonts
        /// </summary>
        public void SetButtonFonts()
        {
            try
            {
                string montserratSemibold = Resources.GetString(Resource.String.font_family_mediumPlus);
                Button[] btnArray = { btn_save, btn_cancel };
                FastPass.Droid.view.customviews.CustomFontMethods.ApplyFonts_Button(montserratSemibold, btnArray);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// set localized texts
        /// </summary>
        void setLocalization()
        {
            try
            {
                tv_leasetype.Text = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_LeaseType), Resources.GetString(Resource.String.str_leasetype));
                tv_frequency.Text = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_Frequencyz), Resources.GetString(Resource.String.str_frequency));
                btn_fmw.Text = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_fmv), Resources.GetString(Resource.String.str_fmv));
                btn_finance.Text = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_Finance), Resources.GetString(Resource.String.str_Finance));
                btn_subscription.Text = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_subscription), Resources.GetString(Resource.String.str_subscription));
                btn_monthly.Text = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_monthly), Resources.GetString(Resource.String.str_monthly));
                btn_quarterly.Text = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_quartely), Resources.GetString(Resource.String.str_quarterly));
                tv_commission.Text = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_commission), Resources.GetString(Resource.String.as_commission));
                tv_visibleinquickquote.Text = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_toggle_visibleinquickquote), Resources.GetString(Resource.String.str_toggle_visibleinquickquote));
                btn_save.Text = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_save), Resources.GetString(Resource.String.ApplyButton));
                btn_cancel.Text = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_cancel), Resources.GetString(Resource.String.as_cancel));
                termsText = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.str_erc_term_lasall), Resources.GetString(Resource.String.as_term));
                // The first word goes to the term heading and everything after the first space to
                // the select-all label. For example, "Term Select all" gives "Term" and "Select
                // all". With no space, IndexOf returns -1 and Remove(0, 0) keeps the whole text,
                // so both views show the same string.
                termSplit = termsText.Split(' ');
                tv_term.Text = termSplit[0];
                tv_term_selectall.Text = termsText.Remove(0, termsText.IndexOf(' ') + 1);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Flip Flop String array
        /// </summary>
        public void GetButtonStringArray()
        {
            try
            {
                Subscription = Resources.GetString(Resource.String.as_subscription);
                FIN = Resources.GetString(Resource.String.str_FIN);
                Finance = Resources.GetString(Resource.String.as_finance);
                FMV = Resources.GetString(Resource.String.as_fmw);
                MON = Resources.GetString(Resource.String.str_MON);
                QUA = Resources.GetString(Resource.String.str_QUA);
                Monthly = Resources.GetString(Resource.String.as_monthly);
                Quarterly = Resources.GetString(Resource.String.as_quarterly);

                btn12 = Resources.GetString(Resource.String.str_btn_12);
                btn24 = Resources.GetString(Resource.String.str_btn_24);
                btn36 = Resources.GetString(Resource.String.str_btn_36);
                btn48 = Resources.GetString(Resource.String.str_btn_48);
                btn60 = Resources.GetString(Resource.String.str_btn_60);

                // The lease-type order FMV, Finance, Subscription must match strLeaseTypeArray on
                // the next line.
                btnLeaseTypeArray = new Button[] { btn_fmw, btn_finance, btn_subscription };
                strLeaseTypeArray = new string[] { FMV, Finance, Subscription };
                // Terms run from 12 to 60 in both arrays, and the divider array below follows the
                // same order.
                btnLeaseTermArray = new Button[] { btn_12, btn_24, btn_36, btn_48, btn_60 };
                strLeaseTermArray = new string[] { btn12, btn24, btn36, btn48, btn60 };
                btnFrequenciesArray = new Button[] { btn_monthly, btn_quarterly };
                strFrequenciesArray = new string[] { Monthly, Quarterly };

                // Font names come from OnCreate, so this array is only filled correctly when
                // OnCreate has run first.
                strFontArray = new string[] { fnt_Light, fnt_Semibold };
                viewArray_LeaseTerm = new View[] { View1, View2, View3, View4, View5 };
                viewArray_LeaseType = new View[] { View_LeaseType1, View_LeaseType2 };
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
    }
}
