/*
 * Keeps app-wide state in Android shared preferences. The configuration reply is stored as one
 * JSON string, and every reader deserializes a fresh copy, so a change to a returned object lasts
 * only once it is saved again. Login cookies are stored as a JSON array and also by name; they are
 * replayed into a CookieContainer for service calls, and GetConfigResponse uses them to fetch
 * chosen nodes again, merge them into the stored copy and stamp their sync times. A static Handler
 * runs the idle timer: ApplicationTimeOut arms it, ResetTimer restarts it and StopTimer disarms
 * it. The amount helpers format and parse in the device culture and strip the user's currency
 * symbol, which is worked out from the stored configuration on every call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Content;
using Android.Widget;
using ALRITRO.Droid.Utility;
using FastPass.Droid.Database;
using FastPass.Droid.view.activities;
using FastPass.Localizations;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FastPass.Droid.androidutils
{
    /// <summary>
    /// App-wide helpers: the stored configuration and cookies, localized texts, the session
    /// timeout, access levels and amounts in the device culture with the user's currency symbol.
    /// </summary>
    public class UtilMethods
    {
        /// <summary>
        /// Key of the version code recorded in the user preferences after a login or a full
        /// configuration refresh.
        /// </summary>
        public static string Key_VersionCode = "VersionCode";

        /// <summary>
        /// Read from the application context on each access; GetVersion and GetVersionCode look up
        /// the package info by this name.
        /// </summary>
        public static string PackageName
        {
            get { return Application.Context.PackageName; }
        }

        /// <summary>
        /// The user-id cookie. SaveCookiesIntoDevice passes over it when it picks the session
        /// token.
        /// </summary>
        const string UserIdCookie = "HP_GW_USERID";
        /// <summary>
        /// Preference key of the session token. GetConfigResponse reads it when
        /// SellaRen.sesssionToken is empty.
        /// </summary>
        const string SessionTokenKey = "sessionTk";
        const string NotificationSyncTimeKey = "NotificationSyncTime";
        /// <summary>
        /// Month/day/year with a 12-hour clock and an AM/PM designator, always written with the
        /// invariant culture so the stored text does not depend on the device language.
        /// </summary>
        const string SyncTimeFormat = "MM/dd/yyyy hh:mm:ss tt";

        /// <summary>
        /// Kept as one delegate instance so that RemoveCallbacks receives the same Action that
        /// PostDelayed was given; otherwise the pending callback would not be found and removed.
        /// </summary>
        static readonly Action sessionTimeout = SessionTimedOut;
        /// <summary>
        /// Created on the first ApplicationTimeOut call and reused by every later timer call.
        /// </summary>
        static Handler timeoutHandler;
        /// <summary>
        /// Non-null exactly while a timer is armed. ResetTimer uses it as the armed flag, and
        /// SessionTimedOut calls its redirectToLogin.
        /// </summary>
        static MainActivity timeoutActivity;
        /// <summary>
        /// The delay from the last ApplicationTimeOut call. ResetTimer reuses it and does not read
        /// the configuration again.
        /// </summary>
        static long timeoutMillis;

        #region Configuration and cookies

        /// <summary>
        /// Stores the whole configuration reply as JSON. False when there is nothing to store or
        /// the write fails.
        /// </summary>
        public static bool saveConfigSettingsToDevice(ConfigSettingsResponse configSettingsResponse)
        {
            try
            {
                // A reply without a dataset is never written, so this method cannot replace a good
                // stored configuration with an empty one.
                if (configSettingsResponse == null || configSettingsResponse.ConfigurationDataset == null)
                {
                    return false;
                }
                ISharedPreferencesEditor editor = Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private).Edit();
                // The whole reply is serialized, TransactionDetail included, under the
                // getConfigData key of the ConfigData preferences file.
                editor.PutString(SellaRen.getConfigData, JsonConvert.SerializeObject(configSettingsResponse));
                // Commit writes at once and reports success. GetConfigResponse relies on that
                // result to decide whether to record the version code.
                return editor.Commit();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
                return false;
            }
        }

        /// <summary>
        /// A new copy of the stored configuration on every call, or null when none is stored.
        /// </summary>
        public static ConfigSettingsResponse GetConfigSettingsFromDevice()
        {
            try
            {
                // A missing key gives null, and so does an empty string. A JSON error is logged
                // and also ends in null.
                string json = Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private).GetString(SellaRen.getConfigData, null);
                if (!string.IsNullOrEmpty(json))
                {
                    // Deserialized again on every call. Callers that change the result change
                    // nothing stored until they pass it to saveConfigSettingsToDevice.
                    return JsonConvert.DeserializeObject<ConfigSettingsResponse>(json);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
            }
            return null;
        }

        /// <summary>
        /// Replaces the stored cookies with the login reply's. Each value is also kept under its
        /// cookie name (LoginActivity reads HP_GW_USERID), and the other cookie is the session
        /// token.
        /// </summary>
        public static void SaveCookiesIntoDevice(ServiceResponse response)
        {
            try
            {
                // A reply without cookies returns early and leaves the cookies and token stored
                // earlier untouched.
                if (response == null || response.ResponseCookies == null)
                {
                    return;
                }
                ISharedPreferencesEditor editor = Application.Context.GetSharedPreferences(SellaRen.CookieData, FileCreationMode.Private).Edit();
                // Clearing first means no cookie from an earlier login survives under its name
                // once the new set is written.
                editor.Clear();
                JArray cookies = new JArray();
                string sessionToken = string.Empty;
                foreach (Cookie cookie in response.ResponseCookies)
                {
                    // Only name, value and path are kept. Domain and expiry are dropped, so
                    // GetCookiesFromDevice attaches the cookies to whatever host it is asked for.
                    cookies.Add(new JObject { ["Name"] = cookie.Name, ["Value"] = cookie.Value, ["Path"] = cookie.Path });
                    editor.PutString(cookie.Name, cookie.Value);
                    // The first cookie not named HP_GW_USERID becomes the session token: cookies
                    // HP_GW_USERID, A, B give A's value. With only the user-id cookie the token
                    // stays empty.
                    if (string.IsNullOrEmpty(sessionToken) && cookie.Name != UserIdCookie)
                    {
                        sessionToken = cookie.Value;
                    }
                }
                // The JSON array is stored under a key equal to the preferences file name, and
                // GetCookiesFromDevice reads it from there.
                editor.PutString(SellaRen.CookieData, cookies.ToString(Formatting.None));
                editor.PutString(SessionTokenKey, sessionToken);
                editor.Commit();
                // The in-memory token is the one GetConfigResponse prefers; it falls back to the
                // stored copy when this one is empty.
                SellaRen.sesssionToken = sessionToken;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
            }
        }

        /// <summary>
        /// The stored cookies, added for the host of the given address. Empty when none are
        /// stored.
        /// </summary>
        public static CookieContainer GetCookiesFromDevice(System.Uri uri)
        {
            CookieContainer container = new CookieContainer();
            try
            {
                // A null uri or no stored array gives an empty container. Nothing in this method
                // throws for that case.
                string json = Application.Context.GetSharedPreferences(SellaRen.CookieData, FileCreationMode.Private).GetString(SellaRen.CookieData, null);
                if (uri != null && !string.IsNullOrEmpty(json))
                {
                    foreach (JObject item in JArray.Parse(json))
                    {
                        string path = (string)item["Path"];
                        // A missing path becomes "/", so the cookie goes with every path of the
                        // host. If Cookie or Add throws for an entry, the catch logs it and the
                        // container returns with the cookies added before it.
                        container.Add(uri, new Cookie((string)item["Name"], (string)item["Value"], string.IsNullOrEmpty(path) ? "/" : path));
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
            }
            return container;
        }

        /// <summary>
        /// The configuration request for the given nodes (a comma list, see CommonClass.ALL_NODES).
        /// </summary>
        public static ConfigSettingsRequest GetSampleConfigSettingsRequest(string sessionToken, string userName, string nodes)
        {
            // Each request gets a fresh GUID as transaction id, and a null token is sent as empty.
            // userName only fills SourceEntryPerson.Email, which GetConfigResponse replaces with
            // the full profile.
            return new ConfigSettingsRequest
            {
                TransactionDetail = new TransactionDetail
                {
                    TransactionId = getNewTransactionID(),
                    ClientAuthenticationKey = sessionToken ?? string.Empty
                },
                GetConfigValueListRequestDetail = new GetConfigValueListRequestDetail
                {
                    ConfigurationNodeList = nodes,
                    LabelTypeDesc = "Mobile App",
                    SourceEntryPerson = new SourceEntryPerson { Email = userName }
                }
            };
        }

        /// <summary>
        /// Fetches the given configuration nodes again, puts them into the stored configuration
        /// and records their sync time. After an app update the version code is recorded too, so
        /// the full refresh runs once.
        /// </summary>
        public static async Task GetConfigResponse(bool IsAppUpdated, string nodes)
        {
            try
            {
                ConfigSettingsResponse stored = GetConfigSettingsFromDevice();
                // A refresh needs a stored configuration to merge into. Without one, without nodes
                // or without a network, it returns and no request is sent.
                if (stored == null || stored.ConfigurationDataset == null || string.IsNullOrEmpty(nodes) || !IsNetworkAvailable(Application.Context))
                {
                    return;
                }
                ISharedPreferences cookiePrefs = Application.Context.GetSharedPreferences(SellaRen.CookieData, FileCreationMode.Private);

                ConfigSettingsResponse response = null;
                bool retried = false;
                // At most two requests. When the first reply is null and SellaRen.isAuthenticated
                // is false, it signs in again once and, if that works, asks again.
                while (true)
                {
                    // The token is read on each pass, so the second pass uses the one that
                    // ReAuthenticate stored through SaveCookiesIntoDevice.
                    string sessionToken = string.IsNullOrEmpty(SellaRen.sesssionToken) ? cookiePrefs.GetString(SessionTokenKey, "") : SellaRen.sesssionToken;
                    ConfigSettingsRequest request = GetSampleConfigSettingsRequest(sessionToken, null, nodes);
                    // Replaces the email-only person built by GetSampleConfigSettingsRequest with
                    // the profile stored in the configuration.
                    request.GetConfigValueListRequestDetail.SourceEntryPerson = GetSourceEntryPerson();
                    AppLoggerDroid.ServicePayload(Application.Context.Resources.GetString(Resource.String.config_settings_service), request, Application.Context);
                    response = await new ConfigurationService().GetConfigDetails(request, GetCookiesFromDevice(new System.Uri(SellaRen.ConfigSettingsUri)));
                    // Stops on any reply. A null reply while already authenticated is not retried,
                    // and neither is one after the single retry.
                    if (response != null || SellaRen.isAuthenticated || retried)
                    {
                        break;
                    }
                    // The session has expired: sign in again once with the stored credentials.
                    retried = true;
                    // ReAuthenticate is an instance method, so a throwaway instance calls it. Its
                    // result also updates the shared authenticated flag.
                    SellaRen.isAuthenticated = await new UtilMethods().ReAuthenticate();
                    if (!SellaRen.isAuthenticated)
                    {
                        break;
                    }
                }

                // Any failed or empty reply returns here, so the stored configuration and the sync
                // times stay as they were.
                if (response == null || response.TransactionResult == null || !response.TransactionResult.ResultSuccess || response.ConfigurationDataset == null)
                {
                    return;
                }

                ConfigurationDataset source = response.ConfigurationDataset;
                ConfigurationDataset target = stored.ConfigurationDataset;
                // Node names are matched ignoring case against the preference keys of their sync
                // times. Names missing from this map are dropped before CopyNode, so they are
                // neither copied nor stamped.
                Dictionary<string, string> syncKeys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                {
                    { "UserProfile", CommonClass.UserprofileNodeSyncTime },
                    { "Pricing", CommonClass.PricingNodeSyncTime },
                    { "Adobe", CommonClass.AdobeNodeSyncTime },
                    { "Credit", CommonClass.CreditNodeSyncTime },
                    { "UserPreferences", CommonClass.UserPreferenceNodeSyncTime },
                    { "Localization", CommonClass.LocalizationNodeSyncTime },
                    { "ConfigRefreshFrequency", CommonClass.ConfigRefreshFrequencySyncTime }
                };
                ISharedPreferencesEditor syncEditor = Application.Context.GetSharedPreferences(SellaRen.Configrefresh, FileCreationMode.Private).Edit();
                // One timestamp for every node of this refresh, in the invariant SyncTimeFormat.
                string now = DateTime.Now.ToString(SyncTimeFormat, CultureInfo.InvariantCulture);

                // For example, nodes "Pricing, Adobe" with a reply that lacks Adobe: Pricing is
                // copied and stamped, and Adobe keeps its stored data and its old sync time.
                foreach (string node in nodes.Split(',').Select(n => n.Trim()).Where(n => syncKeys.ContainsKey(n)))
                {
                    if (!CopyNode(node, source, target))
                    {
                        continue;
                    }
                    syncEditor.PutString(syncKeys[node], now);
                }
                // Written from the merged dataset, so it may be the timeout stored earlier. It
                // sits beside the sync times, where GetAppTimeOutMillis reads it when no
                // configuration is stored.
                if (target.ConfigRefreshFrequency != null)
                {
                    syncEditor.PutString(CommonClass.ConfigRefreshFrequencyAppTimeOut, target.ConfigRefreshFrequency.AppTimeOut.ToString());
                }
                // Apply writes in the background, unlike the Commit used for the configuration
                // itself.
                syncEditor.Apply();

                if (response.TransactionDetail != null)
                {
                    // The stored copy takes the newest transaction detail. Without one in the
                    // reply it keeps its own.
                    stored.TransactionDetail = response.TransactionDetail;
                }
                // The version code is recorded only after an app update and only if the merged
                // configuration was saved. A failed save therefore leaves the old version code in
                // place.
                if (saveConfigSettingsToDevice(stored) && IsAppUpdated)
                {
                    Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private).Edit().PutInt(Key_VersionCode, GetVersionCode()).Apply();
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
            }
        }

        /// <summary>
        /// Moves the node object from the reply into the stored dataset by reference. It returns
        /// false when the reply lacks the node, so its sync time stays unchanged. "localization"
        /// maps to LocalizationConfiglist, and any other name also gives false.
        /// </summary>
        static bool CopyNode(string node, ConfigurationDataset source, ConfigurationDataset target)
        {
            switch (node.ToLowerInvariant())
            {
                case "userprofile":
                    if (source.UserProfile == null) return false;
                    target.UserProfile = source.UserProfile;
                    return true;
                case "pricing":
                    if (source.Pricing == null) return false;
                    target.Pricing = source.Pricing;
                    return true;
                case "adobe":
                    if (source.Adobe == null) return false;
                    target.Adobe = source.Adobe;
                    return true;
                case "credit":
                    if (source.Credit == null) return false;
                    target.Credit = source.Credit;
                    return true;
                case "userpreferences":
                    if (source.UserPreferences == null) return false;
                    target.UserPreferences = source.UserPreferences;
                    return true;
                case "localization":
                    if (source.LocalizationConfiglist == null) return false;
                    target.LocalizationConfiglist = source.LocalizationConfiglist;
                    return true;
                case "configrefreshfrequency":
                    if (source.ConfigRefreshFrequency == null) return false;
                    target.ConfigRefreshFrequency = source.ConfigRefreshFrequency;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Signs in again with the stored user id and password (encrypted with the PIN once one is
        /// stored) and keeps the new cookies. True when the sign-in succeeded.
        /// </summary>
        public async Task<bool> ReAuthenticate()
        {
            try
            {
                ISharedPreferences prefs = Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private);
                string userId = prefs.GetString(SellaRen.userID, "");
                string password = prefs.GetString(SellaRen.passwprd, "");
                // The stored user id and password are plain text until a PIN is stored; from then
                // on both are decrypted with it.
                string pin = prefs.GetString(SellaRen.User_PIN, "");
                if (!string.IsNullOrEmpty(pin))
                {
                    SecurityController securityController = new SecurityController();
                    // A wrong PIN or altered text makes Decrypt throw. Text that is not base64
                    // throws FormatException. Either is logged below and ends in false.
                    userId = securityController.Decrypt(pin, userId);
                    password = securityController.Decrypt(pin, password);
                }
                if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(password))
                {
                    return false;
                }
                ServiceResponse response = await AuthenticationService.GetAuthenticated(userId, password);
                // Only a StatusCode of "OK" counts. Cookies are replaced only then, so a failed
                // sign-in leaves the earlier cookies and token stored.
                if (response != null && response.StatusCode == "OK")
                {
                    SaveCookiesIntoDevice(response);
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
            }
            return false;
        }

        /// <summary>
        /// Drops the saved quote choices the configuration no longer allows (the App* lists).
        /// Terms outside the standard list are custom terms and stay. A missing node becomes an
        /// empty one.
        /// </summary>
        public static UserPreferences UpdateUserPreferencesNode(UserPreferences userPreferences, LoginActivity activity)
        {
            try
            {
                if (userPreferences == null)
                {
                    // The caller gets a new empty node instead of null.
                    return new UserPreferences();
                }
                // Each saved quick-quote and firm-quote list is filtered against its App* list. An
                // empty saved or allowed list is left as it is, as KeepAllowed returns it
                // unchanged.
                userPreferences.QQLeaseTypes = KeepAllowed(userPreferences.QQLeaseTypes, userPreferences.AppLeaseTypeList, false);
                userPreferences.FQLeaseTypes = KeepAllowed(userPreferences.FQLeaseTypes, userPreferences.AppLeaseTypeList, false);
                userPreferences.QQFrequencies = KeepAllowed(userPreferences.QQFrequencies, userPreferences.AppPaymentFrequency, false);
                userPreferences.FQFrequencies = KeepAllowed(userPreferences.FQFrequencies, userPreferences.AppPaymentFrequency, false);
                userPreferences.QQLeaseTerms = KeepAllowed(userPreferences.QQLeaseTerms, userPreferences.AppLeaseTerm, true);
                userPreferences.FQLeaseTerms = KeepAllowed(userPreferences.FQLeaseTerms, userPreferences.AppLeaseTerm, true);
            }
            catch (Exception ex)
            {
                // If a step throws, the lists updated before it stay updated and the object is
                // returned all the same.
                AppLoggerDroid.TrackErrorWithException(activity, ex);
            }
            return userPreferences;
        }

        static string KeepAllowed(string selected, string allowed, bool isTerm)
        {
            // Nothing to filter against, or nothing selected: the selection comes back unchanged,
            // and a null stays null.
            if (string.IsNullOrEmpty(selected) || string.IsNullOrEmpty(allowed))
            {
                return selected;
            }
            // Allowed items are trimmed and compared ignoring case. Standard terms are split but
            // not trimmed and compared exactly.
            List<string> allowedList = allowed.Split(',').Select(a => a.Trim()).ToList();
            List<string> standardTerms = CommonClass.CheckTerm.Split(',').ToList();
            // For example, a term list "24, 36, 18" with allowed "24,48" and standard terms
            // "24,36,48" gives "24,18": 24 is allowed, 36 is standard but not allowed, and 18 is
            // kept as a custom term. Empty items are dropped, and the result is joined without
            // spaces.
            IEnumerable<string> kept = selected.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0
                && (allowedList.Contains(s, StringComparer.OrdinalIgnoreCase) || (isTerm && !standardTerms.Contains(s))));
            return string.Join(",", kept);
        }

        /// <summary>
        /// The country's maximum FMV uplift is the starting default commission; the access-level
        /// rules applied after it can only lower it.
        /// </summary>
        public static void UpdateCountryLevelUplift(int FMVMaxUplift, LoginActivity activity)
        {
            try
            {
                // Set in memory and also stored as text in the ConfigData preferences.
                CommonClass.DefaultCommission = FMVMaxUplift;
                Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private).Edit()
                    .PutString(SellaRen.DefaultCommission, CommonClass.DefaultCommission.ToString()).Apply();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(activity, ex);
            }
        }

        #endregion

        #region Localization

        /// <summary>
        /// The configuration's text for key (a LabelName) in the device language, else
        /// defaultValue.
        /// </summary>
        public static string GetLocalizationString(string key, string defaultValue)
        {
            string value = null;
            try
            {
                // An empty key returns defaultValue without reading the configuration.
                if (!string.IsNullOrEmpty(key))
                {
                    ConfigSettingsResponse config = GetConfigSettingsFromDevice();
                    List<Localization> rows = config != null && config.ConfigurationDataset != null ? config.ConfigurationDataset.LocalizationConfiglist : null;
                    if (rows != null)
                    {
                        // Each lookup deserializes the whole stored configuration and hands its
                        // localization rows to LocalizationData before asking for the device
                        // language's text.
                        LocalizationData.SetLocalizationFromConfig(rows);
                        value = LocalizationData.GetLocalizedValues(DeviceLocale.getLanguage(), key);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
            }
            // No stored rows, no text for the language, or an empty text all fall back to
            // defaultValue.
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>
        /// Display text of a code (lease type, frequency...); the code itself when untranslated.
        /// </summary>
        public static string GetLocalization(string code)
        {
            // The code serves both as the LabelName to look up and as the fallback text.
            return GetLocalizationString(code, code);
        }

        /// <summary>
        /// A dashboard status or next-action label in the user's language, to compare with the
        /// server's text.
        /// </summary>
        public static string GetLocalValueDashboard(string label)
        {
            // Same lookup as GetLocalization. An untranslated label comes back unchanged, so
            // comparing with the server's text still works.
            return GetLocalizationString(label, label);
        }

        /// <summary>
        /// Localizes each item of a ", " joined selection for the summary drawer.
        /// </summary>
        public static string DisplayDrawerData(string values)
        {
            if (string.IsNullOrEmpty(values))
            {
                return string.Empty;
            }
            // Items are split on commas, trimmed and the empty ones dropped: "A, ,B" gives the
            // texts of A and B joined with ", ".
            return string.Join(", ", values.Split(',').Select(v => v.Trim()).Where(v => v.Length > 0).Select(GetLocalization));
        }

        /// <summary>
        /// The validation texts of a failed result, one a line; empty when the result has none.
        /// </summary>
        public static string GetValidationText_ErrorMessages(Context context, TransactionResult transactionResult)
        {
            try
            {
                if (transactionResult != null && transactionResult.Validation != null)
                {
                    // Null entries and empty texts are skipped, and the rest are joined with
                    // newlines. No Validation list gives an empty string.
                    return string.Join("\n", transactionResult.Validation.Where(v => v != null && !string.IsNullOrEmpty(v.ValidationText)).Select(v => v.ValidationText));
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
            return string.Empty;
        }

        #endregion

        #region Session timeout

        /// <summary>
        /// Arms the idle timer for the configured AppTimeOut (minutes). When it runs out the main
        /// screen's session alert offers the way back to login. No timeout configured, no timer.
        /// </summary>
        public static void ApplicationTimeOut(MainActivity activity)
        {
            try
            {
                if (timeoutHandler == null)
                {
                    // Handler() binds to the looper of the thread that first calls this method,
                    // and the timeout callback later runs on that thread.
                    timeoutHandler = new Handler();
                }
                // Any pending timeout is removed and the timer disarmed before it is armed again.
                // Only one callback is pending at a time, and a timeout of 0 leaves none.
                timeoutHandler.RemoveCallbacks(sessionTimeout);
                timeoutActivity = null;
                // Minutes converted to milliseconds: an AppTimeOut of 15 gives 900000.
                timeoutMillis = GetAppTimeOutMillis();
                if (timeoutMillis > 0)
                {
                    // The activity is held statically until StopTimer or the next call to this
                    // method replaces it.
                    timeoutActivity = activity;
                    timeoutHandler.PostDelayed(sessionTimeout, timeoutMillis);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(activity, ex);
            }
        }

        /// <summary>
        /// A user action: the idle time starts again. Does nothing while no timer is armed.
        /// </summary>
        public static void ResetTimer(Context context)
        {
            try
            {
                // Does nothing while disarmed. Otherwise the pending callback is replaced by one a
                // full timeoutMillis away, so each user action restarts the whole idle period.
                if (timeoutHandler != null && timeoutActivity != null)
                {
                    timeoutHandler.RemoveCallbacks(sessionTimeout);
                    timeoutHandler.PostDelayed(sessionTimeout, timeoutMillis);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }

        /// <summary>
        /// Cancels the pending callback and disarms the timer. Later ResetTimer calls then do
        /// nothing until ApplicationTimeOut runs again.
        /// </summary>
        public static void StopTimer(LoginActivity activity)
        {
            try
            {
                if (timeoutHandler != null)
                {
                    timeoutHandler.RemoveCallbacks(sessionTimeout);
                }
                timeoutActivity = null;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(activity, ex);
            }
        }

        /// <summary>
        /// Runs on the handler's thread when the idle time has passed. If the timer was disarmed in
        /// the meantime, nothing happens.
        /// </summary>
        static void SessionTimedOut()
        {
            if (timeoutActivity != null)
            {
                timeoutActivity.redirectToLogin();
            }
        }

        static long GetAppTimeOutMillis()
        {
            decimal minutes = 0;
            ConfigSettingsResponse config = GetConfigSettingsFromDevice();
            // The stored configuration's AppTimeOut is used first. The text that GetConfigResponse
            // saved is only the fallback when no configuration or node is stored.
            if (config != null && config.ConfigurationDataset != null && config.ConfigurationDataset.ConfigRefreshFrequency != null)
            {
                minutes = config.ConfigurationDataset.ConfigRefreshFrequency.AppTimeOut;
            }
            else
            {
                string stored = Application.Context.GetSharedPreferences(SellaRen.Configrefresh, FileCreationMode.Private).GetString(CommonClass.ConfigRefreshFrequencyAppTimeOut, "");
                // Empty text gives 0 minutes, so no timer is armed. Text that cannot be read
                // throws FormatException, which ApplicationTimeOut logs.
                minutes = Convert_ToDecimal_CultureValue(stored);
            }
            // Fractions are kept until the cast: 0.5 minutes gives 30000 ms, and 1.25 gives 75000.
            return (long)(minutes * 60000);
        }

        #endregion

        #region Device

        public static bool IsNetworkAvailable(Context context)
        {
            try
            {
                Android.Net.ConnectivityManager connectivityManager = (Android.Net.ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
                Android.Net.NetworkInfo networkInfo = connectivityManager.ActiveNetworkInfo;
                // ActiveNetworkInfo is null when there is no network. Any exception also counts as
                // offline.
                return networkInfo != null && networkInfo.IsConnected;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
                return false;
            }
        }

        /// <summary>
        /// True when the storage permissions still have to be asked for (the callers then request
        /// them).
        /// </summary>
        public static bool CheckPermission(Context context)
        {
            // Read and write storage are checked apart; if either one is missing, the result is
            // true.
            bool readMissing = ContextCompat.CheckSelfPermission(context, Android.Manifest.Permission.ReadExternalStorage) != Permission.Granted;
            bool writeMissing = ContextCompat.CheckSelfPermission(context, Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted;
            return readMissing || writeMissing;
        }

        public static string GetVersion()
        {
            try
            {
                // On failure the version is logged and an empty string is returned.
                return Application.Context.PackageManager.GetPackageInfo(PackageName, 0).VersionName;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
                return string.Empty;
            }
        }

        public static int GetVersionCode()
        {
            try
            {
                // A failure gives 0. GetConfigResponse would then record 0 as the version code.
                return Application.Context.PackageManager.GetPackageInfo(PackageName, 0).VersionCode;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
                return 0;
            }
        }

        /// <summary>
        /// Empties the app's cache folder.
        /// </summary>
        public static void trimCache(Context context)
        {
            try
            {
                // Only the contents are deleted, and the cache folder itself stays. A failure
                // partway logs the error and leaves the remaining entries.
                DirectoryInfo cache = new DirectoryInfo(context.CacheDir.AbsolutePath);
                if (cache.Exists)
                {
                    foreach (FileInfo file in cache.GetFiles())
                    {
                        file.Delete();
                    }
                    foreach (DirectoryInfo directory in cache.GetDirectories())
                    {
                        // The recursive delete removes each subfolder with everything inside it.
                        directory.Delete(true);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }

        public static string getNewTransactionID()
        {
            // A new GUID in its default 36-character form with hyphens, different for every
            // request.
            return Guid.NewGuid().ToString();
        }

        public static bool GetTutorialSeenStatus(string tutorial)
        {
            // A tutorial that was never recorded counts as not seen.
            return Application.Context.GetSharedPreferences(CommonClass.TUTORIAL_PREFS, FileCreationMode.Private).GetBoolean(tutorial, false);
        }

        public static void SetTutorialSeenStatus(string tutorial, bool seen)
        {
            Application.Context.GetSharedPreferences(CommonClass.TUTORIAL_PREFS, FileCreationMode.Private).Edit().PutBoolean(tutorial, seen).Apply();
        }

        public static void SetNotificationSyncTime(DateTime syncTime)
        {
            // The round-trip "o" format keeps the DateTime kind and full precision, which
            // GetetNotificationSyncTime restores with RoundtripKind.
            Application.Context.GetSharedPreferences(CommonClass.NOTIFICATION_PREFS, FileCreationMode.Private).Edit()
                .PutString(NotificationSyncTimeKey, syncTime.ToString("o", CultureInfo.InvariantCulture)).Apply();
        }

        /// <summary>
        /// When the notifications were last fetched; DateTime.MinValue when never.
        /// </summary>
        public static DateTime GetetNotificationSyncTime()
        {
            string stored = Application.Context.GetSharedPreferences(CommonClass.NOTIFICATION_PREFS, FileCreationMode.Private).GetString(NotificationSyncTimeKey, null);
            DateTime syncTime;
            // Text that is missing or cannot be read gives DateTime.MinValue, the same as never
            // synced.
            if (!string.IsNullOrEmpty(stored) && DateTime.TryParse(stored, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out syncTime))
            {
                return syncTime;
            }
            return DateTime.MinValue;
        }

        #endregion

        #region User profile and access levels

        public static string GetUserAccessLevelId_fromConfig()
        {
            UserProfile profile = GetUserProfile();
            // Returns an empty string, not null, when no profile or no access-level code is
            // stored.
            return profile != null && profile.UserContactAccessLevelCd != null ? profile.UserContactAccessLevelCd : string.Empty;
        }

        public static string GetUserCountryCode()
        {
            UserProfile profile = GetUserProfile();
            // Empty string, not null, when there is no profile or country code, so callers can
            // Trim it directly.
            return profile != null && profile.UserCountryCode != null ? profile.UserCountryCode : string.Empty;
        }

        /// <summary>
        /// The person making requests: the signed-in user from the configuration.
        /// </summary>
        public static SourceEntryPerson GetSourceEntryPerson()
        {
            SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
            UserProfile profile = GetUserProfile();
            // Profile fields are copied as they are. Without a profile only
            // CommonClass.UserEmailId is used, and with neither the person stays empty.
            if (profile != null)
            {
                sourceEntryPerson.FirstName = profile.UserFirstName;
                sourceEntryPerson.LastName = profile.UserLastName;
                sourceEntryPerson.Email = profile.Email;
                sourceEntryPerson.Phone = profile.UserPhoneNumber;
            }
            else if (!string.IsNullOrEmpty(CommonClass.UserEmailId))
            {
                sourceEntryPerson.Email = CommonClass.UserEmailId;
            }
            return sourceEntryPerson;
        }

        /// <summary>
        /// The user's own partner id. FAM users belong to no partner and get defaultPartnerId, as
        /// does a profile without an id.
        /// </summary>
        public static long? GetPartnerId_forFAM(Context context, UserProfile userProfile, string defaultPartnerId)
        {
            // defaultPartnerId is read as an invariant integer; null or text that cannot be read
            // gives null.
            long? partnerId = ToLong(defaultPartnerId);
            try
            {
                if (userProfile != null && !IsFAMUser(context, userProfile))
                {
                    // For a non-FAM profile the order is PartnerId, then PhxSupplierId, then the
                    // default. PartnerId null and PhxSupplierId 42 gives 42.
                    partnerId = userProfile.PartnerId ?? userProfile.PhxSupplierId ?? partnerId;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
            return partnerId;
        }

        /// <summary>
        /// For a FAM user the partner of the deal being worked on (CommonClass.FAMPartnerId, set
        /// from the dashboard), otherwise the user's own partner id.
        /// </summary>
        public static long? GetFamPartnerId_forFAM(Context context, UserProfile userProfile, string defaultPartnerId = null)
        {
            long? partnerId = null;
            try
            {
                if (userProfile != null)
                {
                    // The user's own id comes first. It remains the result for non-FAM users and
                    // the last fallback for FAM users.
                    partnerId = userProfile.PartnerId ?? userProfile.PhxSupplierId;
                    if (IsFAMUser(context, userProfile))
                    {
                        // FAM order: CommonClass.FAMPartnerId, then defaultPartnerId, then the
                        // user's own id. An empty FAMPartnerId with default "5" gives 5.
                        partnerId = ToLong(CommonClass.FAMPartnerId) ?? ToLong(defaultPartnerId) ?? partnerId;
                    }
                }
                // Covers a null profile, and a non-FAM profile without ids, by falling back to the
                // default.
                partnerId = partnerId ?? ToLong(defaultPartnerId);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
            return partnerId;
        }

        /// <summary>
        /// The supplier id of the user's company, for credit applications (a partner picked in
        /// the partner search replaces it at the caller).
        /// </summary>
        public static long? GetPartnerSupplierId(Context context, UserProfile userProfile)
        {
            // The supplier id comes before the partner id, the reverse of the partner-id helpers.
            // A null profile gives null.
            return userProfile == null ? null : userProfile.PhxSupplierId ?? userProfile.PartnerId;
        }

        /// <summary>
        /// Dealers see the detail quote screens only when the configuration allows them
        /// (Credit.AllowDetailQuoteForSSandDisti, read by MainActivity.getConfigResponse); other
        /// users always do.
        /// </summary>
        public static void DetailQuoteVisibility(string accessLevel, MainActivity activity)
        {
            try
            {
                // The dealer test asks CaseInsensitiveContains whether the DealerAccessLevelID
                // resource text matches the access level. An empty access level is never a dealer.
                bool isDealer = !string.IsNullOrEmpty(accessLevel) && activity.GetString(Resource.String.DealerAccessLevelID)
                    .CaseInsensitiveContains(accessLevel, StringComparison.InvariantCultureIgnoreCase);
                string allowed = CommonClass_DetailQuote.DETAIL_QUOTE_ALLOW_IND;
                // A dealer sees the screens only when DETAIL_QUOTE_ALLOW_IND, trimmed, equals the
                // Y resource text ignoring case; a null flag counts as not allowed. Non-dealers
                // always see them.
                bool visible = !isDealer || (allowed != null && allowed.Trim().Equals(activity.GetString(Resource.String.Y), StringComparison.OrdinalIgnoreCase));
                // Both the shared static flag and the activity's own flag get the same value.
                CommonClass_DetailQuote.IsDetailQuoteVisibile = visible;
                activity.DETAIL_QUOTE_ALLOW_IND = visible;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(activity, ex);
            }
        }

        /// <summary>
        /// Each call deserializes the stored configuration again, and null is returned when there
        /// is no configuration or dataset.
        /// </summary>
        static UserProfile GetUserProfile()
        {
            ConfigSettingsResponse config = GetConfigSettingsFromDevice();
            return config != null && config.ConfigurationDataset != null ? config.ConfigurationDataset.UserProfile : null;
        }

        static bool IsFAMUser(Context context, UserProfile userProfile)
        {
            string accessLevel = userProfile.UserContactAccessLevelCd;
            // The same kind of match against the FAMUser resource text as the dealer test. An
            // empty access level is never FAM.
            return !string.IsNullOrEmpty(accessLevel) && context.Resources.GetString(Resource.String.FAMUser).CaseInsensitiveContains(accessLevel, StringComparison.OrdinalIgnoreCase);
        }

        static long? ToLong(string value)
        {
            long result;
            // Integer style allows surrounding spaces and a leading sign; "12.0", "" or null gives
            // null.
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : (long?)null;
        }

        #endregion

        #region Quotes

        /// <summary>
        /// The terms whose buttons show: the configured list (the standard terms when empty) and
        /// the non-standard term button when allowed.
        /// </summary>
        public static string AppLeaseTerm(string appLeaseTerm, bool isNonStandardTermAllowed)
        {
            // An empty list falls back to CommonClass.CheckTerm. With the non-standard button
            // allowed, ",", then the NonStdTerms text is appended.
            string terms = string.IsNullOrEmpty(appLeaseTerm) ? CommonClass.CheckTerm : appLeaseTerm;
            if (isNonStandardTermAllowed)
            {
                terms = terms + "," + Application.Context.Resources.GetString(Resource.String.NonStdTerms);
            }
            return terms;
        }

        /// <summary>
        /// The program button code for a saved quote's program; empty for the standard lease or an
        /// unknown program.
        /// </summary>
        public static string ProgramType(string program)
        {
            // The four program keys are read from the resources on each call.
            string[] programs =
            {
                Application.Context.Resources.GetString(Resource.String.Key_Advance),
                Application.Context.Resources.GetString(Resource.String.Key_Arrears),
                Application.Context.Resources.GetString(Resource.String.Key_60dayReferral),
                Application.Context.Resources.GetString(Resource.String.Key_90dayReferral)
            };
            string value = program == null ? string.Empty : program.Trim();
            // The input is trimmed and compared ignoring case, and the resource's own spelling is
            // returned. Null, the standard lease and unknown programs all give an empty string.
            return programs.FirstOrDefault(p => p.Equals(value, StringComparison.OrdinalIgnoreCase)) ?? string.Empty;
        }

        /// <summary>
        /// The margin that carries the commission for the quote's lease types. A pricing request
        /// keeps one margin: Finance over FMV over Subscription.
        /// </summary>
        public static decimal GetCommission(string leaseType, decimal fairMarketValueMargin, decimal financeMargin, decimal subscriptionMargin, Context context)
        {
            try
            {
                // Trimmed items are compared exactly and case-sensitively with the resource texts.
                // A list holding both the Finance and FMV texts gives financeMargin.
                List<string> types = (leaseType ?? string.Empty).Split(',').Select(t => t.Trim()).ToList();
                if (types.Contains(context.Resources.GetString(Resource.String.Finance)))
                {
                    return financeMargin;
                }
                if (types.Contains(context.Resources.GetString(Resource.String.FMV)))
                {
                    return fairMarketValueMargin;
                }
                if (types.Contains(context.Resources.GetString(Resource.String.Subscription)))
                {
                    return subscriptionMargin;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
            // No matching lease type, or an exception, gives 0.
            return 0;
        }

        /// <summary>
        /// The label before each product total, "Total: $"; the amount follows it.
        /// </summary>
        public static void TotalString()
        {
            string total = Application.Context.Resources.GetString(Resource.String.Total);
            // Built once on each call and kept in CommonClass.StrTotal: the localized Total text,
            // ": " and the current currency symbol.
            CommonClass.StrTotal = GetLocalizationString(total, total) + ": " + GetCountryBasedCurrencySymbol();
        }

        #endregion

        #region Amounts

        /// <summary>
        /// The user's currency code: Pricing.UserCurrencyCode, else the one of the user's country.
        /// </summary>
        static string GetUserCurrencyCode(out string countryCode)
        {
            ConfigSettingsResponse config = GetConfigSettingsFromDevice();
            ConfigurationDataset dataset = config != null ? config.ConfigurationDataset : null;
            // The country code is passed out untrimmed. FindCurrencySymbol trims it when it builds
            // the region.
            countryCode = dataset != null && dataset.UserProfile != null ? dataset.UserProfile.UserCountryCode : null;
            if (dataset != null && dataset.Pricing != null && !string.IsNullOrWhiteSpace(dataset.Pricing.UserCurrencyCode))
            {
                // A configured currency is trimmed and upper-cased: " usd" becomes "USD".
                return dataset.Pricing.UserCurrencyCode.Trim().ToUpperInvariant();
            }
            return SetCurrency(countryCode);
        }

        /// <summary>
        /// The currency code of a country (ISO2).
        /// </summary>
        public static string SetCurrency(string countryCode)
        {
            // A null country stays null. Otherwise it is trimmed and upper-cased before the
            // lookup.
            return HPUtilMethods.getCurrencyCodebyCountry(countryCode == null ? null : countryCode.Trim().ToUpperInvariant());
        }

        /// <summary>
        /// The symbol of the user's currency, as used in the user's country ("$", "£", "€").
        /// </summary>
        public static string GetCountryBasedCurrencySymbol()
        {
            try
            {
                string countryCode;
                string currencyCode = GetUserCurrencyCode(out countryCode);
                return FindCurrencySymbol(currencyCode, countryCode);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
                // Any failure gives an empty symbol. The amount helpers then show bare numbers.
                return string.Empty;
            }
        }

        static string FindCurrencySymbol(string currencyCode, string countryCode)
        {
            // The user's own country is tried first, so a currency used in several regions takes
            // that country's symbol.
            if (!string.IsNullOrEmpty(countryCode))
            {
                try
                {
                    RegionInfo region = new RegionInfo(countryCode.Trim());
                    // A country whose currency differs moves on to the scan: country "CA" with
                    // currency "USD" fails here and searches the cultures.
                    if (region.ISOCurrencySymbol == currencyCode)
                    {
                        return region.CurrencySymbol;
                    }
                }
                catch (ArgumentException)
                {
                }
            }
            // The first region found with the currency supplies the symbol. Names that RegionInfo
            // rejects are skipped.
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                try
                {
                    RegionInfo region = new RegionInfo(culture.Name);
                    if (region.ISOCurrencySymbol == currencyCode)
                    {
                        return region.CurrencySymbol;
                    }
                }
                catch (ArgumentException)
                {
                }
            }
            // No match returns the code itself: "XYZ" comes back as "XYZ".
            return currencyCode;
        }

        /// <summary>
        /// The dialling code of the user's country, without "+".
        /// </summary>
        public static string GetCountryBasedPhoneCode()
        {
            Dictionary<string, string> phoneCodes = new Dictionary<string, string>
            {
                { "US", "1" }, { "CA", "1" }, { "AU", "61" }, { "NZ", "64" }, { "MX", "52" },
                { "ES", "34" }, { "GB", "44" }, { "IE", "353" }, { "NL", "31" }, { "IN", "91" }
            };
            string phoneCode;
            string country = GetUserCountryCode().Trim().ToUpperInvariant();
            // Upper-casing lets "gb" give "44". An unknown or empty country falls back to the US
            // code "1".
            return phoneCodes.TryGetValue(country, out phoneCode) ? phoneCode : phoneCodes["US"];
        }

        /// <summary>
        /// An amount with group separators and two decimals in the device culture, no symbol:
        /// "1234.5" gives "1,234.50".
        /// </summary>
        public static string GetFormattedCurrency(string amount)
        {
            try
            {
                // Parsing also uses the device culture, so the input must be written the device's
                // way. A FormatException returns the input unchanged.
                return Convert_ToDecimalComma_CultureValue(amount).ToString("N2", CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
                return amount;
            }
        }

        /// <summary>
        /// The user's currency symbol and the amount with group separators; whole amounts have no
        /// decimals: "$1,200", "$1,751.50".
        /// </summary>
        public static string GetAmountWithCurrencySymbolandComma(string amount)
        {
            try
            {
                decimal value = Convert_ToDecimalComma_CultureValue(amount);
                // value % 1 picks N0 for whole amounts. In an en-US culture 1200 gives "$1,200"
                // and 1751.5 gives "$1,751.50".
                return GetCountryBasedCurrencySymbol() + value.ToString(value % 1 == 0 ? "N0" : "N2", CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
                return amount;
            }
        }

        /// <summary>
        /// A shown total without its currency symbol, ready for Convert_ToDecimalComma_CultureValue.
        /// </summary>
        public static string GetTotalAmount(string amount)
        {
            string value = StripCurrency(amount);
            // Symbols and all whitespace are removed; null or empty input gives "0".
            return value.Length == 0 ? "0" : value;
        }

        /// <summary>
        /// A plain number (as decimal.ToString or typed) in the device culture; text in the
        /// invariant form ("0.00") is read too. Empty gives 0; anything else throws
        /// FormatException.
        /// </summary>
        public static decimal Convert_ToDecimal_CultureValue(string value)
        {
            string text = StripCurrency(value);
            if (text.Length == 0)
            {
                return 0;
            }
            // The first two tries allow only a sign and a decimal point, no group separators.
            NumberStyles plain = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;
            decimal result;
            // The device culture comes first, then the invariant one. With "," as decimal
            // separator, "12,5" gives 12.5, "0.00" gives 0 through the invariant try, and "1.234"
            // gives 1.234, not 1234.
            if (decimal.TryParse(text, plain, CultureInfo.CurrentCulture, out result)
                || decimal.TryParse(text, plain, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            // Group separators are allowed only here, e.g. "1,234.50" in en-US. Text that still
            // cannot be read throws FormatException.
            return decimal.Parse(text, NumberStyles.Number, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A shown amount: currency symbol and group separators allowed, device culture. Empty
        /// gives 0; anything else throws FormatException.
        /// </summary>
        public static decimal Convert_ToDecimalComma_CultureValue(string value)
        {
            string text = StripCurrency(value);
            if (text.Length == 0)
            {
                return 0;
            }
            // Symbol and group separators allowed, device culture only. "$1,751.50" in en-US gives
            // 1751.50.
            return decimal.Parse(text, NumberStyles.Number, CultureInfo.CurrentCulture);
        }

        static string StripCurrency(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            // The user's symbol is removed first, then the device culture's own symbol, and last
            // every whitespace character: "$ 1,200" becomes "1,200".
            string symbol = GetCountryBasedCurrencySymbol();
            if (!string.IsNullOrEmpty(symbol))
            {
                value = value.Replace(symbol, string.Empty);
            }
            value = value.Replace(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, string.Empty);
            return new string(value.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// Keeps an amount box to digits, one decimal separator (a typed "." counts as the
        /// device's ",") and two decimals. A requested finance amount (IsFinanceAmount "Yes") of
        /// zero is cleared, so the caller shows it as missing.
        /// </summary>
        public static void CheckValidationForDecimal_QQ(string text, EditText editText, string IsFinanceAmount = null)
        {
            try
            {
                if (editText == null || string.IsNullOrEmpty(text))
                {
                    return;
                }
                // Rebuilds the text from digits, the first separator and at most two digits after
                // it. Signs, group separators and any later separator are dropped. With "." as
                // separator, "12.345.6" gives "12.34".
                string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                StringBuilder valid = new StringBuilder();
                bool hasSeparator = false;
                int decimals = 0;
                foreach (char c in text)
                {
                    if (char.IsDigit(c))
                    {
                        if (hasSeparator)
                        {
                            if (decimals == 2)
                            {
                                continue;
                            }
                            decimals++;
                        }
                        valid.Append(c);
                    }
                    else if ((c.ToString() == separator || (c == '.' && separator == ",")) && !hasSeparator)
                    {
                        hasSeparator = true;
                        // A leading separator gets a zero in front: ".5" becomes "0.5".
                        valid.Append(valid.Length == 0 ? "0" + separator : separator);
                    }
                }
                string result = valid.ToString();
                // A finance amount of zero, such as "0.00", is cleared to empty. Any other
                // IsFinanceAmount value keeps zeros.
                if ("Yes".Equals(IsFinanceAmount, StringComparison.OrdinalIgnoreCase) && result.Length > 0 && Convert_ToDecimal_CultureValue(result) == 0)
                {
                    result = string.Empty;
                }
                // Text is set only when it changed, so a second pass over the rewritten text
                // leaves it alone and ends a loop through a text-change handler. The cursor then
                // moves to the end.
                if (result != text)
                {
                    editText.Text = result;
                    editText.SetSelection(result.Length);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
            }
        }

        #endregion
    }

    /// <summary>
    /// GetLocalizationString called on the key, as FirmquoteAddProductAdapter writes it.
    /// </summary>
    public static class UtilMethodsExtensions
    {
        /// <summary>
        /// Forwards to UtilMethods.GetLocalizationString unchanged, so
        /// "Total".GetLocalizationString("Total") is the same lookup.
        /// </summary>
        public static string GetLocalizationString(this string key, string defaultValue)
        {
            return UtilMethods.GetLocalizationString(key, defaultValue);
        }
    }
}
