/*
 * Runs the PIN unlock screen: digits typed on an on-screen keypad build up a PIN of at most six
 * characters, and Confirm compares it with the PIN held in the user-data preferences. OnCreate
 * also works out which configuration nodes are due for a refresh and starts a background refresh
 * for them. A correct PIN loads notifications. If a system-maintenance message is present, only
 * that dialog is shown; otherwise an app-upgrade check runs through Firebase Remote Config. Wrong
 * PINs are counted in a field that ShowAlertDialog's OK handler increments, and the third wrong
 * entry leads to a dialog that wipes local data and returns to LoginActivity.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.Database;
using FastPass.Droid.view.customviews;
using FastPass.Localizations;
using FastPass.Models;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;
using Org.Json;

namespace FastPass.Droid.view.activities
{
    /// <summary>
    /// Locked to portrait, with no action bar. One instance holds all keypad, counter and dialog
    /// state for a single unlock attempt.
    /// </summary>
    [Activity(Label = "MpinLoginUser", Theme = "@style/AppTheme.NoActionBar", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class MpinLoginUserActivity : Activity
    {
        /// <summary>
        /// Used as the screen name when logging the Confirm click event.
        /// </summary>
        public static string TAG = "MpinLoginUserActivity";

        /// <summary>
        /// Ten digit buttons feed OnClickConfirm, and btn_confirm starts the PIN check.
        /// </summary>
        Button btn_confirm, btn_keypad1, btn_keypad2, btn_keypad3, btn_keypad4, btn_keypad5, btn_keypad6, btn_keypad7, btn_keypad8, btn_keypad9, btn_keypad0;
        ImageButton btn_backspace;
        /// <summary>
        /// Stored PIN, re-read from preferences on every Confirm click rather than once in
        /// OnCreate.
        /// </summary>
        string userPin;
        /// <summary>
        /// Digits entered so far. It starts empty and never becomes null, so ClearText's null check
        /// is effectively a check for empty.
        /// </summary>
        string Confirm_Pin = "";
        TextView edit_mpin, tv_enterpin;
        /// <summary>
        /// Set to 1 in OnCreate and raised only by the OK button of a wrong-PIN dialog. A wrong PIN
        /// entered while it equals 3 triggers redirectToLogin.
        /// </summary>
        int wrong_attempt_counter;
        ISharedPreferences prefs;
        ISharedPreferences PrefConfigRefresh;
        HPProgressBar hpProgressBar;
        /// <summary>
        /// Captured when the activity object is constructed and used for every localized string
        /// lookup on this screen.
        /// </summary>
        string currentLanguage = DeviceLocale.getLanguage();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            try
            {
                SetContentView(Resource.Layout.activity_mpin_login_user);
                // findIds must run first, because setFonts, setLocalization and onClickListners
                // all use the view fields it fills.
                findIds();
                setFonts();
                setLocalization();
                onClickListners();

                wrong_attempt_counter = 1;

                // prefs holds user data such as the PIN and the recorded version code.
                // PrefConfigRefresh holds the last sync time of each configuration node.
                prefs = Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private);
                PrefConfigRefresh = Application.Context.GetSharedPreferences(SellaRen.Configrefresh, FileCreationMode.Private);
                hpProgressBar = new HPProgressBar(this);

                // Check for any pending sync for setting from API
                try
                {
                    // Each sync time is read as a string and parsed with the invariant culture. A
                    // missing key yields "", which makes DateTime.Parse throw, and control jumps
                    // to the catch below, so the node checks and the version check are all
                    // skipped.
                    DateTime UserProfileSyncTime = DateTime.Parse(PrefConfigRefresh.GetString(CommonClass.UserprofileNodeSyncTime, ""), System.Globalization.CultureInfo.InvariantCulture);
                    DateTime PricingSyncTime = DateTime.Parse(PrefConfigRefresh.GetString(CommonClass.PricingNodeSyncTime, ""), System.Globalization.CultureInfo.InvariantCulture);
                    DateTime AdobeSyncTime = DateTime.Parse(PrefConfigRefresh.GetString(CommonClass.AdobeNodeSyncTime, ""), System.Globalization.CultureInfo.InvariantCulture);
                    DateTime CreditSyncTime = DateTime.Parse(PrefConfigRefresh.GetString(CommonClass.CreditNodeSyncTime, ""), System.Globalization.CultureInfo.InvariantCulture);
                    DateTime UserPrefSyncTime = DateTime.Parse(PrefConfigRefresh.GetString(CommonClass.UserPreferenceNodeSyncTime, ""), System.Globalization.CultureInfo.InvariantCulture);
                    DateTime LocalizationSyncTime = DateTime.Parse(PrefConfigRefresh.GetString(CommonClass.LocalizationNodeSyncTime, ""), System.Globalization.CultureInfo.InvariantCulture);
                    DateTime ConfigRefreshFrequencySyncTime = DateTime.Parse(PrefConfigRefresh.GetString(CommonClass.ConfigRefreshFrequencySyncTime, ""), System.Globalization.CultureInfo.InvariantCulture);

                    ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                    // Now is printed in this pattern and parsed back, which drops fractional
                    // seconds before the subtraction.
                    string dateformat = "MM/dd/yyyy hh:mm:ss tt";

                    string ConfigUpdate = "";

                    // With no refresh-frequency block in the stored settings, ConfigUpdate stays
                    // empty and no node refresh is started. The app-version check still runs.
                    if (configSettingsResponse.ConfigurationDataset.ConfigRefreshFrequency != null)
                    {
                        ConfigRefreshFrequency refreshFrequency = configSettingsResponse.ConfigurationDataset.ConfigRefreshFrequency;

                        // Hours since the last sync pass through double.ToString and Decimal.Parse
                        // and are compared with the node's threshold. For example, a sync at 10:00
                        // and now at 16:30 give 6.5, so a UserProfile threshold of 6 marks that
                        // node as due.
                        if (Decimal.Parse(DateTime.Parse(System.DateTime.Now.ToString(dateformat, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture).Subtract(UserProfileSyncTime).TotalHours.ToString()) >= refreshFrequency.UserProfileNodeRefreshTime)
                        {
                            ConfigUpdate += "UserProfile ";
                        }

                        if (Decimal.Parse(DateTime.Parse(System.DateTime.Now.ToString(dateformat, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture).Subtract(PricingSyncTime).TotalHours.ToString()) >= refreshFrequency.PricingNodeRefreshTime)
                        {
                            ConfigUpdate += "Pricing ";
                        }

                        if (Decimal.Parse(DateTime.Parse(System.DateTime.Now.ToString(dateformat, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture).Subtract(AdobeSyncTime).TotalHours.ToString()) >= refreshFrequency.AdobeNodeRefreshTime)
                        {
                            ConfigUpdate += "Adobe ";
                        }

                        if (Decimal.Parse(DateTime.Parse(System.DateTime.Now.ToString(dateformat, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture).Subtract(CreditSyncTime).TotalHours.ToString()) >= refreshFrequency.CreditNodeRefreshTime)
                        {
                            ConfigUpdate += "Credit ";
                        }

                        if (Decimal.Parse(DateTime.Parse(System.DateTime.Now.ToString(dateformat, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture).Subtract(UserPrefSyncTime).TotalHours.ToString()) >= refreshFrequency.UserPreferenceNodeRefreshTime)
                        {
                            ConfigUpdate += "UserPreferences ";
                        }

                        if (Decimal.Parse(DateTime.Parse(System.DateTime.Now.ToString(dateformat, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture).Subtract(LocalizationSyncTime).TotalHours.ToString()) >= refreshFrequency.LocalizationNodeRefreshTime)
                        {
                            ConfigUpdate += "Localization ";
                        }

                        if (Decimal.Parse(DateTime.Parse(System.DateTime.Now.ToString(dateformat, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture).Subtract(ConfigRefreshFrequencySyncTime).TotalHours.ToString()) >= refreshFrequency.ConfigRefreshFrequencyTime)
                        {
                            ConfigUpdate += "ConfigRefreshFrequency ";
                        }

                    }

                    // Turns the space-separated list into a comma list. For example, "UserProfile
                    // Pricing " becomes "UserProfile,Pricing".
                    ConfigUpdate = ConfigUpdate.Trim().Replace(" ", ",");

                    if (ConfigUpdate.Length != 0)
                    {
                        // async void call: OnCreate continues at once, and any failure is logged
                        // inside UpdateSharedPreferance.
                        UpdateSharedPreferance(ConfigUpdate);
                    }

                    // Refresh all nodes after an app update
                    var versionCode = UtilMethods.GetVersionCode();
                    // A missing key reads as 0, so a version code above 0 counts as newer when no
                    // version has been recorded.
                    int appVersionRecorded = prefs.GetInt(UtilMethods.Key_VersionCode, 0);

                    if (versionCode > appVersionRecorded)
                    {
                        // After an update, every node is refreshed and the IsAppUpdated flag is
                        // passed on to UtilMethods.GetConfigResponse.
                        UpdateSharedPreferance(CommonClass.ALL_NODES, true);

                    }

                } catch (Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(this, ex);
                }


                // The handler does not await the returned Task. Exceptions inside
                // loginwithPinAsync are caught and logged within it.
                btn_confirm.Click += (object sender, EventArgs e) =>
                {
                    userPin = prefs.GetString(SellaRen.User_PIN, null);
                    // Log the OK Button Click Event
                    AppLoggerDroid.GetEvent(this, TAG, Resources.GetString(Resource.String.Event_LoginSubmitButtonClick));
                    // The typed digits are passed in, and userPin, loaded just above, is what they
                    // are compared against.
                    loginwithPinAsync(Confirm_Pin);
                };

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        private void setLocalization()
        {
            // The resource string is used as the lookup key into LocalizationData for the current
            // language.
            tv_enterpin.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.EnterPINLabel));
            btn_confirm.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.Action_Confirm));

        }

        /// <summary>
        /// Appends one digit while fewer than six are entered. For example, "12345" plus "6" gives
        /// "123456", and a seventh press shows the no-PIN alert without changing the text.
        /// </summary>
        private void OnClickConfirm(string value)
        {
            try
            {
                if (Confirm_Pin.Length < 6)
                {
                    Confirm_Pin += value;
                    // The field shows Confirm_Pin exactly as stored, so it must be updated after
                    // every change to Confirm_Pin.
                    edit_mpin.SetText(Confirm_Pin, TextView.BufferType.Editable);
                }
                else
                {
                    ShowPinAlert();
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        /// <summary>
        /// Backspace handler that drops the last digit, and does nothing when no digits are
        /// entered.
        /// </summary>
        public void ClearText()
        {
            try
            {

                if (string.IsNullOrWhiteSpace(Confirm_Pin))
                {
                    return;
                }
                // For example, "1234" becomes "123". The length is at least 1 here because empty
                // input returned above.
                Confirm_Pin = Confirm_Pin.Substring(0, Confirm_Pin.Length - 1);
                edit_mpin.SetText(Confirm_Pin, TextView.BufferType.Editable);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        /// <summary>
        /// Shared by the over-length keypad press and the empty Confirm. All flags are false, so OK
        /// only closes the dialog.
        /// </summary>
        private void ShowPinAlert()
        {
            try
            {
                ShowAlertDialog(LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.GenericErrorAlertTitle)), LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.NoPinErrorMsg)), false, false, false);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }


        /// <summary>
        /// Fire-and-forget refresh of the named configuration nodes. nodes is a comma list or
        /// CommonClass.ALL_NODES.
        /// </summary>
        async void UpdateSharedPreferance(string nodes, bool IsAppUpdated = false)
        {
            try
            {
                await UtilMethods.GetConfigResponse(IsAppUpdated, nodes);
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(global::Android.App.Application.Context, e);
            }
        }

        /// <summary>
        /// Null or empty input shows the no-PIN alert. A matching PIN runs the notification and
        /// upgrade steps. A mismatch either shows the wrong-PIN alert or, on the third wrong entry,
        /// the session dialog.
        /// </summary>
        async Task loginwithPinAsync(String str_ConPin)
        {
            try
            {
                if (str_ConPin != null && str_ConPin.Length > 0)
                {
                    if (userPin == str_ConPin)
                    {
                        var createNotification = new CreateNotification(this);
                        // Tables are created before any notification query, so the reads below
                        // have a table to work on.
                        var db = new PelvovelDatabase(this);

                        // create tables
                        db.createDatabase();

                        List<MessageDetail> notifications = new List<MessageDetail>();
                        bool hasNotifications = false;
                        bool isSystemMaintanance = false;
                        //Get date in DD/MM/YYYY format
                        var todaydatetime = System.DateTime.Now.ToString("dd/MM/yyyy");
                        // Both dates are formatted as day/month/year strings, so the service is
                        // contacted at most once per calendar day. Otherwise the stored
                        // notifications are counted.
                        var notificationDetailsSyncTimestamp = UtilMethods
                                                                 .GetetNotificationSyncTime().ToString("dd/MM/yyyy");

                        try
                        {
                            if (!todaydatetime.Equals(notificationDetailsSyncTimestamp))
                            {

                                //Sync, get updated list from service

                                if (UtilMethods.IsNetworkAvailable(this))
                                {
                                    // When online on a new day, hasNotifications comes from the
                                    // service call. Offline, it falls back to the locally stored
                                    // count.
                                    hasNotifications = await createNotification.GetNotificationsAsync();
                                }
                                else
                                {
                                    hasNotifications = db.GetNotifications().Count > 0;
                                }
                            }
                            else
                            {
                                hasNotifications = db.GetNotifications().Count > 0;
                            }

                            // The stored list is re-read regardless of the branch above. A single
                            // message of type "SysMaintenance" sets the maintenance flag.
                            if(db.GetNotifications() != null && db.GetNotifications().Count > 0)
                            {
                                notifications = db.GetNotifications();
                                isSystemMaintanance = db.GetNotifications().Find(x => x.MessageType == "SysMaintenance") != null;
                            }

                        }
                        catch (Exception ex)
                        {
                            // A failure here is logged and login continues with the flags as they
                            // stood when the exception was raised.
                            AppLoggerDroid.TrackErrorWithException(this, ex);
                        }

                        // The maintenance dialog appears only when hasNotifications is also true.
                        // With the maintenance flag set, the upgrade check below is skipped either
                        // way.
                        if (hasNotifications)
                        {
                            if (isSystemMaintanance)
                            {
                                //Show Notifications with System Maintanance
                                CreateNotification.ShowNotificationDilogue(this, isSystemMaintanance, notifications);
                            }
                        }


                        if(!isSystemMaintanance)
                        {
                            // The static flag is set by RemoteFetchCompleteListener, so after one
                            // completed fetch later confirmations check at once without fetching
                            // again.
                            if(FirebaseVersionCheck.AppUpgradeFetched)
                            {
                                FirebaseVersionCheck.CheckForUpgrade(this);
                            }
                            else
                            {
                                // The progress bar stays up until the listener dismisses it or the
                                // offline branch below does.
                                hpProgressBar.ShowProgress(this, LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.CheckingForAppUpgradeMsg)), false);

                                if (UtilMethods.IsNetworkAvailable(this))
                                {
                                    global::Android.Gms.Tasks.IOnCompleteListener listener = new RemoteFetchCompleteListener(this);
                                    // The fetch is asynchronous. The listener does the upgrade
                                    // check later, on this activity instance.
                                    Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.Fetch().AddOnCompleteListener(listener);
                                }
                                else
                                {
                                    hpProgressBar.DismissProgres();
                                    // Offline with no earlier fetch, the user sees a no-internet
                                    // error and no upgrade check is made.
                                    CommonErrorMessages.Instance.ShowErrorAlertDialog(this, LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.NoInternetMsg)), false);

                                }
                            }

                            // Shown right after the fetch is started, without waiting for it to
                            // complete.
                            if(hasNotifications)
                            {
                                CreateNotification.ShowNotificationDilogue(this, isSystemMaintanance, notifications);
                            }
                        }

                        
                    }
                    else
                    {
                        // The counter is 1 at the first wrong entry and 2 at the second, after
                        // each OK. A third wrong entry finds 3 and ends the session.
                        if (wrong_attempt_counter == 3)
                        {
                            redirectToLogin();
                        }
                        else
                        {
                            // IsWrongPin true: the OK handler clears the entered digits and raises
                            // the counter.
                            ShowAlertDialog(LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.GenericErrorAlertTitle)), LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.WrongPinErrorMsg)), true, false, false);
                        }
                    }
                }
                else
                {
                    ShowPinAlert();

                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);

            }
        }

        /// <summary>
        /// Shows the session dialog with IsRedirectToLogin set. Its OK button runs
        /// ClearSharedPreferences, trims the cache and opens LoginActivity.
        /// </summary>
        void redirectToLogin()
        {
            try
            {

                ShowAlertDialog(LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.Error_session_expired)), LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.Error_cred_changed_title)), false, true, false);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        /// <summary>
        /// Clears seven preference files and the local database table, then finishes the activity.
        /// Returns false if any step throws, and steps that already ran stay done.
        /// </summary>
        public bool ClearSharedPreferences()
        {
            bool processStatus = true;
            try
            {
                ISharedPreferences sharedprefrence = Application.Context.GetSharedPreferences(SellaRen.prefUserData, Android.Content.FileCreationMode.Private);
                ISharedPreferencesEditor editor = sharedprefrence.Edit();
                editor.Clear();
                // Commit writes synchronously, so the data is gone before LoginActivity is
                // started.
                editor.Commit();

                ISharedPreferences prefCookie = Application.Context.GetSharedPreferences(SellaRen.CookieData, Android.Content.FileCreationMode.Private);
                ISharedPreferencesEditor editorCookieNameVal = prefCookie.Edit();
                editorCookieNameVal.Clear();
                editorCookieNameVal.Commit();


                ISharedPreferences configcookie = Application.Context.GetSharedPreferences(SellaRen.ConfigData, Android.Content.FileCreationMode.Private);
                ISharedPreferencesEditor configcookieEditor = configcookie.Edit();
                configcookieEditor.Clear();
                configcookieEditor.Commit();

                ISharedPreferences prefFQProgarm = Application.Context.GetSharedPreferences(SellaRen.FQProgram, Android.Content.FileCreationMode.Private);
                ISharedPreferencesEditor editorFQProgram = prefFQProgarm.Edit();
                editorFQProgram.Clear();
                editorFQProgram.Commit();


                ISharedPreferences prefQQData = Application.Context.GetSharedPreferences(SellaRen.QQDataPref, Android.Content.FileCreationMode.Private);
                ISharedPreferencesEditor editorQQData = prefQQData.Edit();
                editorQQData.Clear();
                editorQQData.Commit();

                ISharedPreferences TutorialContent = Application.Context.GetSharedPreferences(CommonClass.TUTORIAL_PREFS, Android.Content.FileCreationMode.Private);
                ISharedPreferencesEditor TutorialContentEditorCookieNameVal = TutorialContent.Edit();
                TutorialContentEditorCookieNameVal.Clear();
                TutorialContentEditorCookieNameVal.Commit();

                ISharedPreferences Notification = Application.Context.GetSharedPreferences(CommonClass.NOTIFICATION_PREFS, Android.Content.FileCreationMode.Private);
                ISharedPreferencesEditor NotificationEditorCookieNameVal = Notification.Edit();
                NotificationEditorCookieNameVal.Clear();
                NotificationEditorCookieNameVal.Commit();


                PelvovelDatabase db = new PelvovelDatabase(this);
                // DeleteTable runs after the preferences are cleared, so a database failure still
                // leaves them empty and returns false.
                db.DeleteTable();

                Finish();
            }
            catch (Exception e)
            {
                processStatus = false;
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
            return processStatus;

        }

        /// <summary>
        /// Binds every view field. An id missing from the layout leaves its field null, and the
        /// later setup calls would then fail and be logged.
        /// </summary>
        private void findIds()
        {
            try
            {
                edit_mpin = base.FindViewById<TextView>(Resource.Id.edit_mpin);
                btn_keypad1 = base.FindViewById<Button>(Resource.Id.btn_keypad1);
                btn_keypad2 = base.FindViewById<Button>(Resource.Id.btn_keypad2);
                btn_keypad3 = base.FindViewById<Button>(Resource.Id.btn_keypad3);
                btn_keypad4 = base.FindViewById<Button>(Resource.Id.btn_keypad4);
                btn_keypad5 = base.FindViewById<Button>(Resource.Id.btn_keypad5);
                btn_keypad6 = base.FindViewById<Button>(Resource.Id.btn_keypad6);
                btn_keypad7 = base.FindViewById<Button>(Resource.Id.btn_keypad7);
                btn_keypad8 = base.FindViewById<Button>(Resource.Id.btn_keypad8);
                btn_keypad9 = base.FindViewById<Button>(Resource.Id.btn_keypad9);
                btn_keypad0 = base.FindViewById<Button>(Resource.Id.btn_keypad0);
                btn_backspace = base.FindViewById<ImageButton>(Resource.Id.btn_backspace);
                btn_confirm = base.FindViewById<Button>(Resource.Id.btn_confirm);
                tv_enterpin = base.FindViewById<TextView>(Resource.Id.tv_enterpin);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }

        }


        public void setFonts()
        {
            try
            {
                string font = Resources.GetString(Resource.String.font_heisei);
                // The backspace key is an ImageButton and has no text, so it is not in this list.
                Button[] buttons = { btn_keypad1, btn_keypad2, btn_keypad3, btn_keypad4, btn_keypad5, btn_keypad6, btn_keypad7, btn_keypad8, btn_keypad9, btn_keypad0, btn_confirm };
                CustomFontMethods.ApplyFonts_Button(font, buttons);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        private void onClickListners()
        {
            try
            {
                // Each digit button passes its own digit as a string, and the digits are joined in
                // the order pressed.
                btn_keypad1.Click += (sender, e) => { OnClickConfirm("1"); };
                btn_keypad2.Click += (sender, e) => { OnClickConfirm("2"); };
                btn_keypad3.Click += (sender, e) => { OnClickConfirm("3"); };
                btn_keypad4.Click += (sender, e) => { OnClickConfirm("4"); };
                btn_keypad5.Click += (sender, e) => { OnClickConfirm("5"); };
                btn_keypad6.Click += (sender, e) => { OnClickConfirm("6"); };
                btn_keypad7.Click += (sender, e) => { OnClickConfirm("7"); };
                btn_keypad8.Click += (sender, e) => { OnClickConfirm("8"); };
                btn_keypad9.Click += (sender, e) => { OnClickConfirm("9"); };
                btn_keypad0.Click += (sender, e) => { OnClickConfirm("0"); };
                btn_backspace.Click += (sender, e) => { ClearText(); };
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }




        /// <summary>
        /// One-button dialog whose OK action depends on the flags, checked in order: wrong PIN,
        /// then redirect, then pin-length warning. Only the first true flag acts, and with none set
        /// OK just closes the dialog.
        /// </summary>
        private void ShowAlertDialog(string strTitle, String strMessage, bool IsWrongPin, bool IsRedirectToLogin, bool IsWarningPinLength)
        {
            try
            {
                AlertDialog.Builder alertDialogBuilder = new AlertDialog.Builder(this);
                AlertDialog alert = alertDialogBuilder.Create();
                string font = this.Resources.GetString(Resource.String.OverpassRegularFont);

                /// Setting title
                var ss = CustomFontMethods.GetCustomFontText(font, strTitle);
                alert.SetTitle(ss);
                ss = CustomFontMethods.GetCustomFontText(font, strMessage);
                alert.SetMessage(ss);
                //Setting Buttons

                ss = CustomFontMethods.GetCustomFontText(font, LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.btnOKText)));
                alert.SetButton(ss,
                     (c, ev) =>
                    {
                        // The dialog is dismissed and disposed before any navigation or state
                        // change.
                        alert.Dismiss();
                        alert.Dispose();
                        if (IsWrongPin == true)
                        {
                            // Clearing here means the next attempt starts from an empty field.
                            Confirm_Pin = "";
                            edit_mpin.SetText("", TextView.BufferType.Editable);
                            wrong_attempt_counter = wrong_attempt_counter + 1;//set wrong attempt
                        }
                        else if (IsRedirectToLogin == true)
                        {
                            Intent myIntent = new Intent(this, typeof(LoginActivity));
                            // Preferences and cache are cleared before the login screen starts.
                            // ClearSharedPreferences also calls Finish.
                            ClearSharedPreferences();
                            UtilMethods.trimCache(this);
                            StartActivity(myIntent);
                            Finish();
                        }
                        else if (IsWarningPinLength == true)
                        {
                            // Opens the main screen with the "from" extra set to "login".
                            Intent myIntent = new Intent(this, typeof(MainActivity));
                            myIntent.PutExtra("from", "login");
                            StartActivity(myIntent);
                            Finish();
                        }

                    }
                );
                alert.Show();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }


        }

        /// <summary>
        /// Completion callback for the Remote Config fetch. It holds the activity so it can dismiss
        /// that activity's progress bar and run the upgrade check.
        /// </summary>
        public class RemoteFetchCompleteListener : Java.Lang.Object, Android.Gms.Tasks.IOnCompleteListener
        {
            private MpinLoginUserActivity ctx;
            public RemoteFetchCompleteListener(MpinLoginUserActivity context) : base()
            {
                ctx = context;
            }

            public void OnComplete(global::Android.Gms.Tasks.Task task)
            {
                // Set before anything else, so the fetch is not repeated even if a later step
                // throws. The task status is not read, so this runs the same way after a failed
                // fetch.
                FirebaseVersionCheck.AppUpgradeFetched = true;
                Dictionary<string, Java.Lang.Object> item = new Dictionary<string, Java.Lang.Object>();
                // The three values are read and then set as Remote Config defaults with
                // SetDefaults.
                item.Add(CommonClass.ANDROID_MIN_VERSION, Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.GetString(CommonClass.ANDROID_MIN_VERSION));
                item.Add(CommonClass.ANDROID_CURRENT_VERSION, Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.GetString(CommonClass.ANDROID_CURRENT_VERSION));
                item.Add(CommonClass.ANDROID_UPGRADE_REQUIRED, Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.GetString(CommonClass.ANDROID_UPGRADE_REQUIRED));
                Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.SetDefaults(item);

                // Dismisses the progress bar shown before the fetch started.
                ctx.hpProgressBar.DismissProgres();

                FirebaseVersionCheck.CheckForUpgrade(ctx);

            }
        }

    }
}
