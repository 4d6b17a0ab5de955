/*
 * Reads the minimum and current app versions and an upgrade-required flag from Firebase Remote
 * Config, then either opens the main screen or asks the user to update. FetchAppVersionsFirebase
 * installs fallback defaults and starts a fetch. RemoteFetchCompleteListener activates the fetched
 * values, writes them back as the new defaults and raises AppUpgradeFetched. CheckForUpgrade reads
 * whichever values are in place, compares them with the installed version, and picks a mandatory
 * or optional dialog. The dialog's Not now button leads to the same main-screen launch as the
 * up-to-date path.
 */
namespace FastPass.Droid.androidutils
{
    using global::Android.Content;
    using global::Android.Gms.Tasks;
    using global::Android.Net;
    using global::Android.Support.V7.App;
    using global::Android.Util;
    using global::Android.Views;
    using global::Android.Widget;
    using global::Firebase.RemoteConfig;

    using ALRITRO.Droid.Utility;

    using System;
    using System.Collections.Generic;

    using AlertDialog = global::Android.Support.V7.App.AlertDialog;

    public class FirebaseVersionCheck
    {
        private Context ctx;
        /// <summary>
        /// Set to true by the listener once fetched values are activated; this class never sets it
        /// back to false.
        /// </summary>
        public static bool AppUpgradeFetched = false;
        public FirebaseVersionCheck(Context context)
        {
            this.ctx = context;
        }
        public void FetchAppVersionsFirebase()
        {
            try
            {
                // Fallbacks in effect until a fetch is activated: version 2.0.0 for both the
                // minimum and the current version, and no forced upgrade.
                var defaults = new Dictionary<string, Java.Lang.Object>();
                defaults.Add(CommonClass.ANDROID_MIN_VERSION, "2.0.0");
                defaults.Add(CommonClass.ANDROID_CURRENT_VERSION, "2.0.0");
                defaults.Add(CommonClass.ANDROID_UPGRADE_REQUIRED, "NO");

                FirebaseRemoteConfig.Instance.SetDefaults(defaults);

                // The listener runs when the fetch finishes; this method returns without waiting
                // for it.
                RemoteFetchCompleteListener completeListener = new RemoteFetchCompleteListener(ctx);
                FirebaseRemoteConfig.Instance
                        .Fetch(10 /* Every 10 seconds */)
                         .AddOnCompleteListener(completeListener);
            }
            catch (System.Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, e);
            }
        }
        public class RemoteFetchCompleteListener : Java.Lang.Object, IOnCompleteListener
        {
            private Context ctx;
            public RemoteFetchCompleteListener(Context context)
            {
                this.ctx = context;
            }
            /// <summary>
            /// On a successful fetch, ActivateFetched makes the fetched values live. Only if it
            /// reports true are they also stored as defaults and the flag raised. A failed fetch,
            /// or one with nothing to activate, changes nothing.
            /// </summary>
            public void OnComplete(Task task)
            {
                try
                {
                    if (task.IsSuccessful)
                    {
                        var isApplyChanges = FirebaseRemoteConfig.Instance.ActivateFetched();
                        if (isApplyChanges)
                        {
                            FirebaseVersionCheck.AppUpgradeFetched = true;
                            var defaults = new Dictionary<string, Java.Lang.Object>();
                            defaults.Add(CommonClass.ANDROID_MIN_VERSION, FirebaseRemoteConfig.Instance.GetString(CommonClass.ANDROID_MIN_VERSION));
                            defaults.Add(CommonClass.ANDROID_CURRENT_VERSION, FirebaseRemoteConfig.Instance.GetString(CommonClass.ANDROID_CURRENT_VERSION));
                            defaults.Add(CommonClass.ANDROID_UPGRADE_REQUIRED, FirebaseRemoteConfig.Instance.GetString(CommonClass.ANDROID_UPGRADE_REQUIRED));
                            FirebaseRemoteConfig.Instance.SetDefaults(defaults);

                            
                        }
                    }
                }
                catch (Exception e)
                {
                    AppLoggerDroid.TrackErrorWithException(ctx, e);
                }
            }
        }

