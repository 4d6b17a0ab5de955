/*
 * Runs the sign-in screen. It checks the typed email and password and the storage permissions,
 * authenticates the user, then fetches configuration for that user and spreads it across several
 * private shared-preference files. Control passes from LoginClick, or from
 * OnRequestPermissionsResult after a permission prompt, into AuthenticationServiceCallAsync. That
 * method awaits LoginAsync and then getConfiguartionInfo, whose success path stores data through
 * GetConfigSettingsResponse and setValues. A signed-in user then goes straight to
 * CreateMpinActivity or first sees a licence-agreement web view, whose buttons unlock only near
 * the bottom of the scroll. The views, progress bar and preference handles set up in OnCreate are
 * shared by every step, so OnCreate must finish before any handler runs.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Telephony;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Localizations;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;
using static Android.Widget.TextView;

namespace FastPass.Droid.view.activities
{
    #region ActivityClass
    [Activity(Label = "LoginActivity", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@style/AppTheme.NoActionBar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LoginActivity : Activity
    {
        #region Define Variables
        /// <summary>
        /// Static, and filled from a string resource in OnCreate. Until then it is null, so events
        /// logged with it are only meaningful after OnCreate has run.
        /// </summary>
        public static string TAG;

        private EditText edt_user;
        private EditText edt_password;
        private Button btn_login;

        private TextView tv_forgotpassword;
        private TextView lb_username;
        private TextView lb_password;
        private TextView tv_authenticationerror;
        private TextView lb_titleEULA;

        /// <summary>
        /// Handles to private shared-preference files, all opened in OnCreate. Later methods read
        /// and write through these fields instead of reopening the files.
        /// </summary>
        ISharedPreferences prefs1;
        ISharedPreferences configSettingPrefs;
        ISharedPreferences FQProgram;
        ISharedPreferences QQDataPref;
        ISharedPreferences QQConfigCommission;
        ISharedPreferences QQCommission;
        ISharedPreferences PrefConfigRefresh;
        ISharedPreferences eulaPref;
        ISharedPreferences FQDataPref;

        /// <summary>
        /// Shared helper that writes a configuration response into whichever preference file it is
        /// given. GetConfigSettingsResponse calls it once per target file.
        /// </summary>
        private ConfigSettingsResponse configSettingsResponse = new ConfigSettingsResponse();
        private ConfigSettingCommonCode configSetting = new ConfigSettingCommonCode();
        /// <summary>
        /// Request code passed to ActivityCompat.RequestPermissions. OnRequestPermissionsResult
        /// does not compare against it, so any permission result continues the login.
        /// </summary>
        public int PhoneState = 1; //Used to request Read phone state permission
        /// <summary>
        /// Captured once, when the activity instance is constructed. Every LocalizationData lookup
        /// in this class uses this value, so a locale change while the screen is open is not picked
        /// up.
        /// </summary>
        private string currentLanguage = DeviceLocale.getLanguage();
        public string LOGTAG = "LoginActivity";

        HPProgressBar hpProgressBar;
        private CommonErrorMessages commonErrorMessages;

        WebView webview_PrivacyAgreement;
        LinearLayout ly_Login, ly_PrivacyAgreement;
        Button btn_accept, btn_decline;
        /// <summary>
        /// HTML text for the licence agreement taken from localization data. An empty value makes
        /// the web view fall back to loading a URL.
        /// </summary>
        private string htmldata;
        #endregion Define Variables

        #region ActivityCreate
        /// <summary>
        /// Order matters in OnCreate. findIds must run before setLocalization, setFonts,
        /// ClickListners and the button setup, because all of them dereference the found views.
        /// Each helper catches its own exceptions, so a missing view only logs an error and does
        /// not stop the screen.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Stops the timer that UtilMethods keeps, so it does not keep running while the user
            // is on the sign-in screen.
            UtilMethods.StopTimer(this);
            try
            {
                TAG = this.Resources.GetString(Resource.String.label_loginscreen);
                SetContentView(Resource.Layout.activity_login);
                hpProgressBar = new HPProgressBar(this);
                findIds();
                setLocalization();
                setFonts();
                // Accept and Decline start disabled and faded.
                // Webview_PrivacyAgreement_ScrollChange is the only code that enables them, once
                // the agreement has been scrolled near its end.
                btn_accept.Enabled = false;
                btn_accept.Alpha = CommonClass.FadeAlpha;
                btn_decline.Enabled = false;
                btn_decline.Alpha = CommonClass.FadeAlpha;


                prefs1 = Android.App.Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private);
                configSettingPrefs = Android.App.Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
                FQProgram = Android.App.Application.Context.GetSharedPreferences(SellaRen.FQProgram, FileCreationMode.Private);
                QQDataPref = Android.App.Application.Context.GetSharedPreferences(SellaRen.QQDataPref, FileCreationMode.Private);
                PrefConfigRefresh = Android.App.Application.Context.GetSharedPreferences(SellaRen.Configrefresh, FileCreationMode.Private);
                eulaPref = Android.App.Application.Context.GetSharedPreferences(CommonClass.EulaPrefs, FileCreationMode.Private);
                commonErrorMessages = CommonErrorMessages.Instance;
                FQDataPref = Android.App.Application.Context.GetSharedPreferences(SellaRen.FQDataPref, FileCreationMode.Private);
                // Loads the agreement here, while its panel is hidden, so the content is ready if
                // a user who has not yet accepted signs in.
                LoadWebView_EndUserLicenceAgreement();
                ClickListners();
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }
        #endregion ActivityCreate

        /// <summary>
        /// Wires the four click handlers. Because the handlers are attached only once in OnCreate,
        /// they fire exactly once per click.
        /// </summary>
        private void ClickListners()
        {
            try
            {
                btn_login.Click += LoginClick;
                tv_forgotpassword.Click += ForgotPasswordClick;
                btn_accept.Click += Accept_EndUserAgreementLicence_Click;
                btn_decline.Click += Decline_EndUserAgreementLicence_Click;

            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        #region ForgotPasswordClick
        private void ForgotPasswordClick(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(this, TAG, this.Resources.GetString(Resource.String.event_forgotPassword));
                // Opens the configured forgot-password link with an ACTION_VIEW intent, which
                // hands it to whatever app on the device handles that URI, usually a browser.
                Android.Net.Uri uri = Android.Net.Uri.Parse(SellaRen.ForgotPasswordLink);
                Intent intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        #endregion ForgotPasswordClick

        #region LoginClick
        /// <summary>
        /// Returns true only when both external-storage permissions are missing. For example, if
        /// read is granted and write is not, it returns false and login goes ahead without a
        /// prompt.
        /// </summary>
        private bool CheckPermission()
        {
            //Check the state of the READ PHONE STATE permission
            bool permissionState = ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadPhoneState) != Permission.Granted;
            bool permission2 = ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadExternalStorage) != Permission.Granted;
            bool permission3 = ContextCompat.CheckSelfPermission(this, Manifest.Permission.WriteExternalStorage) != Permission.Granted;

            return permission2 && permission3;
        }
        /// <summary>
        /// Path through a login click: hide the keyboard, prompt for permissions if both storage
        /// permissions are missing, reject blank fields, require a network, then show progress and
        /// start the asynchronous authentication without awaiting it.
        /// </summary>
        private void LoginClick(object sender, EventArgs e)
        {
            try
            {
                HideKeyboard();

                if (CheckPermission()) //Permission state could have been changed so check again before displaying
                {
                    // Asks for all three permissions at once. The result arrives in
                    // OnRequestPermissionsResult, which restarts the login flow.
                    ActivityCompat.RequestPermissions(this, new String[] { Manifest.Permission.ReadPhoneState, Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage }, PhoneState);
                }
                else if (edt_user.Text == "" || edt_password.Text == "")
                {
                    showAuthenticationError();
                }
                else
                {
                    HideAuthenticationError();
                    if (UtilMethods.IsNetworkAvailable(this))
                    {
                        hpProgressBar.ShowProgress(this, LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_login_message)), false);
                        // Blocks repeated taps while the request is in flight. Every completion
                        // path in AuthenticationServiceCallAsync sets this back to true, except
                        // the one where the config fetch fails after a successful login.
                        btn_login.Clickable = false;
                        Bundle calendar_bundle = new Bundle();
                        calendar_bundle.PutString(Firebase.Analytics.FirebaseAnalytics.Param.ItemId, edt_user.Text);
                        calendar_bundle.PutString(Firebase.Analytics.FirebaseAnalytics.Param.ItemName, "login");
                        AppLoggerDroid.TrackEvent(this, "Authentication", calendar_bundle, edt_user.Text);
                        // Fire-and-forget call to an async void method. Exceptions cannot reach
                        // this try block, so that method catches and logs its own errors.
                        AuthenticationServiceCallAsync();
                    }
                    else
                    {
                        // Offline case. The progress bar was never shown and the button stays
                        // clickable, so the user can simply retry.
                        commonErrorMessages.ShowErrorAlertDialog(this, LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_netwok_unavailable)), true);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        /// <summary>
        /// Awaits LoginAsync. On an OK status it stores cookies, checks that the typed user matches
        /// the user id saved in the cookie preferences, loads configuration, and then routes to PIN
        /// creation or the licence agreement. Each failure path dismisses the progress bar and
        /// shows a dialog.
        /// </summary>
        private async void AuthenticationServiceCallAsync()
        {
            try
            {
                ServiceResponse response = await LoginAsync();
                if (response != null && response.StatusCode == "OK")
                {
                    Crashlytics.Crashlytics.SetUserIdentifier(edt_user.Text);
                    btn_login.Clickable = true;
                    // Cookies must be saved before the lookup just below, which reads the user id
                    // from the cookie preference file, and before getConfiguartionInfo, which
                    // sends cookies from the device with its request.
                    UtilMethods.SaveCookiesIntoDevice(response);

                    Bundle calendar_bundle = new Bundle();
                    calendar_bundle.PutString(Firebase.Analytics.FirebaseAnalytics.Param.ItemId, edt_user.Text);
                    calendar_bundle.PutString(Firebase.Analytics.FirebaseAnalytics.Param.ItemName, "config");
                    AppLoggerDroid.TrackEvent(this, "getConfiguartionInfo", calendar_bundle, edt_user.Text);
                    ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences(SellaRen.CookieData, FileCreationMode.Private);

                    // Case-insensitive match between the typed user and the stored user id. For
                    // example, "User@x" matches a stored "user@x". A mismatch shows the validation
                    // dialog instead of loading configuration.
                    if (edt_user.Text.ToLower().Equals(pref.GetString("HP_GW_USERID", null).ToLower()))
                    {
                        // getConfiguartionInfo dismisses the progress bar and shows its own error
                        // dialog when it returns false, so nothing more is done here in that case.
                        if (await getConfiguartionInfo())
                        {
                            ISharedPreferencesEditor editor = prefs1.Edit();
                            editor.PutBoolean(SellaRen.IS_LoggedIn, true);
                            // Saves the logged-in flag, the password and the user id together in
                            // the user-data preference file. Apply writes them to disk in the
                            // background.
                            editor.PutString(SellaRen.passwprd, edt_password.Text);
                            editor.PutString(SellaRen.userID, edt_user.Text);
                            editor.Apply();
                            HideKeyboard();
                            hpProgressBar.DismissProgres();
                            // A user already recorded in the EULA preference skips the agreement.
                            // Anyone else sees the agreement panel, and its button texts are
                            // localized after the panel is shown.
                            if (ExtensionsStringCaseInsensitive.CaseInsensitiveContains(eulaPref.GetString(CommonClass.EulaUsers, ""), edt_user.Text, StringComparison.OrdinalIgnoreCase))
                            {
                                NavigateToCreatPinActivity();
                            }
                            else
                            {
                                Show_EndUserLicenceAgreement();
                                SetLocalizationForEula();
                            }

                        }

                    }
                    else
                    {
                        hpProgressBar.DismissProgres();
                        btn_login.Clickable = true;
                        ShowMobileUserValidationError();
                    }
                }
                else
                {
                    btn_login.Clickable = true;
                    // A null response, for example when LoginAsync returned null or threw, falls
                    // into the generic completion-error message. Only the exact status text
                    // "Invalid Credentials" gets the credentials message.
                    if (response != null && response.StatusCode == "Invalid Credentials")
                    {
                        hpProgressBar.DismissProgres();
                        commonErrorMessages.ShowErrorAlertDialog(this, LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_error_invalidcredentials)), true);
                    }
                    else
                    {
                        hpProgressBar.DismissProgres();
                        commonErrorMessages.ShowErrorAlertDialog(this, LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.error_LoginCompletionDetails)), true);
                    }
                }
            }
            catch (Exception ex)
            {
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }

        }

        /// <summary>
        /// Starts CreateMpinActivity with a "from" extra of "login" and the NewTask flag. It also
        /// sets the shared load3MonthsData flag, which the next screen can read. This activity is
        /// not finished here.
        /// </summary>
        private void NavigateToCreatPinActivity()
        {
            try
            {
                Intent intent = new Intent(this, typeof(CreateMpinActivity));
                Bundle calendar_bundle = new Bundle();
                CommonClass.load3MonthsData = true;
                intent.PutExtra("from", "login");
                intent.AddFlags(ActivityFlags.NewTask);
                this.StartActivity(intent);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        #region showAuthenticationError
        /// <summary>
        /// Shows the blank-credential message and switches both fields to the error background.
        /// HideAuthenticationError reverses exactly these changes.
        /// </summary>
        private void showAuthenticationError()
        {
            try
            {
                tv_authenticationerror.Visibility = ViewStates.Visible;
                tv_authenticationerror.SetText(LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_blankcredential_error)), BufferType.Normal);
                edt_user.SetBackgroundResource(Resource.Drawable.edittext_error);
                edt_password.SetBackgroundResource(Resource.Drawable.edittext_error);
                tv_authenticationerror.Text = LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_blankcredential_error));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        #endregion showAuthenticationError

        #region HideAuthenticationError
        private void HideAuthenticationError()
        {
            try
            {
                // Invisible rather than Gone keeps the message's space in the layout, so the form
                // does not shift when the error toggles.
                tv_authenticationerror.Visibility = ViewStates.Invisible;
                edt_user.SetBackgroundResource(Resource.Drawable.edittext_custom);
                edt_password.SetBackgroundResource(Resource.Drawable.edittext_custom);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        #endregion HideAuthenticationError       

        #region GetMd5Hash
        /// <summary>
        /// Returns the MD5 digest of the UTF-8 bytes as lowercase hex. Each of the 16 digest bytes
        /// becomes two characters, for example byte 10 becomes "0a", giving a 32-character string.
        /// </summary>
        private static string GetMd5Hash(MD5 md5Hash, string input)
        {
            // Convert the input string to a byte array and compute the hash. 
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes 
            // and create a string. 
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data  
            // and format each one as a hexadecimal string. 
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string. 
            return sBuilder.ToString();
        }
        #endregion GetMd5Hash       

        #endregion LoginClick

        #region LoginMethod
        /// <summary>
        /// Returns null, after showing a specific dialog, when either field is blank. It also
        /// returns null, after logging, when the service call throws. Otherwise it returns the
        /// service response unchanged.
        /// </summary>
        public async Task<ServiceResponse> LoginAsync()
        {
            try
            {
                if (edt_user.Text == "")
                {
                    commonErrorMessages.ShowErrorAlertDialog(this, LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_blankuserid_error)), true);
                    return null;
                }
                else if (edt_password.Text == "")
                {
                    commonErrorMessages.ShowErrorAlertDialog(this, LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_blankpassword_error)), true);
                    return null;
                }
                else
                {
                    ServiceResponse response = await AuthenticationService.GetAuthenticated(edt_user.Text, edt_password.Text);
                    return response;
                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
                return null;
            }
        }

        #endregion LoginMethod

        #region onTouchEvent
        /// <summary>
        /// Any touch that reaches the activity, not a child view, hides the soft keyboard using the
        /// user field's window token. The event is still passed to the base class.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            try
            {
                InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(edt_user.WindowToken, HideSoftInputFlags.None);
                inputManager.HideSoftInputFromWindow(edt_user.WindowToken, HideSoftInputFlags.None);
                return base.OnTouchEvent(e);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
                return base.OnTouchEvent(e);
            }
        }
        #endregion onTouchEvent

        #region Find Ids & Apply Fonts
        /// <summary>
        /// Looks up every view this activity uses. A missing id leaves its field null, and later
        /// calls on that field throw inside their own try blocks.
        /// </summary>
        private void findIds()
        {
            try
            {
                edt_user = FindViewById<EditText>(Resource.Id.edt_user);
                edt_password = FindViewById<EditText>(Resource.Id.edt_password);
                tv_forgotpassword = FindViewById<TextView>(Resource.Id.tv_forgotpassword);
                btn_login = FindViewById<Button>(Resource.Id.btn_login);

                tv_authenticationerror = FindViewById<TextView>(Resource.Id.tv_authenticationerror);
                lb_password = FindViewById<TextView>(Resource.Id.lb_password);
                lb_username = FindViewById<TextView>(Resource.Id.lb_username);

                webview_PrivacyAgreement = FindViewById<WebView>(Resource.Id.webview_PrivacyAgreement);

                ly_Login = FindViewById<LinearLayout>(Resource.Id.ly_Login);
                ly_PrivacyAgreement = FindViewById<LinearLayout>(Resource.Id.ly_PrivacyAgreement);

                btn_accept = FindViewById<Button>(Resource.Id.btn_accept);
                btn_decline = FindViewById<Button>(Resource.Id.btn_decline);

                lb_titleEULA = FindViewById<TextView>(Resource.Id.lb_titleEULA);
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        /// <summary>
        /// Reads four font names from resources. It applies the regular font to the inputs and
        /// labels, the button font to Login, the bold font to Accept and Decline, and the medium
        /// font to the agreement title.
        /// </summary>
        public void setFonts()
        {
            try
            {
                string fontBold = this.Resources.GetString(Resource.String.robotoBold);
                string fontNormal = this.Resources.GetString(Resource.String.robotoRegular);
                string fontbutton = this.Resources.GetString(Resource.String.font);
                string font = this.Resources.GetString(Resource.String.Roboto_Medium);

                EditText[] editTextView = { edt_user, edt_password };
                CustomFontMethods.ApplyFonts_EditText(fontNormal, editTextView);
                CustomFontMethods.ApplyFonts_SingleButton(fontbutton, btn_login);

                TextView[] textViewType = { tv_forgotpassword, lb_username, lb_password, tv_authenticationerror };
                CustomFontMethods.ApplyFonts_TextView(fontNormal, textViewType);

                Button[] buttonGo = { btn_accept, btn_decline };
                CustomFontMethods.ApplyFonts_Button(fontBold, buttonGo);

                TextView[] tvEULA = { lb_titleEULA };
                CustomFontMethods.ApplyFonts_TextView(font, tvEULA);
            }

            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }
        #endregion Find Ids & Apply Fonts      
        #region AccessToken API

        /// <summary>
        /// Called only after a successful config fetch that was saved to the device. It adjusts the
        /// response, writes it into the config, QQ and FQ preference files, resets the FQ program
        /// to the default value, and stamps every node's sync time. It returns the input, or null
        /// if any step throws.
        /// </summary>
        public ConfigSettingsResponse GetConfigSettingsResponse(ConfigSettingsResponse configSettingsResponse)
        {
            try
            {
                // A null input skips all the writes and is returned as null.
                if (configSettingsResponse != null)
                {
                    setValues(configSettingsResponse);
                    configSetting.SetSharedPreferanceConfigData(configSettingsResponse, configSettingPrefs, SellaRen.getConfigData);
                    configSetting.SetSharedPreferanceConfigData(configSettingsResponse, QQDataPref, SellaRen.GetQQDataPref);
                    configSetting.SetSharedPreferanceConfigData(configSettingsResponse, FQDataPref, SellaRen.GetFQDataPref);
                    var editor = FQProgram.Edit();
                    editor.PutString(SellaRen.GetFQProgram, this.GetString(Resource.String.defaultValue));
                    editor.Apply();
                    AppLoggerDroid.GetEvent(this, TAG, this.Resources.GetString(Resource.String.event_getConfigSetting));
                    configSetting.SetDefaultValue(this);

                    ISharedPreferencesEditor configeditor = PrefConfigRefresh.Edit();
                    // Every node gets the same current-time stamp in a fixed invariant 12-hour
                    // format with an AM/PM marker. For example, hour 15 is written as "03"
                    // followed by "PM".
                    configeditor.PutString(CommonClass.UserprofileNodeSyncTime, DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture));
                    configeditor.PutString(CommonClass.PricingNodeSyncTime, DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture));
                    configeditor.PutString(CommonClass.AdobeNodeSyncTime, DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture));
                    configeditor.PutString(CommonClass.CreditNodeSyncTime, DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture));
                    configeditor.PutString(CommonClass.UserPreferenceNodeSyncTime, DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture));
                    configeditor.PutString(CommonClass.LocalizationNodeSyncTime, DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture));
                    configeditor.PutString(CommonClass.ConfigRefreshFrequencySyncTime, DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture));
                    // Copies the app time-out from the response's refresh-frequency node. This
                    // dereferences ConfigurationDataset and its children without null checks, so a
                    // missing node throws and is logged by the catch below.
                    configeditor.PutString(CommonClass.ConfigRefreshFrequencyAppTimeOut, configSettingsResponse.ConfigurationDataset.ConfigRefreshFrequency.AppTimeOut.ToString());

                    // One Apply commits all eight entries together, after the other preference
                    // files have been written.
                    configeditor.Apply();
                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
                return null;
            }
            return configSettingsResponse;
        }

        /// <summary>
        /// Changes the response in place before it is stored. The user-preferences node is replaced
        /// by UtilMethods' updated copy, and when pricing is present its FMVMaxUplift value is
        /// pushed to the country-level uplift.
        /// </summary>
        public void setValues(ConfigSettingsResponse configSettingsResponce)
        {
            try
            {
                if (configSettingsResponce != null)
                {
                    if (configSettingsResponce.ConfigurationDataset != null)
                    {
                        UserPreferences userpreferenc = configSettingsResponce.ConfigurationDataset.UserPreferences;
                        configSettingsResponce.ConfigurationDataset.UserPreferences = UtilMethods.UpdateUserPreferencesNode(userpreferenc, this);

                        PricingConfig currentPricingNode = configSettingsResponce.ConfigurationDataset.Pricing;

                        if (currentPricingNode != null)
                            UtilMethods.UpdateCountryLevelUplift(currentPricingNode.FMVMaxUplift.Value, this);

                        configSettingsResponce.ConfigurationDataset.Pricing = currentPricingNode;
                    }
                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }




        /// <summary>
        /// Returns true unless an error message was built. The request is built before the try
        /// block, so an exception while building it propagates to AuthenticationServiceCallAsync,
        /// which catches it.
        /// </summary>
        public async Task<bool> getConfiguartionInfo()
        {
            bool result = true;
            ConfigurationService configurationService = new ConfigurationService();
            System.Uri uri = new System.Uri(SellaRen.ConfigSettingsUri);
            var container = UtilMethods.GetCookiesFromDevice(uri);
            String sessionToken = SellaRen.sesssionToken;
            ConfigSettingsRequest request = UtilMethods.GetSampleConfigSettingsRequest(sessionToken, edt_user.Text, CommonClass.ALL_NODES);
            string errorMessage = string.Empty;
            string validationid = "";
            try
            {
                // Clears the stored config file before the request. A failed fetch therefore
                // leaves no earlier configuration behind.
                ClearConfigSharedPref();
                CommonClass.UserEmailId = edt_user.Text;
                AppLoggerDroid.ServicePayload(this.Resources.GetString(Resource.String.config_settings_service), request, this);
                ConfigSettingsResponse configSettingsResponse = await configurationService.GetConfigDetails(request, container);

                if (configSettingsResponse != null)
                {
                    // A response with an unsuccessful transaction joins every validation text into
                    // the message, one per line. Two validations "A" and "B" give "A\nB\n".
                    if (configSettingsResponse.TransactionResult.ResultSuccess)
                    {
                        // The response is written to the preference files only after UtilMethods
                        // saves it to the device. If that save fails, the session-cookie message
                        // is reported instead.
                        if (!UtilMethods.saveConfigSettingsToDevice(configSettingsResponse))
                        {
                            errorMessage = LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_sessioncookienotfoundinconfigservice));
                        }
                        else
                        {
                            GetConfigSettingsResponse(configSettingsResponse);
                        }
                    }
                    else
                    {
                        foreach (Validations item in configSettingsResponse.TransactionResult.Validation)
                        {
                            errorMessage = errorMessage + item.ValidationText + "\n";
                            validationid += item.ValidationId;
                        }
                    }
                }
                else
                {
                    errorMessage = LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_sessioncookienotfoundinconfigservice));
                }
                // The progress bar is dismissed on every path, success included, before any error
                // dialog appears.
                hpProgressBar.DismissProgres();
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
                hpProgressBar.DismissProgres();
                errorMessage = LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.error_LoginCompletionDetails));
            }
            // Any non-empty message, from validations, from a failed save, from a null response or
            // from an exception, turns the result false and is shown in one dialog.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                result = false;
                commonErrorMessages.ShowErrorAlertDialog(this, errorMessage, true);
            }
            return result;
        }
        /// <summary>
        /// Shown when the authenticated user id does not match the typed one. The dialog cannot be
        /// dismissed by tapping outside it, and its action text opens SellaRen.PassportLink in a
        /// viewer app.
        /// </summary>
        private void ShowMobileUserValidationError()
        {
            try
            {
                #region CustomDialogBox
                LayoutInflater inflater = LayoutInflater.From(this);
                View view = inflater.Inflate(Resource.Layout.fastpass_login_validation, null);
                AlertDialog builder = new AlertDialog.Builder(this).Create();
                builder.SetView(view);
                builder.SetCanceledOnTouchOutside(false);

                TextView titleText = view.FindViewById<TextView>(Resource.Id.customError);
                titleText.Text = this.Resources.GetString(Resource.String.label_zerolevelUser); ;
                TextView link = view.FindViewById<TextView>(Resource.Id.customaction);
                link.Text = this.Resources.GetString(Resource.String.GetMyPassport);
                link.Click += (object sender, EventArgs e) =>
               {
                   Android.Net.Uri uri = Android.Net.Uri.Parse(SellaRen.PassportLink);
                   Intent intent = new Intent(Intent.ActionView, uri);
                   StartActivity(intent);
           };
                if (builder != null)
                {
                    builder.Dismiss();
                }
                builder.Show();
                #endregion CustomDialogBox
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        /// <summary>
        /// Sets the hints, labels, forgot-password text and button text from localization data for
        /// the language captured at construction.
        /// </summary>
        private void setLocalization()
        {
            try
            {
                edt_user.Hint = LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_emailaddress));
                edt_password.Hint = LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_password));
                lb_username.Text = LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_emailaddress));
                lb_password.Text = LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_password));
                tv_forgotpassword.Text = LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.forgot_password));
                btn_login.Text = LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_loginscreen));
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }
        /// <summary>
        /// Each text is looked up by a key taken from resources, with a second resource string
        /// passed to UtilMethods as the default.
        /// </summary>
        private void SetLocalizationForEula()
        {
            try
            {
                btn_accept.Text = UtilMethods.GetLocalizationString($"{this.Resources.GetString(Resource.String.label_Accept)}", $"{this.Resources.GetString(Resource.String.defaultAccept)}");
                btn_decline.Text = UtilMethods.GetLocalizationString($"{this.Resources.GetString(Resource.String.label_Decline)}", $"{this.Resources.GetString(Resource.String.defaultDecline)}");
                lb_titleEULA.Text = UtilMethods.GetLocalizationString($"{this.Resources.GetString(Resource.String.label_EulaTitle)}", $"{this.Resources.GetString(Resource.String.defaultTitle)}");
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        /// <summary>
        /// Returns the telephony device id, or null after logging if the lookup throws.
        /// </summary>
        public string getDeviceID()
        {
            try
            {
                TelephonyManager telephoneManager = (TelephonyManager)GetSystemService(Context.TelephonyService);
                return telephoneManager.DeviceId;
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
                return null;
            }
        }

        /// <summary>
        /// Runs after the permission prompt whatever the user chose. Unlike LoginClick, it skips
        /// the network check, the analytics event and disabling the Login button before starting
        /// authentication.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            try
            {
                if (edt_user.Text == "" || edt_password.Text == "")
                {
                    showAuthenticationError();
                }
                else
                {
                    HideAuthenticationError();
                    hpProgressBar.ShowProgress(this, LocalizationData.GetLocalizedValue(currentLanguage, this.Resources.GetString(Resource.String.label_login_message)), false);
                    AuthenticationServiceCallAsync();
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        #region ShowErrorAlertDialog
        /// <summary>
        /// Builds a custom dialog showing the message and a "Go to settings" action. The action
        /// closes and disposes the dialog, then opens this app's details page in system settings
        /// through a "package:" URI.
        /// </summary>
        public void ShowErrorAlertDialogRed(Context context, string message)
        {
            try
            {
                #region CustomDialogBox
                LayoutInflater inflater = LayoutInflater.From(context);
                View view = inflater.Inflate(Resource.Layout.fastpass_serviceerrorlayoutwithbutton, null);
                AlertDialog builder = new AlertDialog.Builder(context).Create();
                builder.SetView(view);
                builder.SetCanceledOnTouchOutside(false);

                TextView titleText = view.FindViewById<TextView>(Resource.Id.customError);
                titleText.Text = message;


                TextView link = view.FindViewById<TextView>(Resource.Id.customaction);
                link.Text = "Go to settings";
                link.Click += (object sender, EventArgs e) =>
                {
                    builder.Dismiss();
                    builder.Dispose();
                    Intent intent = new Intent();
                    intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                    Android.Net.Uri uri = Android.Net.Uri.Parse("package:" + UtilMethods.PackageName);
                    intent.SetData(uri);
                    context.StartActivity(intent);
                };
                builder.Show();
                #endregion CustomDialogBox
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }

        #endregion ShowErrorAlertDialog

        /// <summary>
        /// Local-time stamp with no separators: four-digit year, then two digits each for month,
        /// day, hour (24-hour), minute and second, then three digits of milliseconds, 17 digits in
        /// all.
        /// </summary>
        public string getTimeStamp()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }
        /// <summary>
        /// Builds a config request from fixed transaction and contact details. It uses the given
        /// session token as the client key, the typed user as the email, and a fixed list of seven
        /// node names. It returns null if building throws.
        /// </summary>
        public ConfigSettingsRequest GetSampleConfigSettingsRequest(string sessionToken)
        {
            ConfigSettingsRequest configSettingsrequest = new ConfigSettingsRequest();

            try
            {
                configSettingsrequest = new ConfigSettingsRequest
                {
                    TransactionDetail = new TransactionDetail
                    {
                        TransactionId = UtilMethods.getNewTransactionID(),
                        ClientProgramId = "ALRITRO Mobile App",
                        PartnerSupplierId = 4767774861,
                        PartnerSupplierName = "string content",
                        DistributorId = 0,
                        DistributorName = "string content",
                        RelationshipCode = "DRARORO",
                        ClientAuthenticationKey = sessionToken,
                        LanguageCode = "en"
                    },

                    GetConfigValueListRequestDetail = new GetConfigValueListRequestDetail
                    {
                        ConfigurationNodeList = "UserProfile,Pricing,Adobe,Credit,UserPreferences,Localization,ConfigRefreshFrequency",
                        LabelTypeDesc = "Mobile App",
                        SourceEntryPerson = new SourceEntryPerson
                        {
                            FirstName = "String content",
                            LastName = "String content",
                            Email = edt_user.Text,
                            Phone = "00000",
                        }
                    },
                };

            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
                return null;
            }
            return configSettingsrequest;
        }

        /// <summary>
        /// Empties the same preference file that configSettingPrefs points to. Commit writes
        /// synchronously, so the file is already cleared before the config request is sent.
        /// </summary>
        public void ClearConfigSharedPref()
        {
            try
            {
                ISharedPreferences configdata = Android.App.Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
                ISharedPreferencesEditor edit = configdata.Edit();
                edit.Clear();
                edit.Commit();
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        #endregion
        #region EndUserLicenceAgreement

        /// <summary>
        /// Enables JavaScript, then loads the localized agreement HTML. When that HTML is empty it
        /// loads the agreement URL instead. The page is scrolled to the top, and the scroll
        /// listener is subscribed on each call.
        /// </summary>
        public void LoadWebView_EndUserLicenceAgreement()
        {
            try
            {
                webview_PrivacyAgreement.Settings.JavaScriptEnabled = true;
                htmldata = UtilMethods.GetLocalizationString("Eula_Content", "");
                webview_PrivacyAgreement.LoadData(htmldata, "text/html; charset=utf-8", "UTF-8");

                // LoadData has already run with the empty string, so the URL load replaces that
                // blank page.
                if (htmldata.Length == 0) // If no Eula Content from servuce , it will load at once
                    webview_PrivacyAgreement.LoadUrl(CommonClass.EulaURL);

                webview_PrivacyAgreement.ScrollTo(0, 0);
                webview_PrivacyAgreement.ScrollChange += Webview_PrivacyAgreement_ScrollChange; ;

            }

            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        /// <summary>
        /// Enables both buttons once the scroll position comes within 10 pixels of the bottom. For
        /// example, content height 2000 at scale 1.5 gives 3000; with a view height of 800 the end
        /// is 2190, so ScrollY 2190 or more unlocks them.
        /// </summary>
        private void Webview_PrivacyAgreement_ScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
            var scaleFac = Math.Floor(webview_PrivacyAgreement.ContentHeight * webview_PrivacyAgreement.Scale);
            var height = webview_PrivacyAgreement.Height;
            var endOfScroll = scaleFac - height - 10;
            if (e.ScrollY >= endOfScroll)
            {
                // Nothing here disables the buttons again. They stay enabled until Decline resets
                // them.
                btn_accept.Enabled = true;
                btn_accept.Alpha = CommonClass.NoAlpha;
                btn_decline.Enabled = true;
                btn_decline.Alpha = CommonClass.NoAlpha;
            }
        }
      
        /// <summary>
        /// Reloads the agreement so it starts at the top, then swaps the login panel out for the
        /// agreement panel.
        /// </summary>
        public void Show_EndUserLicenceAgreement()
        {
            try
            {
                LoadWebView_EndUserLicenceAgreement();
                ly_Login.Visibility = ViewStates.Gone;
                ly_PrivacyAgreement.Visibility = ViewStates.Visible;
            }

            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }
        /// <summary>
        /// Stores the current user as the EULA preference value, replacing any earlier value, and
        /// then goes to PIN creation. Only this user will skip the agreement on the next login.
        /// </summary>
        private void Accept_EndUserAgreementLicence_Click(object sender, EventArgs e)
        {
            try
            {
                eulaPref.Edit().PutString(CommonClass.EulaUsers, edt_user.Text.ToString()).Apply();
                NavigateToCreatPinActivity();
            }

            catch (Exception ex)
            {
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        /// <summary>
        /// Returns to the login form with the agreement buttons faded and disabled again. Nothing
        /// is stored, so the agreement appears again on the next successful login.
        /// </summary>
        private void Decline_EndUserAgreementLicence_Click(object sender, EventArgs e)
        {
            try
            {
                btn_accept.Enabled = false;
                btn_accept.Alpha = CommonClass.FadeAlpha;
                btn_decline.Enabled = false;
                btn_decline.Alpha = CommonClass.FadeAlpha;
                ly_Login.Visibility = ViewStates.Visible;
                ly_PrivacyAgreement.ScrollTo(0, 0);
                ly_PrivacyAgreement.Visibility = ViewStates.Gone;
            }

            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }


        /// <summary>
        /// Clears focus from both fields so neither keeps the cursor, then hides the soft keyboard
        /// using the user field's window token. Both fields share that window, so one call covers
        /// them.
        /// </summary>
        public void HideKeyboard()
        {
            try
            {
                edt_user.ClearFocus();
                edt_password.ClearFocus();
                InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(edt_user.WindowToken, HideSoftInputFlags.None);
            }

            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        #endregion EndUserLicenceAgreement
    }
    #endregion ActivityClass
}
