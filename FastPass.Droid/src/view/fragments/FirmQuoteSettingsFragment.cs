/*
 * Drives a settings screen where the user picks lease types, lease terms, payment frequency and
 * program types with toggle-style buttons, sets a commission with a seek bar, and sets whether
 * commission is visible. OnCreate opens the shared-preference files. OnCreateView inflates the
 * layout, binds the views, localizes the labels, wires the click handlers, seeds the seek bar,
 * builds index-matched button/label arrays and then restores the saved state, in that order,
 * because each later step reads fields the earlier ones set. Save hands the arrays to
 * ConfigSettingCommonCode, writes the config and the commission, program and toggle values back to
 * preferences, and returns to SettingFragments. Back and cancel return without saving.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Models;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;
using Newtonsoft.Json;
using System;
using static Android.Widget.SeekBar;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// Every view field below is null until FindIDs runs inside OnCreateView, so any handler or
    /// helper that touches them depends on that call having succeeded.
    /// </summary>
    public class FirmQuoteSettingsFragment : Fragment
    {
        /// <summary>
        /// Starts as "0". GetUserPreferences overwrites it with the stored commission text, which
        /// is null when the key has never been written; in that case the restore step skips it.
        /// </summary>
        string commisionProgressValue = "0";
        private View view;
        ImageView iv_back;
        Switch togle_visible_in_firmquote;
        /// <summary>
        /// On save, FQSetting.SaveData reads the user's choices back from these buttons through the
        /// button arrays, so no separate selection state is kept in this class.
        /// </summary>
        Button btn_12, btn_24, btn_36, btn_48, btn_60, btn_monthly, btn_quarterly, btn_finance, btn_subscription, btn_fmw, btn_advance, btn_arrears, btn_sixtyday_referral, btn_nintydayreferal, btn_save, btn_cancel;
        TextView seekMaxValue, tv_term, tv_leasetype, tv_frequency, tv_commission,
          tv_programtype, tv_visibleinfirmquote, tv_firmquotesettings, seekMinValue;
        SeekBar seekBar;
        TextView tv_cmmissionprogress, tv_term_selectall;

        /// <summary>
        /// Label strings loaded from resources in GetButtonStringArray; the ones placed in the str
        /// arrays are matched to buttons by index.
        /// </summary>
        string Subscription, FIN, FMV, MON, QUA, Finance, Monthly, Quarterly, btn12, btn24, btn36, btn48, btn60,
                    Advance, Arrears, SixtyDayReferral, NintyDayReferral;

        /// <summary>
        /// Each button array pairs index by index with the string array of the same group, for
        /// example btnLeaseTermArray[2] (btn_36) with strLeaseTermArray[2] (btn36), so reordering
        /// one array means reordering its partner.
        /// </summary>
        private Button[] btnLeaseTypeArray, btnLeaseTermArray, btnFrequenciesArray, btnProgramArray;
        private string[] strLeaseTypeArray, strLeaseTermArray, strFrequenciesArray, strProgramArray;
        /// <summary>
        /// Words of the localized terms text. Only the first word is shown, in tv_term.
        /// </summary>
        private string[] termSplit;
        /// <summary>
        /// Deferral flags copied as strings from the stored Pricing section and passed to FQSetting
        /// alongside the two deferral buttons.
        /// </summary>
        string IsSixtyDayDeferralEnabled, IsNinetyDayDeferralEnabled;

        /// <summary>
        /// One helper instance per fragment. Loading, selection styling and saving all go through
        /// it.
        /// </summary>
        private ConfigSettingCommonCode FQSetting = new ConfigSettingCommonCode();
        /// <summary>
        /// Holds a fresh default instance until GetUserPreferences replaces it with the stored
        /// config. Btn_save_Click updates this same object and writes it back.
        /// </summary>
        ConfigSettingsResponse configSettingsResponce = new ConfigSettingsResponse();
        public static string TAG = "FirmQuote Setting";
        /// <summary>
        /// During restore, holds the stored program string. On save, it is replaced by the result
        /// of FQSetting.SaveData.
        /// </summary>
        ResultReturnLists resultReturnLists = new ResultReturnLists();
        PricingConfig pricingConfig = new PricingConfig();
        string termsText;
        /// <summary>
        /// Filled with all four program labels by GetButtonStringArray. When pricing data exists,
        /// GetUserPreferences narrows it, then joins it with ", " for FQSetting.Programs.
        /// </summary>
        List<string> programlist = new List<string>();
        string currentLanguage = DeviceLocale.getLanguage();

        /// <summary>
        /// Opened in OnCreate, which runs before OnCreateView, so they are ready when the view is
        /// restored and saved.
        /// </summary>
        ISharedPreferences configSettingPrefs, FQProgram, FQCommission, FQDataPref, FQConfigCommission;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Each file is opened privately through the application context rather than the
            // hosting activity.
            configSettingPrefs = Android.App.Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
            FQProgram = Android.App.Application.Context.GetSharedPreferences(SellaRen.FQProgram, FileCreationMode.Private);
            FQCommission = Android.App.Application.Context.GetSharedPreferences(SellaRen.FQCommission, FileCreationMode.Private);
            FQConfigCommission = Android.App.Application.Context.GetSharedPreferences(SellaRen.FQConfigCommission, FileCreationMode.Private);
            FQDataPref = Android.App.Application.Context.GetSharedPreferences(SellaRen.FQDataPref, FileCreationMode.Private);
            // The same timer reset also runs at the end of OnCreateView.
            androidutils.UtilMethods.ResetTimer(Activity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
         Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            view = inflater.Inflate(Resource.Layout.firmquote_settings, container, false);

            // One try wraps the whole setup. An exception in any step skips every later step,
            // including the restore, but the inflated view is still returned.
            try
            {
                // Must come first: localization, fonts, handlers and the restore all read the
                // fields it assigns.
                FindIDs();

                setLocalization();

                SetButtonFonts();

                // Get back to Settings Fragment
                iv_back.Click += Iv_back_Click;

                // The term buttons pass no partner button to getColorSelction. The monthly and
                // quarterly buttons pass each other.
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

                btn_save.Click += Btn_save_Click;

                btn_cancel.Click += Btn_cancel_Click;


                // Seeds the seek bar range and its min/max labels from configSettingPrefs before
                // any saved commission is applied. The last three arguments are left null.
                FQSetting.defaultCommission(configSettingPrefs, seekBar, seekMaxValue, seekMinValue, null, null, null);

                // Only user drags update the label. The programmatic IncrementProgressBy in
                // GetUserPreferences sets the label directly instead.
                seekBar.ProgressChanged += (object sender, ProgressChangedEventArgs e) =>
                {
                    if (e.FromUser)
                    {
                        // Each seek step is half a unit: progress 5 gives 2.5, and progress 8
                        // gives 4.
                        var val = (((double)e.Progress) / 2);
                        tv_cmmissionprogress.Text = val.ToString();
                        AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.label_seekbar));
                    }
                };


                // Must run before GetUserPreferences, which passes these arrays, view arrays and
                // programlist to FQSetting; without it they would be null.
                GetButtonStringArray();

                GetUserPreferences();


            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            androidutils.UtilMethods.ResetTimer(Activity);
            return view;
        }
        /// <summary>
        /// Restores the screen from storage in this order: defaults, then the stored config (lease
        /// types, terms, frequency, deferral visibility), then the saved programs, commission and
        /// toggle. Each of these last three comes from its own preference file. Any exception is
        /// logged and stops the rest of the restore.
        /// </summary>
        public void GetUserPreferences()
        {
            try
            {
                FQSetting.GetId(Context);
                // Reads the config saved under getConfigData in configSettingPrefs. Btn_save_Click
                // writes this same key.
                configSettingsResponce = FQSetting.GettSharedPreferanceConfigData(configSettingPrefs, SellaRen.getConfigData);

               // Runs before the stored values, so the fmw and monthly defaults apply first and
               // can then be overridden by the user's saved selections.
               FQSetting.SetDefaultValueCheck(configSettingsResponce, btn_fmw, btn_monthly, GetString(Resource.String.label_fmw_short));

                // Without a dataset, the lease, frequency and deferral steps are skipped, but
                // programs, commission and toggle are still restored from their own files.
                if (configSettingsResponce != null && configSettingsResponce.ConfigurationDataset !=null )
                {
                    var loadApplicationConfig = configSettingsResponce.ConfigurationDataset.UserPreferences;
                    if (loadApplicationConfig != null)
                    {
                        // Equivalent to assigning Pricing directly; pricingConfig becomes null
                        // when the stored config has no pricing.
                        pricingConfig = configSettingsResponce.ConfigurationDataset.Pricing != null ? configSettingsResponce.ConfigurationDataset.Pricing : null;

                        //LEASETYPE
                        if (loadApplicationConfig.FQLeaseTypes != null)
                        {
                            // The container layout and marker views go along with the buttons, so
                            // the helper works on all of them together.
                            FQSetting.LeaseTypes(loadApplicationConfig.FQLeaseTypes, btnLeaseTypeArray, strLeaseTypeArray, loadApplicationConfig.AppLeaseTypeList, ll_LeaseType, viewArray_LeaseType);
                        }

                        //LEASETERM
                        if (loadApplicationConfig.FQLeaseTerms != null)
                        {
                            FQSetting.LeaseTerms(loadApplicationConfig.FQLeaseTerms, btnLeaseTermArray, strLeaseTermArray, loadApplicationConfig.AppLeaseTerm, ll_LeaseTerm, viewArray_LeaseTerm);
                        }

                        //FREQUENCY
                        if (!string.IsNullOrEmpty(loadApplicationConfig.FQFrequencies))
                        {
                            FQSetting.Frequencies(loadApplicationConfig.FQFrequencies, btnFrequenciesArray, strFrequenciesArray, loadApplicationConfig.AppPaymentFrequency, ll_Frequency);
                        }

                        List<string> btnleasetypestring = new List<string>();

                        // The list is returned and reassigned, so the result used below is
                        // whatever the helper returns.
                        btnleasetypestring = FQSetting.GetStringList(btnLeaseTypeArray, btnleasetypestring, strLeaseTypeArray);
                        FQSetting.setGreenDefaultColor(btnleasetypestring, loadApplicationConfig.AppLeaseTypeList, btn_fmw);
                    }
                    // The three arrays are index-matched: button 0, flag 0 and label 0 belong to
                    // the 60-day option; index 1 belongs to the 90-day option.
                    if (configSettingsResponce.ConfigurationDataset.Pricing != null)
                    {
                        IsSixtyDayDeferralEnabled = configSettingsResponce.ConfigurationDataset.Pricing.SixtyDayDeferralEnabled;
                        IsNinetyDayDeferralEnabled = configSettingsResponce.ConfigurationDataset.Pricing.NinetyDayDeferralEnabled;
                        var buttonArray = new Android.Widget.Button[] { btn_sixtyday_referral, btn_nintydayreferal };
                        var deferalstring = new string[] { IsSixtyDayDeferralEnabled, IsNinetyDayDeferralEnabled };
                        var programstring = new string[] { SixtyDayReferral , NintyDayReferral };
                       // Replaces the four-label list set in GetButtonStringArray with the
                       // helper's result, which is then joined and passed to Programs below.
                       programlist = FQSetting.CheckprogramType_StdTerm_Visiblity(buttonArray, deferalstring, programstring, programlist);
                    }
                }

                if (SellaRen.GetFQProgram != null)
                {
                    // Only one program string is ever stored, because save writes FQPrograms[0];
                    // null or empty means nothing was saved.
                    var results = FQProgram.GetString(SellaRen.GetFQProgram, null);
                    if (!string.IsNullOrEmpty(results))
                    {
                        resultReturnLists.FQPrograms.Add(results);
                    }
                }
                if (resultReturnLists.FQPrograms != null && resultReturnLists.FQPrograms.Count > 0)
                {
                    // Both lists are flattened with ", ". For example, one stored label gives just
                    // that label, and four labels give "A, B, C, D".
                    FQSetting.Programs(string.Join(", ", resultReturnLists.FQPrograms), btnProgramArray, strProgramArray, string.Join(", ", programlist), ll_Program, viewArray_ProgramType);
                }

                if (SellaRen.GetFQConfigCommission != null)
                {
                    // Save stores the commission label text here, for example "2.5".
                    commisionProgressValue = FQConfigCommission.GetString(SellaRen.GetFQConfigCommission, null);
                    if (!string.IsNullOrEmpty(commisionProgressValue))
                    {
                        tv_cmmissionprogress.Text = commisionProgressValue;
                        int commissionSeekPosition = FQSetting.GetSeekBarValue(commisionProgressValue);
                        // IncrementProgressBy moves relative to the position defaultCommission
                        // already set, rather than setting an absolute position.
                        seekBar.IncrementProgressBy(commissionSeekPosition);
                    }
                }
                if (SellaRen.GetFQCommisionSelected != null)
                {
                    // The default is true, so before any save the toggle starts checked and the
                    // commission card is shown.
                    if (FQCommission.GetBoolean(SellaRen.GetFQCommisionSelected, true))
                    {
                        togle_visible_in_firmquote.Checked = true;
                        CommissionVisibility.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        // With the toggle off, the card is still shown unless configSettingPrefs
                        // holds false under GetToggleSelectionVisibility; a missing key also
                        // counts as true.
                        if (SellaRen.GetToggleSelectionVisibility != null && configSettingPrefs.GetBoolean(SellaRen.GetToggleSelectionVisibility, true))
                        {
                            CommissionVisibility.Visibility = ViewStates.Visible;

                        }
                        else
                        {
                            // Invisible hides the card but keeps its layout space.
                            CommissionVisibility.Visibility = ViewStates.Invisible;
                        }
                        togle_visible_in_firmquote.Checked = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Collects the current selections, updates and stores the config, then writes the program,
        /// commission and toggle, and leaves the screen. If any step throws, the user stays on this
        /// screen.
        /// </summary>
        void Btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297130));


                // Nothing written through these editors persists until the Apply calls at the end.
                // The config writes inside the inner try happen earlier, through FQSetting.
                ISharedPreferencesEditor editorProgram = FQProgram.Edit();
                ISharedPreferencesEditor editorCommission = FQCommission.Edit();
                ISharedPreferencesEditor editorConfigCommission = FQConfigCommission.Edit();


                // Passes all four button/label pairs so the helper can read which options are
                // selected.
                resultReturnLists = FQSetting.SaveData(btnLeaseTypeArray, strLeaseTypeArray, btnLeaseTermArray, strLeaseTermArray, btnFrequenciesArray, strFrequenciesArray, btnProgramArray, strProgramArray);

                if (resultReturnLists != null)
                {
                    // A failure while updating or writing the config is logged only; the program,
                    // commission and toggle are still saved afterwards.
                    try
                    {
                        FQSetting.GetFQUserPreferences(resultReturnLists, configSettingsResponce);
                        // The same config object goes to two files: configSettingPrefs under
                        // getConfigData, which GetUserPreferences reads back, and FQDataPref.
                        FQSetting.SetSharedPreferanceConfigData(configSettingsResponce, configSettingPrefs, SellaRen.getConfigData);
                        FQSetting.SetSharedPreferanceConfigData(configSettingsResponce, FQDataPref, SellaRen.GetFQDataPref);
                    }
                    catch (System.Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                        System.Console.WriteLine("Error");
                    }

                    if (resultReturnLists.FQPrograms != null)
                    {
                        if (resultReturnLists.FQPrograms.Count > 0)
                        {
                            resultReturnLists.FQPrograms = resultReturnLists.FQPrograms;
                            // Only the first program is persisted, for example ["X", "Y"] stores
                            // "X". This is why the restore adds at most one string.
                            editorProgram.PutString(SellaRen.GetFQProgram, resultReturnLists.FQPrograms[0]);
                        }
                        else
                        {
                            // On Android, putting null removes the key, so the next restore reads
                            // null and skips the program step.
                            editorProgram.PutString(SellaRen.GetFQProgram, null);
                        }
                    }
                    else
                    {
                        editorProgram.PutString(SellaRen.GetFQProgram, null);
                    }

                }



                // An empty label stores "0" in both commission files. Otherwise the same displayed
                // text, such as "2.5", goes to both.
                if (tv_cmmissionprogress.Text != "")
                {
                    editorCommission.PutString(SellaRen.GetFQCommission, tv_cmmissionprogress.Text);
                    editorConfigCommission.PutString(SellaRen.GetFQConfigCommission, tv_cmmissionprogress.Text);
                }
                else
                {
                    editorCommission.PutString(SellaRen.GetFQCommission, "0");
                    editorConfigCommission.PutString(SellaRen.GetFQConfigCommission, "0");
                }

                if (togle_visible_in_firmquote.Checked == true)
                {
                    // Read back by GetUserPreferences to set the switch and the card visibility.
                    editorCommission.PutBoolean(SellaRen.GetFQCommisionSelected, true);
                }
                else
                {
                    editorCommission.PutBoolean(SellaRen.GetFQCommisionSelected, false);
                }

                // Apply saves asynchronously, so navigation below does not wait for the disk
                // write.
                editorConfigCommission.Apply();
                editorCommission.Apply();
                editorProgram.Apply();

                // Reached only when nothing above threw.
                GoSettingFragment();
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                System.Console.WriteLine("Error");
            }
        }


        /// <summary>
        /// Replaces the contents of settings_main_container with a new SettingFragments without
        /// adding to the back stack, so this screen and any unsaved changes are discarded.
        /// </summary>
        public void GoSettingFragment()
        {
            try
            {
                FragmentTransaction transaction = FragmentManager.BeginTransaction();
                SettingFragments setingfragment = new SettingFragments();
                transaction.Replace(Resource.Id.settings_main_container, setingfragment);
                transaction.Commit();
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// The clicked button goes first and its alternative second, so monthly and quarterly style
        /// each other as a pair.
        /// </summary>
        void Btn_quarterly_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297140));
                FQSetting.getColorSelction(btn_quarterly, btn_monthly);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Mirror of the quarterly handler with the arguments reversed.
        /// </summary>
        void Btn_monthly_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297139));
                FQSetting.getColorSelction(btn_monthly, btn_quarterly);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        /// <summary>
        /// Term buttons pass null as the second button, so no other term button is handed to the
        /// helper.
        /// </summary>
        void Btn_60_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297138));
                FQSetting.getColorSelction(btn_60, null);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        void Btn_48_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297137));
                FQSetting.getColorSelction(btn_48, null);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        void Btn_36_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297136));
                FQSetting.getColorSelction(btn_36, null);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        void Btn_24_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297135));
                FQSetting.getColorSelction(btn_24, null);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        void Btn_12_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297134));
                FQSetting.getColorSelction(btn_12, null);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Program handlers always pass the clicked button first, followed by the other three
        /// program buttons.
        /// </summary>
        void Btn_advance_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297144));
                FQSetting.GetProgramListSelection(btn_advance, btn_arrears, btn_sixtyday_referral, btn_nintydayreferal);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        void Btn_arrears_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297145));
                FQSetting.GetProgramListSelection(btn_arrears, btn_advance, btn_sixtyday_referral, btn_nintydayreferal);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Same pattern as the other program handlers, with the 60-day button as the clicked one.
        /// </summary>
        void Btn_sixtyReferal_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.label_sixtydayreferal));
                FQSetting.GetProgramListSelection(btn_sixtyday_referral, btn_advance, btn_arrears, btn_nintydayreferal);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        void Btn_nintyreferal_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.label_nintydayreferal));
                FQSetting.GetProgramListSelection(btn_nintydayreferal, btn_sixtyday_referral, btn_advance, btn_arrears);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Back leaves without saving; the selections shown are dropped.
        /// </summary>
        void Iv_back_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.label_back));
                GoSettingFragment();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Identical in effect to back: it logs and navigates without saving.
        /// </summary>
        void Btn_cancel_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297132));
                GoSettingFragment();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Lease type handlers pass the clicked button, the other two lease buttons, and the
        /// clicked button's label from GetButtonStringArray.
        /// </summary>
        void Changebtn_fmw(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297141));
                FQSetting.GetLeaseTypeSelection(btn_fmw, btn_subscription, btn_finance, FMV);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        void Changebtn_finance(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297142));
                FQSetting.GetLeaseTypeSelection(btn_finance, btn_subscription, btn_fmw, Finance);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        void Changebtn_subscription(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(2131297143));
                FQSetting.GetLeaseTypeSelection(btn_subscription, btn_fmw, btn_finance, Subscription);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Card that wraps the commission controls; GetUserPreferences sets its visibility from the
        /// stored toggle.
        /// </summary>
        public Android.Support.V7.Widget.CardView CommissionVisibility;

        Android.Widget.LinearLayout ll_LeaseType, ll_LeaseTerm, ll_Frequency, ll_Program;
        
        /// <summary>
        /// Binds every view field from the inflated layout. If a lookup throws, the remaining
        /// fields stay null, and later steps fail inside their own try blocks.
        /// </summary>
        private void FindIDs()
        {
            try
            {
               
                iv_back = view.FindViewById<ImageView>(Resource.Id.image_view_back);
                btn_12 = view.FindViewById<Button>(Resource.Id.btn_twelvemonths);
                btn_24 = view.FindViewById<Button>(Resource.Id.btn_twentyfourmonths);
                btn_36 = view.FindViewById<Button>(Resource.Id.btn_thirtysixmonths);
                btn_48 = view.FindViewById<Button>(Resource.Id.btn_fourtyeightmonths);
                btn_60 = view.FindViewById<Button>(Resource.Id.btn_sixtymonths);
                btn_monthly = view.FindViewById<Button>(Resource.Id.btn_monthly);
                btn_quarterly = view.FindViewById<Button>(Resource.Id.btn_quarterly);
                seekBar = view.FindViewById<SeekBar>(Resource.Id.seekBar);
                seekMaxValue = view.FindViewById<TextView>(Resource.Id.tv_seekmaxValue);
                seekMinValue = view.FindViewById<TextView>(Resource.Id.tv_seekminValue);
                btn_fmw = view.FindViewById<Button>(Resource.Id.btn_fmw);
                btn_finance = view.FindViewById<Button>(Resource.Id.btn_finance);
                btn_subscription = view.FindViewById<Button>(Resource.Id.btn_subscription);
                btn_advance = view.FindViewById<Button>(Resource.Id.btn_advance);
                btn_arrears = view.FindViewById<Button>(Resource.Id.btn_arrears);
                btn_sixtyday_referral = view.FindViewById<Button>(Resource.Id.btn_sixtydayreferral);
                btn_nintydayreferal = view.FindViewById<Button>(Resource.Id.btn_ninetydayreferral);
                tv_cmmissionprogress = view.FindViewById<TextView>(Resource.Id.tv_cmmissionprogress);
                btn_save = view.FindViewById<Button>(Resource.Id.btn_save);
                btn_cancel = view.FindViewById<Button>(Resource.Id.btn_cancel);
                togle_visible_in_firmquote = view.FindViewById<Switch>(Resource.Id.toggle_visible_in_firmquote);
                tv_leasetype = view.FindViewById<TextView>(Resource.Id.tv_leasetype);
                tv_frequency = view.FindViewById<TextView>(Resource.Id.tv_frequency);
                tv_commission = view.FindViewById<TextView>(Resource.Id.tv_commission);
                tv_term = view.FindViewById<TextView>(Resource.Id.tv_term);
                tv_programtype = view.FindViewById<TextView>(Resource.Id.tv_programtype);
                tv_visibleinfirmquote = view.FindViewById<TextView>(Resource.Id.tv_visibleinfirmquote);
                tv_term_selectall = view.FindViewById<TextView>(Resource.Id.tv_term_selectAll);
                
                CommissionVisibility = view.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.CommissionVisibility);
                ll_LeaseType = view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ll_LeaseType);
                ll_LeaseTerm = view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ll_LeaseTerm);
                ll_Frequency = view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ll_Frequency);
                ll_Program = view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ll_Program);
                 // View1 to View5 follow the term buttons from 12 to 60 months, the same order as
                 // btnLeaseTermArray.
                 View1 = view.FindViewById<View>(Resource.Id.View_btn_twelvemonths);
                 View2 = view.FindViewById<View>(Resource.Id.View_btn_twentyfourmonths);
                 View3 = view.FindViewById<View>(Resource.Id.View_btn_thirtysixmonths);
                 View4 = view.FindViewById<View>(Resource.Id.View_btn_fourtyeightmonths);
                 View5 = view.FindViewById<View>(Resource.Id.View_btn_sixtymonths);
                 // Only the fmw and finance buttons have marker views here, so viewArray_LeaseType
                 // has two entries against three lease type buttons.
                 View_LeaseType1 = view.FindViewById<View>(Resource.Id.View_btn_fmw);
                 View_LeaseType2 = view.FindViewById<View>(Resource.Id.View_btn_finance);
                 View_Program1 = view.FindViewById<View>(Resource.Id.View_btn_advance);
                 View_Program2 = view.FindViewById<View>(Resource.Id.View_btn_arrears);
                 View_Program3 = view.FindViewById<View>(Resource.Id.View_btn_sixtydayreferral);
                 View_Program4 = view.FindViewById<View>(Resource.Id.View_btn_ninetydayreferral);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Only save and cancel get the bold font; the other buttons keep the layout's font.
        /// </summary>
        public void SetButtonFonts()
        {
            try
            {
                var type = Resources.GetString(Resource.String.font_type_bold);

                var buttonarray = new Button[] { btn_save, btn_cancel };
                CustomFontMethods.ApplyFonts_Button(type, buttonarray);

            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Sets each label from a pair of resource strings through GetLocalizationString. Must run
        /// after FindIDs, since it writes to the bound views.
        /// </summary>
        private void setLocalization()

        {
            try
            {
                tv_leasetype.Text = UtilMethods.GetLocalizationString(Resources.GetString(2131296919), Resources.GetString(Resource.String.label_gta));
                tv_frequency.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_frequency), Resources.GetString(Resource.String.label_fqfrequency));
                tv_programtype.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_program_type), Resources.GetString(Resource.String.label_fqprogramtype));
                tv_commission.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_commission), Resources.GetString(Resource.String.label_fqcommission));
                tv_visibleinfirmquote.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_visible_in_firmquote), Resources.GetString(Resource.String.label_firmquote));
                btn_save.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_save), Resources.GetString(Resource.String.label_accept));
                btn_cancel.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_cancel), Resources.GetString(Resource.String.label_close));
                btn_fmw.Text =  UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_fmw), Resources.GetString(Resource.String.label_fmw_fq));
                btn_finance.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_finance), Resources.GetString(Resource.String.label_finance_fq));
                btn_subscription.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_subscription), Resources.GetString(Resource.String.label_sub_fq));
                btn_monthly.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_monthly), Resources.GetString(Resource.String.label_fqmonthly));
                btn_quarterly.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_quarterly), Resources.GetString(Resource.String.label_fqquaterly));
                btn_advance.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_advance), Resources.GetString(Resource.String.label_adv));
                btn_arrears.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_arrears), Resources.GetString(Resource.String.label_arrear));
                btn_sixtyday_referral.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_sixtydayreferral), Resources.GetString(Resource.String.label_6deferral));
                btn_nintydayreferal.Text =   UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_ninetydayreferral), Resources.GetString(Resource.String.label_9deferral));
                termsText = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.label_terms), Resources.GetString(Resource.String.label_fqterm));
                // The terms text is split at its first space. For example, "Term Select all" puts
                // "Term" in tv_term and "Select all" in tv_term_selectall.
                termSplit = termsText.Split(' ');
                tv_term.Text = termSplit[0];
                // With no space, IndexOf returns -1, so Remove(0, 0) leaves the whole text, and
                // both labels show the same string.
                tv_term_selectall.Text = termsText.Remove(0, termsText.IndexOf(' ') + 1);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }


        /// <summary>
        /// Loads the label strings and builds the index-matched button, label and marker-view
        /// arrays that restore and save depend on. Any exception leaves the later arrays null.
        /// </summary>
        public void GetButtonStringArray()
        {
            try
            {
                Subscription = Resources.GetString(Resource.String.label_sub_fq);
                FIN = Resources.GetString(Resource.String.label_fin);
                FMV = Resources.GetString(Resource.String.label_fmw_fq);
                MON = Resources.GetString(Resource.String.label_mon);
                QUA = Resources.GetString(Resource.String.label_qua);
                Finance = Resources.GetString(Resource.String.label_finance_fq);
                Monthly = Resources.GetString(Resource.String.label_fqmonthly);
                Quarterly = Resources.GetString(Resource.String.label_fqquaterly);
                // These four labels are what strProgramArray and programlist carry, so their order
                // here decides which button each pairs with.
                Advance = Resources.GetString(2131296485);
                Arrears = Resources.GetString(2131296486);
                SixtyDayReferral = Resources.GetString(2131296487);
                NintyDayReferral = Resources.GetString(2131296488);
                btn12 = Resources.GetString(Resource.String.label_12);
                btn24 = Resources.GetString(Resource.String.label_24);
                btn36 = Resources.GetString(Resource.String.label_36);
                btn48 = Resources.GetString(Resource.String.label_48);
                btn60 = Resources.GetString(Resource.String.label_60);

                // Lease type order is fmw, finance, subscription in both arrays.
                btnLeaseTypeArray = new Button[] { btn_fmw, btn_finance, btn_subscription };
                strLeaseTypeArray = new string[] { FMV, Finance, Subscription };

                // Terms run from 12 to 60 months in both arrays.
                btnLeaseTermArray = new Button[] { btn_12, btn_24, btn_36, btn_48, btn_60 };
                strLeaseTermArray = new string[] { btn12, btn24, btn36, btn48, btn60 };


                // Monthly at index 0, quarterly at index 1 in both arrays.
                btnFrequenciesArray = new Button[] { btn_monthly, btn_quarterly };
                strFrequenciesArray = new string[] { Monthly, Quarterly };

                // Program order is advance, arrears, 60-day, 90-day, matching strProgramArray and
                // programlist.
                btnProgramArray = new Button[] { btn_advance, btn_arrears, btn_sixtyday_referral, btn_nintydayreferal };
                strProgramArray = new string[] { Advance, Arrears, SixtyDayReferral, NintyDayReferral };


                // Marker views go to FQSetting with their group's buttons in the restore calls.
                viewArray_LeaseTerm = new View[] { View1, View2, View3, View4, View5 };
                viewArray_LeaseType = new View[] { View_LeaseType1, View_LeaseType2 };
                viewArray_ProgramType = new View[] { View_Program1, View_Program2, View_Program3, View_Program4 };

                // Resets the list to all four program labels each time the view is built;
                // GetUserPreferences may then narrow it.
                programlist = new List<string> { Advance, Arrears, SixtyDayReferral, NintyDayReferral};
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Bound in FindIDs and grouped into the view arrays by GetButtonStringArray.
        /// </summary>
        View View1, View2, View3, View4, View5;

        View View_LeaseType1, View_LeaseType2;

        View View_Program1, View_Program2, View_Program3, View_Program4;

        /// <summary>
        /// Built in GetButtonStringArray and passed to FQSetting during restore; null if that
        /// method fails.
        /// </summary>
        View[] viewArray_LeaseTerm,viewArray_LeaseType,viewArray_ProgramType;
    }
}
