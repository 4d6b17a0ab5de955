/*
 * A portrait keypad screen asks the user to re-enter the PIN passed in through the "PIN" intent
 * extra, and it behaves differently depending on the "from" extra. Digit taps build Confirm_Pin up
 * to six characters, backspace trims it, and the confirm button compares it with the original PIN.
 * On a match, the user ID and password in shared preferences are rewritten through
 * SecurityController under the new PIN and a success dialog appears. Tapping that dialog saves the
 * PIN, then either runs the notification and upgrade checks (login flow) or starts MainActivity.
 * On a mismatch, an alert is shown whose OK button counts the attempt, and in the login flow the
 * third mismatch sends the user back to LoginActivity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.Database;
using FastPass.Localizations;
using FastPass.Models;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;
using Newtonsoft.Json;
using Xamarin.Android.Net;
using static FastPass.Utilities.SellaRen;

namespace FastPass.Droid.view.activities
{
    /// <summary>
    /// Portrait-only activity without an action bar; it expects the "PIN" and "from" extras to be
    /// present in its launching Intent.
    /// </summary>
    [Activity(Label = "ConfirmPinActivity", Theme = "@style/AppTheme.NoActionBar",ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ConfirmPinActivity : Activity
    {
        Button btn_confirm, btn_keypad1, btn_keypad2, btn_keypad3, btn_keypad4, btn_keypad5, btn_keypad6, btn_keypad7, btn_keypad8, btn_keypad9, btn_keypad0;
        ImageButton btn_backspace;
        TextView edit_mpin, tv_reenterPIN, tv_PINValidation;
        /// <summary>
        /// Set to 1 in OnCreate and raised by one each time OK is pressed on an alert shown with
        /// IsWrongPin true; ConfirmPin checks it for the value 3.
        /// </summary>
        int wrong_attempt_counter;
        public static String TAG = nameof(ConfirmPinActivity);
        /// <summary>
        /// str_pin is the PIN chosen on the previous screen; from selects the login branch when it
        /// equals "login".
        /// </summary>
        string str_pin, from;
        private SecurityController securityController;
        /// <summary>
        /// Confirm_Pin holds the digits typed on this screen. currentLanguage is read once, when
        /// the activity object is constructed, and every localized text on this screen uses it.
        /// </summary>
        private string Confirm_Pin = "", currentLanguage = DeviceLocale.getLanguage();
        string title, message;
        /// <summary>
        /// Created at the end of OnCreate and reached by RemoteFetchCompleteListener through its
        /// activity reference, so it must exist before a remote config fetch completes.
        /// </summary>
        FastPass.Droid.androidutils.HPProgressBar hpProgressBar;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                SetContentView(Resource.Layout.activity_confirm_pin);
                // Extras must be non-null. If they are missing, the exception skips all UI setup
                // below and is only logged.
                str_pin = Intent.Extras.GetString("PIN");
                from = Intent.Extras.GetString("from");
                // Views must be looked up before the font, listener and localization steps,
                // because those steps dereference the fields assigned here.
                FindIDs();
                // Set Font-Family to all controls
                setFonts();
                // set onclick listners for all textview and other controls
                OnClickListners();
                //Call method to set all the localization for UI texts
                setLocalization();
                // Starting at 1 means two mismatch alerts are dismissed (1→2, 2→3) before the
                // third mismatch reaches the counter==3 branch.
                wrong_attempt_counter = 1;
                securityController = new SecurityController();
                btn_confirm.Click += delegate
                {
                    //Firebase Event
                    AppLoggerDroid.GetEvent(this, TAG, Resources.GetString(Resource.String.ConfirmPin));
                    // Passes the current field value, so the comparison uses whatever digits are
                    // on screen when the button is tapped.
                    ConfirmPin(Confirm_Pin);
                };
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
            // Outside the try, so the progress bar is created even if the setup above throws.
            hpProgressBar = new FastPass.Droid.androidutils.HPProgressBar(this);
        }
    
        // Click listener for keypad (numbers)
        private void OnClickConfirm(string value)
        {
            try
            {
                // Caps the entry at six digits. For example, with "123456" already typed, a
                // seventh tap leaves the PIN unchanged and shows an alert.
                if (Confirm_Pin.Length < 6)
                {
                    Confirm_Pin = Confirm_Pin + value;
                    edit_mpin.SetText(Confirm_Pin, TextView.BufferType.Editable);
                }
                else
                {
                    title = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.AlertDialogMissingDetailTitle));
                    message = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.AlertDialogMissingDetailMsg));
                    // Passes IsWrongPin true, so pressing OK on this alert also clears the entry
                    // and increments wrong_attempt_counter.
                    ShowAlertDialog(title, message, true, false);
                 
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        private void ShowPinAlert()
        {
            try
            {
                title = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.AlertDialogMissingDetailTitle));
                message = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.AlertDialogMissingPin));
                // Shown when confirm is tapped with nothing entered. Its OK button, like the other
                // IsWrongPin alerts, clears the entry and counts an attempt.
                ShowAlertDialog(title, message, true, false);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        public void ClearText()
        {
            try
            {
                // Whitespace-only or empty entry means there is nothing to delete. Only digits can
                // be appended, so in practice this covers the empty case.
                if (String.IsNullOrWhiteSpace(Confirm_Pin))
                {
                    return;
                }
                else
                {
                    // Drops the last digit, for example "1234" becomes "123", then mirrors the
                    // result into the display.
                    Confirm_Pin = Confirm_Pin.Substring(0, Confirm_Pin.Length - 1);
                    edit_mpin.SetText(Confirm_Pin, TextView.BufferType.Editable);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        private void ConfirmPin(string str_ConPin)
        {
            try
            {
                // A null or empty entry goes straight to ShowPinAlert without touching the attempt
                // counter logic.
                if (str_ConPin != null && str_ConPin.Length > 0)
                {
                    // Plain ordinal string equality between the PIN from the previous screen and
                    // the re-entered one.
                    if (str_pin == str_ConPin)
                    {
                        View dailogView = LayoutInflater.Inflate(Resource.Layout.maintainProfileCustomDailog, null);
                        var dialog = new Android.App.AlertDialog.Builder(this).Create();
                        dialog.SetView(dailogView);
                        // Prevents dismissal by tapping outside, so the dialog closes through the
                        // pinCreatedTxtBtn handler.
                        dialog.SetCanceledOnTouchOutside(false);
                        TextView dialogClickTV = dailogView.FindViewById<TextView>(Resource.Id.pinCreatedTxtBtn);
                        // In the non-login flow this intent is started after the success dialog is
                        // tapped. In the login flow it only carries the "from" extra and is not
                        // started in this method.
                        Intent intent = new Intent(this, typeof(MainActivity));
                        var prefs = Application.Context.GetSharedPreferences(prefUserData, FileCreationMode.Private);
                        // Throws if the "from" extra was absent; the outer catch logs it and no
                        // dialog is shown.
                        if (from.Equals("login"))
                        {
                            string str_userid, str_password, str_enc_UserId, str_enc_password;
                            // In the login flow the stored user ID and password are read as they
                            // are and passed to Encrypt with the confirmed PIN. The results
                            // overwrite the same preference keys.
                            str_userid = prefs.GetString(userID, "");
                            str_password = prefs.GetString(passwprd, "");
                            str_enc_UserId = securityController.Encrypt(str_pin, str_userid);
                            str_enc_password = securityController.Encrypt(str_pin, str_password);
                            var editor = prefs.Edit();
                            editor.PutString(passwprd, str_enc_password);
                            editor.PutString(userID, str_enc_UserId);
                            // Credentials are rewritten here, before the user taps the success
                            // dialog, while the PIN value itself is saved only in the tap handler.
                            editor.Apply();
                            try
                            {
                                string accessLevelId = UtilMethods.GetUserAccessLevelId_fromConfig();
                                string removingAccessLevelids = GetString(Resource.String.removeVersionCode);
                                // Chooses the dialog's button text: if the configured access level
                                // ID appears in the removeVersionCode resource string (ignoring
                                // case), the LoginMessageHeader text is used instead of the usual
                                // confirmation text.
                                if (!string.IsNullOrEmpty(accessLevelId) && removingAccessLevelids.CaseInsensitiveContains(accessLevelId, StringComparison.OrdinalIgnoreCase))
                                {
                                    dialogClickTV.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.LoginMessageHeader));
                                }
                                else
                                {
                                    dialogClickTV.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.ConfirmMaintainConfirmAlertMsg));
                                }
                                //Store the current version code after the login success
                                prefs.Edit().PutInt(UtilMethods.Key_VersionCode, UtilMethods.GetVersionCode()).Apply();

                            }
                            catch (Exception ex)
                            {
                                // A failure here only loses the button text or version code; the
                                // credentials above are already saved.
                                AppLoggerDroid.TrackErrorWithException(this, ex);
                            }
                            intent.PutExtra("from", from);
                        }
                        else
                        {
                            // Change-PIN path: the existing credentials were stored under the
                            // previous PIN, so they are decrypted first and then encrypted again
                            // with the new one.
                            string str_fetchPin, str_enc_userid, str_enc_password;
                            string str_dec_userid, str_dec_password, str_renc_userid, str_renc_password;

                            // The previous PIN is still under User_PIN at this point, because the
                            // new PIN is written to that key only in the dialog tap handler below.
                            // Reversing that order would decrypt with the wrong PIN.
                            str_fetchPin = prefs.GetString(User_PIN, "");
                            str_enc_userid = prefs.GetString(userID, "");
                            str_enc_password = prefs.GetString(passwprd, "");
                            str_dec_userid = securityController.Decrypt(str_fetchPin, str_enc_userid);
                            str_dec_password = securityController.Decrypt(str_fetchPin, str_enc_password);

                            str_renc_userid = securityController.Encrypt(str_pin, str_dec_userid);
                            str_renc_password = securityController.Encrypt(str_pin, str_dec_password);

                            var editor = prefs.Edit();
                            editor.PutString(passwprd, str_renc_password);
                            editor.PutString(userID, str_renc_userid);
                            editor.Apply();
                            // Success button text for the non-login flow.
                            dialogClickTV.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.ConfirmMaintainCreateAlertMsg));
                            intent.PutExtra("from", from);
                        }
                        // Add the listen event handler to the dialog box button.
                        dialogClickTV.Click += async delegate
                        {
                            // Manually hide the dialog box.
                            dialog.Dismiss();

                            // Dispose the dialog box object.
                            dialog.Dispose();

                            var editor = prefs.Edit();
                            editor.PutBoolean(ISPinSetTrue, true);
                            // Stores the entered PIN under User_PIN. The change-PIN branch later
                            // reads this value to decrypt the credentials.
                            editor.PutString(User_PIN, Confirm_Pin);
                            editor.Apply();

                            // SetFlags replaces any earlier flags on the intent with ClearTask
                            // alone.
                            intent.SetFlags(ActivityFlags.ClearTask);

                            CreateNotification createNotification = new CreateNotification(this);
                            PelvovelDatabase pelvovelDatabase = new PelvovelDatabase(this);
                            // The database is created before any notification queries below read
                            // from it.
                            pelvovelDatabase.createDatabase();

                            var messageDetails = new List<MessageDetail>();
                            try
                            {
                                if (from.Equals("login"))
                                {
                                    bool hasNotifications = false;
                                    bool isSystemMaintanance = false;
                                    // Both dates are formatted as dd/MM/yyyy so only the calendar
                                    // day is compared. For example, a last sync yesterday with
                                    // network available triggers a fresh fetch; a sync earlier
                                    // today uses stored rows.
                                    string todaysdate = DateTime.Now.ToString("dd/MM/yyyy");
                                    string notificationSyncedDate = UtilMethods.GetetNotificationSyncTime().ToString("dd/MM/yyyy");
                                    try
                                    {
                                        // The async fetch result sets hasNotifications; otherwise
                                        // it is true when the local database already holds at
                                        // least one notification.
                                        if (!todaysdate.Equals(notificationSyncedDate) && UtilMethods.IsNetworkAvailable(this))
                                        { hasNotifications = await createNotification.GetNotificationsAsync(); }
                                        else
                                            hasNotifications = pelvovelDatabase.GetNotifications().Count > 0;

                                        // Whichever path ran above, messageDetails and the
                                        // maintenance check are taken from the local database.
                                        if (pelvovelDatabase.GetNotifications() != null && pelvovelDatabase.GetNotifications().Count > 0)
                                        {
                                            messageDetails = pelvovelDatabase.GetNotifications();
                                            // Any stored message whose MessageType is exactly
                                            // "SysMaintenance" marks the session as under
                                            // maintenance.
                                            isSystemMaintanance = pelvovelDatabase.GetNotifications().Find(x => x.MessageType == "SysMaintenance") != null;
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        AppLoggerDroid.TrackErrorWithException(this, ex);
                                    }

                                    if (hasNotifications)
                                    {
                                        // With maintenance active, only the notification dialog is
                                        // shown and the upgrade check below is skipped.
                                        if (isSystemMaintanance) CreateNotification.ShowNotificationDilogue(this, isSystemMaintanance, messageDetails);
                                    }
                                    if (!isSystemMaintanance)
                                    {
                                        // If remote config was already fetched in this process,
                                        // the upgrade check runs at once. Otherwise a fetch is
                                        // started with a progress indicator, and the check runs
                                        // from RemoteFetchCompleteListener.
                                        if (FirebaseVersionCheck.AppUpgradeFetched)
                                            FirebaseVersionCheck.CheckForUpgrade(this);
                                        else
                                        {
                                            hpProgressBar.ShowProgress(this, LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.loading)), false);
                                            if (UtilMethods.IsNetworkAvailable(this))
                                            {
                                                var OnCompleteListener = new RemoteFetchCompleteListener(this);
                                                Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.Fetch()
                                                   .AddOnCompleteListener(OnCompleteListener);
                                            }
                                            else
                                            {
                                                hpProgressBar.DismissProgres();
                                                // Offline and without fetched config, the progress
                                                // is dismissed and a no-connection error is shown
                                                // instead of the upgrade check.
                                                CommonErrorMessages.Instance.ShowErrorAlertDialog(this, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.NoHardwareInternetConnectionMessage), GetString(Resource.String.NoInternetConnectionMessage)), false);
                                            }
                                        }
                                        // Runs right after the fetch is started, not after it
                                        // completes, so the notification dialog can appear while
                                        // the fetch is in progress.
                                        if (hasNotifications) CreateNotification.ShowNotificationDilogue(this, isSystemMaintanance, messageDetails);
                                    }

                                }
                                else StartActivity(intent);

                            }
                            catch (Exception ex)
                            {
                                AppLoggerDroid.TrackErrorWithException(this, ex);
                            }
                        };
                        dialog.Show();
                        TextView Header = dailogView.FindViewById<TextView>(Resource.Id.pinHeaderText);
                        TextView description = dailogView.FindViewById<TextView>(Resource.Id.pinCreationSuccessDesc);

                        // The header and description are set after Show; they are the same texts
                        // for both flows.
                        Header.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.ConfirmMaintainCreateSuccessHeader));
                        description.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.ConfirmMaintainCreateSuccessDesc));
                    }
                    else
                    {
                        // Third mismatch. In the login flow it shows an alert that returns to
                        // login; in any other flow nothing is shown and the counter stays at 3.
                        if (wrong_attempt_counter == 3)
                        {
                            if (from.Equals("login"))
                            {
                                redirectToLogin();
                            }

                        }
                        else
                        {
                            title = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.AlertDialogMissingDetailTitle));
                            message = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.ConfirmMaintainPinMismatchAlertMsg));
                            // IsWrongPin true: pressing OK increments the counter and clears the
                            // typed digits.
                            ShowAlertDialog(title, message, true, false);
                            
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

        private void redirectToLogin()
        {
            try
            {
                title = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.Maintainwrongcounter));
                message = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.LoginWrongCountMsg));
                // IsWrongPin false and IsRedirectToLogin true, so OK finishes this activity and
                // opens LoginActivity without changing the counter.
                ShowAlertDialog(title, message, false, true);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }

        }
        #region "Load and Setup initial UI"
        // Find controls ID to inflate with view
        private void FindIDs()
        {
            try
            {
                edit_mpin = FindViewById<TextView>(Resource.Id.edit_mpin);
                btn_keypad1 = FindViewById<Button>(Resource.Id.btn_keypad1);
                btn_keypad2 = FindViewById<Button>(Resource.Id.btn_keypad2);
                btn_keypad3 = FindViewById<Button>(Resource.Id.btn_keypad3);
                btn_keypad4 = FindViewById<Button>(Resource.Id.btn_keypad4);
                btn_keypad5 = FindViewById<Button>(Resource.Id.btn_keypad5);
                btn_keypad6 = FindViewById<Button>(Resource.Id.btn_keypad6);
                btn_keypad7 = FindViewById<Button>(Resource.Id.btn_keypad7);
                btn_keypad8 = FindViewById<Button>(Resource.Id.btn_keypad8);
                btn_keypad9 = FindViewById<Button>(Resource.Id.btn_keypad9);
                btn_keypad0 = FindViewById<Button>(Resource.Id.btn_keypad0);
                btn_backspace = FindViewById<ImageButton>(Resource.Id.btn_backspace);
                btn_confirm = FindViewById<Button>(Resource.Id.btn_confirm);
                tv_PINValidation = FindViewById<TextView>(Resource.Id.tv_PINValidation);
                tv_reenterPIN = FindViewById<TextView>(Resource.Id.tv_reenterPIN);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        // Set font family to each control
        public void setFonts()
        {
            try
            {
                String fontPath = Resources.GetString(Resource.String.robo_med);
                // Gives the eleven keypad and confirm buttons the robo_med font. Backspace is an
                // ImageButton and is not included.
                Button[] fontbuttonreferences = new Button[]{btn_keypad1, btn_keypad2, btn_keypad3, btn_keypad4,
                    btn_keypad5, btn_keypad6, btn_keypad7, btn_keypad8, btn_keypad9, btn_keypad0,
                    btn_confirm };
                FastPass.Droid.view.customviews.CustomFontMethods.ApplyFonts_Button(fontPath, fontbuttonreferences);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        // call onclick listener for all the controls (textview, buttons, checkboxes, img)
        private void OnClickListners()
        {
            try
            {
                // Each digit button appends its own digit through OnClickConfirm, which enforces
                // the six-digit limit.
                btn_keypad1.Click += delegate
                {
                    OnClickConfirm("1");
                };
                btn_keypad2.Click += delegate
                {
                    OnClickConfirm("2");
                };
                btn_keypad3.Click += delegate
                {
                    OnClickConfirm("3");
                };
                btn_keypad4.Click += delegate
                {
                    OnClickConfirm("4");
                };
                btn_keypad5.Click += delegate
                {
                    OnClickConfirm("5");
                };
                btn_keypad6.Click += delegate
                {
                    OnClickConfirm("6");
                };
                btn_keypad7.Click += delegate
                {
                    OnClickConfirm("7");
                };
                btn_keypad8.Click += delegate
                {
                    OnClickConfirm("8");
                };
                btn_keypad9.Click += delegate
                {
                    OnClickConfirm("9");
                };
                btn_keypad0.Click += delegate
                {
                    OnClickConfirm("0");
                };
                btn_backspace.Click += delegate
                {
                    ClearText();
                };
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        //set all strings text from localization staqring data
        private void setLocalization()
        {
            try
            {
                // tv_reenterPIN reuses the AlertDialogMissingPin text, and tv_PINValidation reuses
                // the AlertDialogMissingDetailMsg text used by the over-length alert.
                tv_reenterPIN.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.AlertDialogMissingPin));
                tv_PINValidation.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.AlertDialogMissingDetailMsg));
                btn_confirm.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.CreateMsisdnconfirmPin));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        /// <summary>
        /// Completion callback for the remote config fetch started in the login flow. It always
        /// dismisses the activity's progress bar and then runs the upgrade check, whether or not
        /// the fetch succeeded.
        /// </summary>
        public class RemoteFetchCompleteListener : Java.Lang.Object, Android.Gms.Tasks.IOnCompleteListener
        {
            public RemoteFetchCompleteListener(ConfirmPinActivity context)
            {
                ctx = context;
            }
            private ConfirmPinActivity ctx;
            public void OnComplete(Android.Gms.Tasks.Task task)
            {
                if (task.IsSuccessful)
                {
                    // Activates the fetched values, then sets AppUpgradeFetched so later
                    // confirmations skip the fetch and check for upgrades directly.
                    var created = Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.ActivateFetched();
                    FirebaseVersionCheck.AppUpgradeFetched = true;
                    var configDefaults = new Dictionary<string, Java.Lang.Object>();
                    // Copies the three version-related values just fetched back in as defaults, so
                    // reads of these keys fall back to the last fetched values.
                    configDefaults.Add(CommonClass.ANDROID_MIN_VERSION, Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.GetString(CommonClass.ANDROID_MIN_VERSION));
                    configDefaults.Add(CommonClass.ANDROID_CURRENT_VERSION, Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.GetString(CommonClass.ANDROID_CURRENT_VERSION));
                    configDefaults.Add(CommonClass.ANDROID_UPGRADE_REQUIRED, Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.GetString(CommonClass.ANDROID_UPGRADE_REQUIRED));
                    Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.SetDefaults(configDefaults);
                    ctx.hpProgressBar.DismissProgres();
                    FirebaseVersionCheck.CheckForUpgrade(ctx);
                }
                else
                {
                    // On failure AppUpgradeFetched stays false, so the next login confirmation
                    // fetches again. The upgrade check still runs with whatever values are
                    // currently available.
                    ctx.hpProgressBar.DismissProgres();
                    FirebaseVersionCheck.CheckForUpgrade(ctx);
                }
            }
        }

        /// <summary>
        /// Shows a single-button alert in the robo_light font. IsWrongPin is checked first, so when
        /// both flags are true only the reset-and-count path runs.
        /// </summary>
        private void ShowAlertDialog(string strTitle, string strMessage, bool IsWrongPin, bool IsRedirectToLogin)
        {
            try
            {
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                Android.App.AlertDialog alert_dialog = alert.Create();
                string villa_font = Resources.GetString(Resource.String.robo_light);
                string roboto_medium = Resources.GetString(Resource.String.robo_med);
                Android.Text.SpannableStringBuilder string_title_hidecase = FastPass.Droid.view.customviews.CustomFontMethods.GetCustomFontText(villa_font, strTitle);
                alert_dialog.SetTitle(string_title_hidecase);
                string_title_hidecase = FastPass.Droid.view.customviews.CustomFontMethods.GetCustomFontText(villa_font, strMessage);
                alert_dialog.SetMessage(string_title_hidecase);
                string_title_hidecase = FastPass.Droid.view.customviews.CustomFontMethods.GetCustomFontText(villa_font, LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.AlertDialogCancelIconOkText)));
                // The OK handler dismisses and disposes the dialog before acting on the flags.
                alert_dialog.SetButton(string_title_hidecase, (c, ev) =>
                {
                    alert_dialog.Dismiss();
                    alert_dialog.Dispose();
                    if (IsWrongPin == true)
                    {
                        wrong_attempt_counter = wrong_attempt_counter + 1;
                        Confirm_Pin = "";
                        // Clears the display as well as Confirm_Pin so the next confirm attempt
                        // starts from an empty entry.
                        edit_mpin.SetText("", TextView.BufferType.Editable);
                    }
                    else if (IsRedirectToLogin == true)
                    {
                        // Finishes this screen before opening login, removing it from the back
                        // stack.
                        Finish();
                        StartActivity(typeof(LoginActivity));
                    }
                });
                alert_dialog.Show();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        #endregion
    }
}