        /// <summary>
        /// If the installed version equals the current one, MainActivity opens. Otherwise flag YES
        /// forces the update, flag NO forces it only below the minimum and offers it otherwise, and
        /// any other flag value shows nothing. Example: installed 2.1.0, current 2.3.0, minimum
        /// 2.2.0 and flag NO give a mandatory dialog, because 2.1.0 is below 2.2.0.
        /// </summary>
        public static void CheckForUpgrade(Context context)
        {
            try
            {

                var firebaseRemoteConfig = FirebaseRemoteConfig.Instance;

                var configSettings = new FirebaseRemoteConfigSettings.Builder()
               .SetDeveloperModeEnabled(true)
               .Build();
                firebaseRemoteConfig.SetConfigSettings(configSettings);

                var isUpgradeRequired = firebaseRemoteConfig.GetString(CommonClass.ANDROID_UPGRADE_REQUIRED);
                // Versions are compared part by part as integers, missing parts counting as 0.
                // A non-numeric part throws FormatException. That is caught below and logged, so
                // neither the dialog nor the main screen is shown.
                var appVersionCode = UtilMethods.GetVersion();
                var appMinVersionCode = firebaseRemoteConfig.GetString(CommonClass.ANDROID_MIN_VERSION);
                var appCurrentVersionCode = firebaseRemoteConfig.GetString(CommonClass.ANDROID_CURRENT_VERSION);


                if (CompareVersions(appVersionCode, appCurrentVersionCode) != 0)
                {
                    // The flag is upper-cased first, so no, No and NO all match.
                    if (isUpgradeRequired.ToUpper() == "NO")
                    {
                        if (CompareVersions(appVersionCode, appMinVersionCode) < 0)
                        {
                            ShowAppUpdateDilogue(context, true);
                        }
                        else
                        {
                            ShowAppUpdateDilogue(context, false);
                        }

                    }
                    else if (isUpgradeRequired.ToUpper() == "YES")
                    {
                        ShowAppUpdateDilogue(context, true);
                    }
                }
                else
                {
                    var intent = new Intent(context, typeof(FastPass.Droid.view.activities.MainActivity));
                    // The flag and the from=login extra are set the same way as in the dialog's
                    // Not now handler.
                    CommonClass.load3MonthsData = true;
                    intent.PutExtra("from", "login");
                    context.StartActivity(intent);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }
        /// <summary>
        /// Returns a negative, zero or positive value as a is lower than, equal to or higher than
        /// b, deciding at the first part that differs. Example: 2.1 against 2.0.5 compares 2 with
        /// 2, then 1 with 0, and returns 1. 2.0 against 2.0.0 treats the missing third part as 0
        /// and returns 0.
        /// </summary>
        private static int CompareVersions(string a, string b)
        {
            var pa = a.Split('.');
            var pb = b.Split('.');
            for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                var x = i < pa.Length ? Convert.ToInt32(pa[i]) : 0;
                var y = i < pb.Length ? Convert.ToInt32(pb[i]) : 0;
                if (x != y)
                {
                    return x.CompareTo(y);
                }
            }
            return 0;
        }
        /// <summary>
        /// When mandatoryUpdate is set, Not now and its divider are hidden, so the update button is
        /// the only control; back and outside taps are ignored too. Otherwise Not now closes the
        /// dialog and continues to MainActivity.
        /// </summary>
        public static void ShowAppUpdateDilogue(Context context, bool mandatoryUpdate)
        {
            try
            {
                Android.Views.LayoutInflater inflater = LayoutInflater.From(context);
                Android.Views.View view = inflater.Inflate(Resource.Layout.app_upgrade_notification, null);
                AlertDialog builder = new AlertDialog.Builder(context).Create();
                builder.SetView(view);
                builder.SetCanceledOnTouchOutside(false);

                var tv_next = view.FindViewById<TextView>(Resource.Id.tv_next);
                var tv_not_now = view.FindViewById<TextView>(Resource.Id.tv_not_now);
                var view2 = view.FindViewById<View>(Resource.Id.view2);
                var tv_update_message = view.FindViewById<TextView>(Resource.Id.tv_update_message);
                var tv_update_available = view.FindViewById<TextView>(Resource.Id.tv_update_available);
                builder.SetCancelable(false);
                tv_update_available.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.update_available), context.Resources.GetString(Resource.String.app_im_new_upgrade_available));
                tv_next.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.UPDATE), context.Resources.GetString(Resource.String.button_UPDATE));
                tv_not_now.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.button_NOTNOW), context.Resources.GetString(Resource.String.button_CANCEL));
                if (mandatoryUpdate)
                {
                    tv_not_now.Visibility = ViewStates.Gone;
                    view2.Visibility = ViewStates.Gone;
                    tv_update_message.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.android_update_upgrade_message), context.Resources.GetString(Resource.String.android_update_upgrade_offline_message));
                }
                else
                {
                    tv_update_message.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.android_update_available_upgrade_message), context.Resources.GetString(Resource.String.android_update_available_upgrade_message_offline));
                }


                // Opens this package's store page through the market scheme; if no app handles
                // that scheme, it opens the same page as a web link. NewTask allows the start from
                // any Context. The dialog stays open.
                tv_next.Click += (object a, EventArgs b) =>
                {
                    Intent rateIntent;
                    try
                    {
                        rateIntent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("market://details?id=" + UtilMethods.PackageName));
                        rateIntent.AddFlags(ActivityFlags.NewTask);
                        context.StartActivity(rateIntent);
                    }
                    catch (ActivityNotFoundException)
                    {
                        rateIntent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + UtilMethods.PackageName));
                        rateIntent.AddFlags(ActivityFlags.NewTask);
                        context.StartActivity(rateIntent);
                    }
                };
                tv_not_now.Click += (object a, EventArgs b) =>
                {
                    builder.Dismiss();
                    var intent = new Intent(context, typeof(FastPass.Droid.view.activities.MainActivity));
                    CommonClass.load3MonthsData = true;
                    intent.PutExtra("from", "login");
                    context.StartActivity(intent);

                };
                builder.Show();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }
    }
}
