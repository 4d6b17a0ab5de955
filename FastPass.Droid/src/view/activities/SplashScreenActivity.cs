/*
 * Launches at app start, clears a static version-fetch flag and starts a version fetch, then runs
 * a background task that waits two seconds and opens either the PIN login or the regular login
 * screen, depending on a stored preference.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using FastPass.Droid.androidutils;
using FastPass.Utilities;

namespace FastPass.Droid.view.activities
{
    /// <summary>
    /// NoHistory drops this activity from the back stack once another starts, so Back never returns
    /// to the splash.
    /// </summary>
    [Activity(Label = "Belrorio", MainLauncher = true, NoHistory = true, Theme = "@style/MyTheme.Splash", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class SplashScreenActivity : Activity
    {
        ISharedPreferences prefs;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            prefs = Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private);


            // The flag is static, so it is reset here before a new fetch begins.
            FirebaseVersionCheck.AppUpgradeFetched = false;

            var FirebaseCheck = new FirebaseVersionCheck(this);
            FirebaseCheck.FetchAppVersionsFirebase();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Simulates background work that happens behind the splash screen
            Task startupWork = new Task(() =>
            {
                SimulateStartup();
            });
            startupWork.Start();
        }

        /// <summary>
        /// Method to simulate background startup work
        /// </summary>
        async void SimulateStartup()
        {
            // initial sleep
            await Task.Delay(2000);

            // A missing key defaults to false, so a first run opens LoginActivity.
            if (prefs.GetBoolean(SellaRen.ISPinSetTrue, false))
            {
                StartActivity(new Intent(global::Android.App.Application.Context, typeof(MpinLoginUserActivity)));
            }
            else
            {
                StartActivity(new Intent(global::Android.App.Application.Context, typeof(LoginActivity)));
            }

        }
    }
}
