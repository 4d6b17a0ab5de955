using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// The settings list: quick quote and firm quote defaults, login options and the tutorial. The
    /// first three come back here through their own back buttons, which put a new SettingFragments
    /// into the container they were opened in.
    /// </summary>
    public class SettingFragments : Android.Support.V4.App.Fragment
    {
        View view;
        LinearLayout ll_settings;
        TextView tv_quickquotesettings, tv_firmquotesettings, tv_loginoptions, tv_tutorial;

        public static SettingFragments NewInstance()
        {
            var settingFragments = new SettingFragments { Arguments = new Bundle() };
            return settingFragments;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.settingfragmentlayout, container, false);
            try
            {
                ll_settings = view.FindViewById<LinearLayout>(Resource.Id.ll_settings);
                tv_quickquotesettings = view.FindViewById<TextView>(Resource.Id.tv_quickquotesettings);
                tv_firmquotesettings = view.FindViewById<TextView>(Resource.Id.tv_firmquotesettings);
                tv_loginoptions = view.FindViewById<TextView>(Resource.Id.tv_loginoptions);
                tv_tutorial = view.FindViewById<TextView>(Resource.Id.tv_tutorial);
                // The title is set here too, since the settings screens and the tutorial return to a
                // new instance of this fragment without going through MainActivity.
                ((MainActivity)Activity).tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.account), Resources.GetString(Resource.String.Key_account));
                tv_quickquotesettings.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.SETTINGS_QUICKQUOTE), Resources.GetString(Resource.String.quickquotesettings));
                tv_firmquotesettings.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.SETTINGS_FIRMQUOTE), Resources.GetString(Resource.String.firmquotesettings));
                tv_loginoptions.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.SETTINGS_LOGINOPTION), Resources.GetString(Resource.String.login_options));
                tv_tutorial.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.TUTORIAL_TUTORIAL), Resources.GetString(Resource.String.tutorials));

                tv_quickquotesettings.Click += (s, e) => OpenSetting(Resource.Id.framelayout, new QuickQuoteSettingsFragment());
                tv_firmquotesettings.Click += (s, e) => OpenSetting(Resource.Id.settings_main_container, new FirmQuoteSettingsFragment());
                tv_loginoptions.Click += (s, e) => OpenSetting(Resource.Id.fragment_container, new LoginOptionFragment());
                tv_tutorial.Click += Tutorial_Click;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            UtilMethods.ResetTimer(Activity);
            return view;
        }

        /// <summary>
        /// Opens a settings screen in the container its back button replaces, without the back
        /// stack, as those screens expect. The entries are hidden under it.
        /// </summary>
        void OpenSetting(int containerId, Android.Support.V4.App.Fragment fragment)
        {
            try
            {
                UtilMethods.ResetTimer(Activity);
                ll_settings.Visibility = ViewStates.Gone;
                // After a return through another container this list sits beside an earlier one, whose
                // container of that id comes first: the list then steps aside so the screen shows.
                if (view.FindViewById(containerId) != Activity.FindViewById(containerId))
                {
                    view.Visibility = ViewStates.Gone;
                }
                Activity.SupportFragmentManager.BeginTransaction().Replace(containerId, fragment).Commit();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// The tutorial has no back button of its own, so it replaces the main screen on the back
        /// stack and Back returns here.
        /// </summary>
        void Tutorial_Click(object sender, EventArgs e)
        {
            try
            {
                UtilMethods.ResetTimer(Activity);
                Activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.main_content, TutorialFragment.NewInstance()).AddToBackStack(null).Commit();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
    }
}
