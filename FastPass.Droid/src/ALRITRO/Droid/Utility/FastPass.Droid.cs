/*
 * Static helpers that send user actions and service calls to Firebase Analytics and record them in
 * Crashlytics. initializeLogger sets up Firebase and registers Crashlytics with Fabric, so it is
 * meant to run before the other methods, which call Crashlytics. GetEvent and ServicePayload each
 * build a Bundle, resolve the user's email from the saved config settings, store the action under
 * the LostAction key, write a Crashlytics log line and pass the Bundle to TrackEvent. TrackEvent
 * sets the analytics user id and logs the event.
 */
using Android.Content;
using Android.OS;
using FastPass.Models;
using Firebase;
using Firebase.Analytics;
using Newtonsoft.Json;
using System;

namespace ALRITRO.Droid.Utility
{
    public class AppLoggerDroid
    {
        public static string LOGTAG { get; private set; }
        /// <summary>
        /// Crashlytics key that holds the most recent action, overwritten on every GetEvent or
        /// ServicePayload call.
        /// </summary>
        public static string LostAction = "lostuiaction";

        public AppLoggerDroid()
        {
        }


        public static void initializeLogger(Context context)
        {
                
            FirebaseApp.InitializeApp(context);
            Fabric.Fabric.With(context, new Fabric.Kit[]
                                    {
                                        new Crashlytics.Crashlytics()
                                    });
            Crashlytics.Crashlytics.HandleManagedExceptions(true);
            ConfigSettingsResponse configSettings = FastPass.Droid.androidutils.UtilMethods.GetConfigSettingsFromDevice();
            // Crash reports are tied to a user only when the saved profile has a non-empty email;
            // otherwise no identifier is set.
            if (configSettings != null && configSettings.ConfigurationDataset != null && configSettings.ConfigurationDataset.UserProfile != null && configSettings.ConfigurationDataset.UserProfile.Email != null && configSettings.ConfigurationDataset.UserProfile.Email.Length > 0)
            {
                Crashlytics.Crashlytics.SetUserIdentifier(configSettings.ConfigurationDataset.UserProfile.Email);
            }

        }

        public static void TrackEvent(Context context, string eventName, Bundle bundle, string userIdentifier = "")
        {

            FirebaseAnalytics firebaseAnalytics = FirebaseAnalytics.GetInstance(context);
           // When no identifier is passed, the default empty string is sent as the user id.
           firebaseAnalytics.SetUserId(userIdentifier);
            firebaseAnalytics.LogEvent(eventName, bundle);

        }


        public static void GetEvent(Context context,string fragmentName, string methodname)
        {
            Bundle bundle = new Bundle();
            string email = string.Empty;
            bundle.PutString(FirebaseAnalytics.Param.ItemId, fragmentName);
            //Get userId here
            ConfigSettingsResponse configSettings = FastPass.Droid.androidutils.UtilMethods.GetConfigSettingsFromDevice();
            // If no config settings are stored, nothing is logged at all, unlike ServicePayload,
            // which still logs with an empty email.
            if (configSettings != null)
            {
                if (configSettings.ConfigurationDataset != null && configSettings.ConfigurationDataset.UserProfile != null && configSettings.ConfigurationDataset.UserProfile.Email != null)
                {
                    email = configSettings.ConfigurationDataset.UserProfile.Email;

                }
                else
                {
                    // The global UserEmailId is used only when the profile email is null; an empty
                    // profile email is kept as is.
                    email = (!string.IsNullOrEmpty(FastPass.Droid.androidutils.CommonClass.UserEmailId))? FastPass.Droid.androidutils.CommonClass.UserEmailId : "";
                }
                bundle.PutString(FirebaseAnalytics.Param.ItemName, email);
                // With fragmentName "Home" and methodname "OnResume", the key holds "Home >
                // OnResume".
                Crashlytics.Crashlytics.SetString(LostAction, fragmentName + " > " + methodname);
                Crashlytics.Crashlytics.Log(1, fragmentName, methodname);

             
                // The method name becomes the analytics event name, and the fragment name is
                // carried in ItemId.
                TrackEvent(context, methodname, bundle, email);
            }

        }

        public static void ServicePayload(string serviceName, Object payload, Context context)
        {
            string email = string.Empty;
            Bundle bundle = new Bundle();
            // The payload is serialized to JSON once and used both as the ItemId value and as the
            // Crashlytics log message.
            string param = JsonConvert.SerializeObject(payload);
            bundle.PutString(FirebaseAnalytics.Param.ItemId, param);
            ConfigSettingsResponse configSettings = FastPass.Droid.androidutils.UtilMethods.GetConfigSettingsFromDevice();
            if (configSettings != null)
            {
                if (configSettings.ConfigurationDataset != null && configSettings.ConfigurationDataset.UserProfile != null && configSettings.ConfigurationDataset.UserProfile.Email != null)
                {
                    email = configSettings.ConfigurationDataset.UserProfile.Email;
                }
                else
                {
                    email = (!string.IsNullOrEmpty(FastPass.Droid.androidutils.CommonClass.UserEmailId)) ? FastPass.Droid.androidutils.CommonClass.UserEmailId : "";
                }
            }
            
            // This runs even when the config is missing, so the email can be empty here.
            bundle.PutString(FirebaseAnalytics.Param.ItemName, email);
            Crashlytics.Crashlytics.SetString(LostAction, serviceName);
            Crashlytics.Crashlytics.Log(1, serviceName, param);

        
            TrackEvent(context, serviceName, bundle, email);

        }
        public static void TrackErrorWithException(Context context,Exception ex)
        {
            // The .NET exception is wrapped as a Java Throwable so Crashlytics can record it as a
            // non-fatal error.
            Crashlytics.Crashlytics.LogException(Java.Lang.Throwable.FromException(ex));
        }
    }
}
