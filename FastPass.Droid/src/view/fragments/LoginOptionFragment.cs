/*
 * Provides the login-options settings screen, with a PIN reset entry, a logout entry and a
 * one-time spotlight tip on logout. OnCreateView inflates the layout, finds the views, applies
 * localized text and fonts, wires the click handlers, and 300 ms later shows the tip if it has not
 * been seen. Logout opens a Yes/No dialog. On Yes, ClearSharedPreferences wipes several preference
 * files and a database table and finishes the activity, and the dialog handler then starts
 * LoginActivity. The back icon replaces this fragment in the container with SettingFragments.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.IO;
using ALRITRO.Droid.Utility;
using FastPass.Utilities;
using FastPass.Droid.view.customviews;
using Android.Util;
using FastPass.Droid.Database;
using FastPass.Droid.androidutils;
using FastPass.Droid.spotlight;
using Android.Views.Animations;

namespace FastPass.Droid.view.fragments
{
    public class LoginOptionFragment : Android.Support.V4.App.Fragment
    {

        View view;
        private ImageView iv_back;
        private TextView tv_loginoptions, tv_pinlogin, reset_pin, logout;
        String currentLanguage = DeviceLocale.getLanguage();
        public static string TAG = "LoginOption";
        CommonErrorMessages commonErrorMessages = CommonErrorMessages.Instance;
        LinearLayout ll_logout;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {

            // Inflation must come first because findIDs reads the view field. With attachToRoot
            // false, the container attaches the returned view itself.
            view = inflater.Inflate(Resource.Layout.SettingLoginOption, container, false);
            try
            {

                // findIDs must run before setLocalization and setfonts because both dereference
                // the fields it fills. Each helper catches its own exceptions, so a missing view
                // in one step is logged and the next step still runs.
                findIDs();
                setLocalization();
                setfonts();
                iv_back.Click += Iv_back_Click;
                reset_pin.Click += Reset_pin_Click;
                logout.Click += Logout_Click;
                // A Handler built without arguments posts to the current thread's looper, so the
                // lambda runs on the UI thread 300 ms after the view is created.
                new Handler().PostDelayed(() => {
                    bool IsTutorialSeenLoginOption = UtilMethods.GetTutorialSeenStatus(CommonClass.SeentutorialInLoginOptions);
                    if (!IsTutorialSeenLoginOption) {
                        // The user may have navigated away during the delay (this fragment is then
                        // detached and has no Activity); the tip is shown only if this fragment is
                        // still the one in the container.
                        var theFragment = Activity?.SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container);
                        if (theFragment is LoginOptionFragment) {
                            ShowAppIntro();
                    }}
                }, 300);
                // The logout TextView and its enclosing LinearLayout share one handler, so tapping
                // either opens the same confirmation dialog.
                ll_logout.Click += Logout_Click;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex); // log exception
            }
            // The view is returned even if wiring the handlers threw, so the screen still appears
            // and the exception has already been logged.
            UtilMethods.ResetTimer(Activity);
            return view;
        }

        private void Reset_pin_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.reset_pin));
                Android.Content.Intent intent = new Android.Content.Intent(Activity, typeof(view.activities.CreateMpinActivity));
                Bundle bundle = new Bundle();
                // The target activity receives a "from" extra set to "changepin". The Bundle
                // created above is never attached to the intent.
                intent.PutExtra("from", "changepin");
                intent.AddFlags(ActivityFlags.NewTask);
                StartActivity(intent);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex); // log exception
            }
        }

        private void Logout_Click(object sender, EventArgs e)
        {
            redirectToLogin();
        }


        /* clear all shared preferences on log out*/
        public void redirectToLogin()
        {
            try
            {
                // Despite its name, this method only builds and shows a confirmation dialog. The
                // actual logout and redirect happen in the Yes button handler.
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.logout));

                Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(Activity);
                Android.App.AlertDialog alert = dialog.Create();
                // The title gets " !" appended after localization. The message below uses the same
                // semibold font as the title.
                String title =  UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.logout), Resources.GetString(Resource.String.kiosk_title_logout)) + " !";
                String msgText = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.logout_option_msg), Resources.GetString(Resource.String.kiosk_body_logout_desc));
                string OpenSansSemiBold = Resources.GetString(Resource.String.OpenSans_SemiBold);
                string OpenSansRegular = Resources.GetString(Resource.String.OpenSans_Regular);
                var titlespannablecontent = CustomFontMethods.GetCustomFontText(OpenSansSemiBold, title);
                alert.SetTitle(titlespannablecontent);

                // set message 
                var messageContent = CustomFontMethods.GetCustomFontText(OpenSansSemiBold, msgText);
                alert.SetMessage(messageContent);

                // confirmation button
                var confirmbuttoncontent = CustomFontMethods.GetCustomFontText(OpenSansRegular, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.yes), Resources.GetString(Resource.String.kiosk_yes)));
                // The remote version fetch starts as soon as the dialog is built, before the user
                // answers either way.
                FirebaseVersionCheck firebaseVersionCheck = new FirebaseVersionCheck(Activity);
                firebaseVersionCheck.FetchAppVersionsFirebase();

                // SetButton sets the positive (Yes) button. Navigation happens only if
                // ClearSharedPreferences returned true. On false, that method has already shown an
                // error dialog.
                alert.SetButton(confirmbuttoncontent, (c, ev) =>
                {

                    if (ClearSharedPreferences())
                    {
                        alert.Dismiss();
                        Android.Content.Intent intent = new Android.Content.Intent(Activity, typeof(view.activities.LoginActivity));
                        // ClearTop is set so that an existing LoginActivity in the task is reused
                        // and the activities above it are removed. trimCache runs before the new
                        // activity starts.
                        intent.SetFlags(ActivityFlags.ClearTop);
                        UtilMethods.trimCache(Activity);
                        StartActivity(intent);
                        // ClearSharedPreferences has already called Activity.Finish, so this is
                        // the second finish request on the same activity.
                        Activity.Finish();
                    }
                });

                //cancel button
                var cancelbuttoncontent = CustomFontMethods.GetCustomFontText(OpenSansRegular, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no), Resources.GetString(Resource.String.kiosk_no)));
                alert.SetButton2(cancelbuttoncontent, (c, ev) =>
                {
                    // no is trigerred
                    alert.Dismiss();
                });
                alert.Show();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex); // log exception
            }
        }

        public bool ClearSharedPreferences()
        {
            // s starts true and becomes false only in the catch block. A failure partway through
            // still leaves the earlier files already cleared and committed.
            bool s = true;


            try
            {
                // The first two files are opened through the Activity and the rest through
                // Application.Context. Shared preference files are per-app and looked up by name,
                // so both contexts reach the same files.
                var pref = Activity.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private);
                var edit = pref.Edit();
                edit.Clear();
                // Commit writes synchronously before the next file is cleared. Its boolean result
                // is not checked, so a failed write does not set s to false.
                edit.Commit();
               
                var cookiepref = Activity.GetSharedPreferences(SellaRen.CookieData, FileCreationMode.Private);
                var editcookie = cookiepref.Edit();
                editcookie.Clear();
                editcookie.Commit();

                var configpref = Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
                var configedit = configpref.Edit();
                configedit.Clear();
                configedit.Commit();

                var fqpref = Application.Context.GetSharedPreferences(SellaRen.FQProgram, FileCreationMode.Private);
                var fqedit = fqpref.Edit();
                fqedit.Clear();
                fqedit.Commit();

                var qqpref = Application.Context.GetSharedPreferences(SellaRen.QQDataPref, FileCreationMode.Private);
                var qqedit = qqpref.Edit();
                qqedit.Clear();
                qqedit.Commit();

                var tutorialpref = Application.Context.GetSharedPreferences(CommonClass.TUTORIAL_PREFS, FileCreationMode.Private);
                var tutorialedit = tutorialpref.Edit();
                tutorialedit.Clear();
                tutorialedit.Commit();

                var notificationpref = Application.Context.GetSharedPreferences(CommonClass.NOTIFICATION_PREFS, FileCreationMode.Private);
                var notificationedit = notificationpref.Edit();
                notificationedit.Clear();
                notificationedit.Commit();

                // The local database table is dropped after all preference files are cleared. The
                // hosting activity is then finished here, before control returns to the Yes
                // handler, which still uses Activity to start LoginActivity.
                PelvovelDatabase db = new PelvovelDatabase(Activity);
                db.DeleteTable();
                Activity.Finish();
            }
            catch (Exception ex)
            {
                s = false;
                // The raw exception message is shown to the user in addition to being logged.
                commonErrorMessages.ShowErrorAlertDialog(Activity, ex.Message, false);
                AppLoggerDroid.TrackErrorWithException(Activity, ex); // log exception
            }
            return s;
        }

        /* move from login option fragment to setting fragment*/
        private void Iv_back_Click(object sender, EventArgs e)
        {
            try {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.back));
                // The replace transaction is not added to the back stack, so pressing the system
                // back button afterward does not bring this fragment back.
                var trans = FragmentManager.BeginTransaction();
                Android.Support.V4.App.Fragment newFragment = new SettingFragments();
                trans.Replace(Resource.Id.fragment_container, newFragment);
                trans.Commit();
            } catch (Exception ex) {
                AppLoggerDroid.TrackErrorWithException(Activity, ex); // log exception
            }
        }
        private void findIDs()
        {
            try
            {
                // Every lookup goes through the view inflated in OnCreateView, so this must not
                // run before that assignment.
                iv_back = view.FindViewById<ImageView>(Resource.Id.iv_back);
                tv_pinlogin = view.FindViewById<TextView>(Resource.Id.tv_pinlogin);
                reset_pin = view.FindViewById<TextView>(Resource.Id.reset_pin);
                logout = view.FindViewById<TextView>(Resource.Id.logout);
                ll_logout = view.FindViewById<LinearLayout>(Resource.Id.ll_logout);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex); // log exception
            }

        }

        /* set localized texts*/
        private void setLocalization()
        {
            try
            {

                // kiosk strings
                tv_pinlogin.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.create_mPin), Resources.GetString(Resource.String.kiosk_title_mpin));
                reset_pin.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.reset_pin), Resources.GetString(Resource.String.kiosk_title_reset_pin));
                logout.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.logout), Resources.GetString(Resource.String.kiosk_title_logout));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex); // log exception
            }
        }

        /* Implement fonts*/
        private void setfonts()
        {
            try
            {
                string OpenSansSemiBold = Resources.GetString(Resource.String.OpenSans_SemiBold);
                string OpenSansRegular = Resources.GetString(Resource.String.OpenSans_Regular);
                // The three option rows get the regular font, and the header gets semibold.
                CustomFontMethods.ApplyFonts_TextView(OpenSansRegular, tv_pinlogin, reset_pin, logout);
                CustomFontMethods.ApplyFonts_TextView(OpenSansSemiBold, tv_loginoptions);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex); // log exception
            }
        }


        private void ShowAppIntro()
        {
            try
            {
                // The spotlight circle is centered on the logout TextView with a 100f radius. The
                // title, description and skip label are localized the same way as the rest of the
                // screen.
                SimpleTarget LogoutTarget = new SimpleTargetBuilder(Activity)
                    .SetPoint(logout)
                    .SetRadius(100f)
                    .SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.tvlogout_title), Resources.GetString(Resource.String.kiosk_title_logout)))
                    .SetSkipButton(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.okay), Resources.GetString(Resource.String.kiosk_okay)))
                    .SetDescription(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.tvlogout_message), Resources.GetString(Resource.String.kiosk_body_logout_desc)))
                    .Build();

                // Start returns the running spotlight. The skip handler below keeps that reference
                // to close it. The 2f interpolator factor makes the 1000 ms animation slow down
                // more sharply than the default factor of 1.
                var spotlight = new SpotlightBuilder(Activity)
                                .SetTargets(LogoutTarget)
                                .SetDuration(1000)
                                .SetAnimation(new DecelerateInterpolator(2f))
                                .Start();

                LogoutTarget.SkipButton.Click += (object sender, EventArgs e) =>
                {
                    spotlight.FinishSpotlight();
                };
                
                // The tip is marked as seen right after it starts, not when skip is pressed. The
                // delayed check in OnCreateView therefore skips it next time even if the user
                // never taps the skip button.
                UtilMethods.SetTutorialSeenStatus(CommonClass.SeentutorialInLoginOptions, true);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex); // log exception
            }

        }
    }
}
