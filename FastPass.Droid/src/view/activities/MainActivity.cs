/*
 * Runs the app's main screen after login: a toolbar, a navigation drawer on the end side, a bottom
 * tab bar, one shared content frame (main_content) and an in-app numeric keyboard. OnCreate reads
 * the stored config, starts a process-wide timer that keeps scheduling the dashboard job, hides
 * the dashboard and credit-app entries for users whose access level is in the dealer list,
 * localizes menu titles and loads the first fragment. Drawer taps go through
 * OnNavigationItemSelected and tab taps through LoadFragment. Both replace the fragment in
 * main_content and keep the other menu's checked item in step. Choosing detail quote first fetches
 * a product list asynchronously and only then swaps in its pager. A nested receiver, registered
 * from OnStart to OnStop, puts a badge on the dashboard tab, and logout clears the stored
 * preferences and cancels scheduled jobs.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Support.Design.Internal;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Support.V7.Widget;
using Newtonsoft.Json;
using FastPass.Models;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.fragments;
using FastPass.Utilities;
using System.Net;
using ALRITRO.Droid.Utility;
using System.Collections.Generic;
using Android.App.Job;
using FastPass.Services;
using FastPass.Droid.jobservice;
using Java.Lang;
using FastPass.Localizations;
using FastPass.Droid.view.customviews;
using Android.InputMethodServices;
using System.Timers;
using System.Threading;
using FastPass.Droid.view.dataadapters;
using Android.Text;
using Android.Text.Util;
using Android.Text.Style;

namespace FastPass.Droid.view.activities
{
    [Android.App.ActivityAttribute(Label = "FastPass", Theme = "@style/AppTheme.NoActionBar", MainLauncher = false,
        WindowSoftInputMode = Android.Views.SoftInput.StateHidden | Android.Views.SoftInput.AdjustPan, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MainActivity : AppCompatActivity, NavigationView.IOnNavigationItemSelectedListener
    {
        public DrawerLayout drawer;
        public static bool IsTimerStarted = false;
        static System.Threading.Timer jobTimer;
        /// <summary>
        /// Target of the static timer's ticks. OnCreate points it at the newest instance, so a tick
        /// never calls SheduleJob on an activity older than the latest one created.
        /// </summary>
        static MainActivity jobTimerActivity;
        /// <summary>
        /// Built in OnCreate before the timer starts, with job id 1 for DashBoardJobService.
        /// SheduleJob hands this same object to the scheduler on every tick, so it must be set
        /// before the first tick, which fires at once.
        /// </summary>
        JobInfo jobInfo;
        /// <summary>
        /// Preferred language code copied from the user profile by setLocalization. It stays empty
        /// until that succeeds and is used to look up the localized dashboard and account titles.
        /// </summary>
        string currentLanguage = "";
        Android.Support.V7.Widget.Toolbar toolbar;
        public ImageView iv_toggleIcon;
        public TextView tv_label;
        public BottomNavigationView bottom_navigation;
        public NavigationView navigationView;
        DashBoardBroadcastReceiver dashBoardBroadcast;
        TextView tv_dashboard;
        TextView tv_quickquote;
        TextView tv_creditapp;
        TextView tv_settings;
        TextView tv_help;
        CommonErrorMessages commonErrorMessages;
        TextView slideshow;
        TextView gallery;
        TextView privacy;
        /// <summary>
        /// Static, so fragments and later activity instances see the last value read from config.
        /// Empty means every dealer check below is false, so the user is handled as a non-dealer.
        /// It is matched with CaseInsensitiveContains against the DealerAccessLevelID resource
        /// string.
        /// </summary>
        public static string UserContactAccessLevelCd = string.Empty;
        /// <summary>
        /// Filled by getConfigResponse from the user profile, or empty when the profile has none.
        /// It is sent as CountryCodeIso2 in the product-list request.
        /// </summary>
        public string countrycode = "";
        PricingRequest pricingRequest = new PricingRequest();
        /// <summary>
        /// Replaced by the stored config's TransactionDetail in getConfigResponse, whose
        /// PartnerSupplierId is then overwritten. The same object is sent with the product-list
        /// request.
        /// </summary>
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        /// <summary>
        /// Holds whichever array was last handed to SetFonts_MenuItems. OnCreate reassigns it to
        /// the tab items for non-dealer users.
        /// </summary>
        IMenuItem[] MenuItems;
        /// <summary>
        /// strRegular and strSemibold are only filled inside SetFonts_MenuItems. redirectToLogin
        /// uses them to style its dialog text, so that method relies on the fonts having been
        /// applied in OnCreate.
        /// </summary>
        string strRegular;
        string strSemibold;
        /// <summary>
        /// Custom numeric keyboard that fragments show through ShowKeyboardWithAnimation. Its key
        /// presses are turned into key events for this activity in OnCreate.
        /// </summary>
        public CustomKeyboardView mKeyboardView;
        public Keyboard mKeyboard;
        /// <summary>
        /// Used by SetTimer_StopProgressbar to dismiss hpProgressBar one second after a
        /// detail-quote product fetch finishes.
        /// </summary>
        public System.Timers.Timer TimeoutTimer = new System.Timers.Timer();
        DetailQuoteService detailQuoteService = new DetailQuoteService();
        HPProgressBar hpProgressBar;
        public bool DETAIL_QUOTE_ALLOW_IND;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // Everything after this depends on the activity_main layout being set, because the
                // FindViewById calls below return views from it.
                base.OnCreate(savedInstanceState);
                UtilMethods.ApplicationTimeOut(this);
                SetContentView(Resource.Layout.activity_main);
                /* START Bottom tab bar job service*/
                Class jobServiceClass = Class.FromType(typeof(DashBoardJobService));
                ComponentName jobSeervicecomponentName = new ComponentName(this, jobServiceClass);
                // Job id 1 targets DashBoardJobService, with minimum latency and override deadline
                // from CommonClass and an unmetered-network requirement. Once the override
                // deadline passes, Android runs the job even if that network condition is not met.
                JobInfo.Builder jobbuilder = new JobInfo.Builder(1, jobSeervicecomponentName).
                    SetMinimumLatency(CommonClass.MinLatency).SetOverrideDeadline(CommonClass.OverrideDeadline).SetRequiredNetworkType(NetworkType.Unmetered);
                jobInfo = jobbuilder.Build();
                // Created here but registered only in OnStart, so badge broadcasts are handled
                // only while the activity is started.
                dashBoardBroadcast = new DashBoardBroadcastReceiver(this);
                /* END Bottom tab bar job service */
                getConfigResponse();
                // A new main screen starts with the quick-quote apply-credit flag cleared.
                // LoadFragment's credit-app case keeps whatever value this flag has.
                CreditAppCommon.SetQQApplyCredit = false;
                hpProgressBar = new HPProgressBar(this);
                //job scheduler made as a loop
                TimeSpan startTimeSpan = TimeSpan.Zero;
                // The first tick runs at once (TimeSpan.Zero) and then every CommonClass.JobSpan
                // minutes. For example, a JobSpan of 15 gives ticks at 0, 15, 30 minutes and so
                // on, each scheduling job 1 again.
                TimeSpan periodTimeSpan = TimeSpan.FromMinutes(CommonClass.JobSpan);
                // The timer is static and IsTimerStarted is static, so only the first MainActivity
                // instance in the process starts the repeating schedule. Later instances created
                // by OnResume or by logging in again reuse it: each tick schedules through the
                // newest MainActivity, and none once it is destroyed. The flag is set inside the
                // callback rather than here, so it stays false until the first tick runs on a
                // thread-pool thread.
                jobTimerActivity = this;
                if (!IsTimerStarted)
                {
                    jobTimer = new System.Threading.Timer((e) =>
                    {
                        IsTimerStarted = true;
                        jobTimerActivity?.SheduleJob();
                    }, null, startTimeSpan, periodTimeSpan);
                }

                toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
                iv_toggleIcon = FindViewById<ImageView>(Resource.Id.toggleImageView);

                SetSupportActionBar(toolbar);
                bottom_navigation = FindViewById<BottomNavigationView>(Resource.Id.bottom_navigation);
                //Sets Privacy Menu Item starts
                privacy = FindViewById<TextView>(Resource.Id.tv_Privacy);
                // The privacy view is only wired when the layout provides it. The click handler
                // opens the privacy page only while the end drawer is open.
                if (privacy != null)
                    privacy.Click += Privacy_Click;
                //Sets Privacy Menu Item ends
                bottom_navigation.NavigationItemSelected += BottomNavigation_NavigationItemSelected;
                drawer = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
                tv_label = FindViewById<TextView>(Resource.Id.toolbar_title);
                // The toggle is still attached as a drawer listener. Its indicator and the toolbar
                // navigation icon are then removed, so the drawer is opened only through
                // iv_toggleIcon on the end side.
                ActionBarDrawerToggle toggle = new ActionBarDrawerToggle(this, drawer, toolbar, Resource.String.navigation_drawer_open, Resource.String.navigation_drawer_close);
                drawer.AddDrawerListener(toggle);
                toggle.SyncState();
                toggle.DrawerIndicatorEnabled = false;
                toolbar.NavigationIcon = null;
                navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);


                mKeyboardView = (CustomKeyboardView)FindViewById(Resource.Id.keyboard_view);
                // Create the Keyboard
                mKeyboard = new Keyboard(this, Resource.Xml.number_keyboard_layout_with_zero);
                // Attach the keyboard to the view
                mKeyboardView.Keyboard = mKeyboard;
                // Install the key handler
                mKeyboardView.Key += (sender, e) =>
                {
                    // The same timestamp is used as both down time and event time, which marks
                    // this as a single fresh key press.
                    long eventTime = SystemClock.CurrentThreadTimeMillis();
                    Android.Views.KeyEvent ev = new Android.Views.KeyEvent(
                        eventTime, eventTime, KeyEventActions.Down, e.PrimaryCode, 0, 0, 0, 0, Android.Views.KeyEventFlags.SoftKeyboard | Android.Views.KeyEventFlags.KeepTouchMode);
                    if (e.PrimaryCode == Keycode.Minus)
                    {
                        HideCustomKeyBoard();
                    }
                    DispatchKeyEvent(ev);
                };

                View headerView = navigationView.GetHeaderView(0);
                navigationView.SetNavigationItemSelectedListener(this);

                iv_toggleIcon.Click += Iv_toggleIcon_Click;
                try
                {
                    // Read once here into the static field. Every later dealer check in this class
                    // compares this value against the DealerAccessLevelID resource.
                    UserContactAccessLevelCd = UtilMethods.GetUserAccessLevelId_fromConfig();
                    if (!string.IsNullOrEmpty(UserContactAccessLevelCd) && GetString(FastPass.Resource.String.DealerAccessLevelID)
                    .CaseInsensitiveContains(UserContactAccessLevelCd, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Dealer users lose the dashboard and credit-app tabs. After this, quick
                        // quotes is the first tab, which is why later code checks tab index 0 for
                        // dealers.
                        bottom_navigation.Menu.RemoveItem(FastPass.Resource.Id.Nav_Dashboard);
                        bottom_navigation.Menu.RemoveItem(FastPass.Resource.Id.bottom_creditApps);
                    }
                }
                catch (System.Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(this, ex);
                }
                try
                {
                    // The extra decides the first screen. When "from" is absent, GetStringExtra
                    // returns null, the Equals call throws, and the catch below logs it without
                    // loading a fragment.
                    if (this.Intent.GetStringExtra("from").Equals("login"))
                    {
                        if (!string.IsNullOrEmpty(UserContactAccessLevelCd) && GetString(FastPass.Resource.String.DealerAccessLevelID)
                            .CaseInsensitiveContains(UserContactAccessLevelCd, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Dealers start on quick quotes because their dashboard tab was
                            // removed above. Everyone else coming from login starts on the
                            // dashboard, and any other "from" value opens the account settings.
                            LoadFragment(FastPass.Resource.Id.Nav_slideshow);
                        }
                        else
                        {
                            LoadFragment(FastPass.Resource.Id.Nav_Dashboard);
                        }
                    }
                    else
                    {
                        LoadFragment(FastPass.Resource.Id.nav_setting);
                    }
                }
                catch (System.Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(this, ex);
                }
                // Shared error-dialog helper, used later by ClearSharedPreferences and
                // Returnresponse. It is assigned only after the first fragment load has started.
                commonErrorMessages = CommonErrorMessages.Instance;
                // Runs before the menu titles are set so that LocalizationData is already filled
                // from the stored config when the titles are looked up.
                setLocalization();
                try
                {
                    IMenuItem Dashboards = navigationView.Menu.FindItem(FastPass.Resource.Id.Nav_Dashboard);
                    Dashboards.SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.dashboard), Resources.GetString(FastPass.Resource.String.Key_dashboard)));
                    IMenuItem QuickQuotes = navigationView.Menu.FindItem(FastPass.Resource.Id.Nav_slideshow);
                    QuickQuotes.SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.quickQuotes), Resources.GetString(FastPass.Resource.String.Key_quickQuotes)));
                    IMenuItem CreditApps = navigationView.Menu.FindItem(FastPass.Resource.Id.nav_share);
                    CreditApps.SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.creditApps), Resources.GetString(FastPass.Resource.String.Key_creditApps)));
                    IMenuItem Account = navigationView.Menu.FindItem(FastPass.Resource.Id.nav_setting);
                    Account.SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.account), Resources.GetString(FastPass.Resource.String.Key_account)));
                    // The bottom quick-quote tab exists for every user, so its title is set here.
                    // The dashboard and credit-app tab titles are set in the next block, only for
                    // non-dealers, because FindItem would return null for tabs removed above.
                    IMenuItem DashboardsMobile = bottom_navigation.Menu.FindItem(FastPass.Resource.Id.Nav_slideshow);
                    DashboardsMobile.SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.quickQuotes), Resources.GetString(FastPass.Resource.String.Key_quickQuotes)));
                    IMenuItem Help = navigationView.Menu.FindItem(FastPass.Resource.Id.nav_help);
                    Help.SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.nav_help), Resources.GetString(FastPass.Resource.String.Key_help)));
                    IMenuItem MyInventory = navigationView.Menu.FindItem(FastPass.Resource.Id.Nav_firmqoute);
                    MyInventory.SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.Nav_firmqoute), Resources.GetString(FastPass.Resource.String.Key_myinventory)));
                    IMenuItem QuickDetailQuote = navigationView.Menu.FindItem(FastPass.Resource.Id.nav_detailquote);
                    QuickDetailQuote.SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.nav_detailquote), Resources.GetString(FastPass.Resource.String.Key_DetailQuote)));
                    IMenuItem Favourites = navigationView.Menu.FindItem(FastPass.Resource.Id.nav_notifications);
                    Favourites.SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.nav_notifications), Resources.GetString(FastPass.Resource.String.Key_notifications)));
                    // This call decides CommonClass_DetailQuote.IsDetailQuoteVisibile, which is
                    // read right after it.
                    UtilMethods.DetailQuoteVisibility(UserContactAccessLevelCd, this);
                    if (CommonClass_DetailQuote.IsDetailQuoteVisibile == true)
                    {
                        // When detail quote is available, both the detail-quote and my-inventory
                        // drawer items get fonts. Otherwise both are hidden and left out of the
                        // font array.
                        MenuItems = new IMenuItem[] { Dashboards, QuickQuotes, QuickDetailQuote, MyInventory, CreditApps, Account, DashboardsMobile, Help, Favourites };
                    }
                    else
                    {
                        navigationView.Menu.FindItem(FastPass.Resource.Id.nav_detailquote).SetVisible(false);
                        navigationView.Menu.FindItem(FastPass.Resource.Id.Nav_firmqoute).SetVisible(false);
                        MenuItems = new IMenuItem[] { Dashboards, QuickQuotes, CreditApps, Account, DashboardsMobile, Help, Favourites };
                    }
                    SetFonts_MenuItems(MenuItems);
                }
                catch (System.Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(this, ex);
                }
                try
                {
                    // Runs only for a non-empty, non-dealer access level. With an empty level
                    // neither this block nor the tab removal runs, so the dashboard and credit
                    // tabs stay with their layout titles.
                    if (!string.IsNullOrEmpty(UserContactAccessLevelCd) && !GetString(FastPass.Resource.String.DealerAccessLevelID)
                        .CaseInsensitiveContains(UserContactAccessLevelCd, StringComparison.InvariantCultureIgnoreCase))
                    {
                        IMenuItem dashboards = bottom_navigation.Menu.FindItem(FastPass.Resource.Id.Nav_Dashboard);
                        dashboards.SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.dashboard), Resources.GetString(FastPass.Resource.String.Key_dashboard)));

                        IMenuItem creditApps = bottom_navigation.Menu.FindItem(FastPass.Resource.Id.bottom_creditApps);
                        creditApps.SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.creditApps), Resources.GetString(FastPass.Resource.String.Key_creditApps)));


                        // Replaces the drawer array, so from here on MenuItems holds only these
                        // two tab items.
                        MenuItems = new IMenuItem[] { dashboards, creditApps };
                        SetFonts_MenuItems(MenuItems);
                    }
                }
                catch (System.Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(this, ex);
                }

                try
                {
                    // Keeps the drawer in step with the tab bar: dealers lose the dashboard and
                    // credit-app drawer items, and everyone else has them made visible.
                    if (!string.IsNullOrEmpty(UserContactAccessLevelCd) && GetString(FastPass.Resource.String.DealerAccessLevelID)
                        .CaseInsensitiveContains(UserContactAccessLevelCd, StringComparison.InvariantCultureIgnoreCase))
                    {
                        navigationView.Menu.FindItem(FastPass.Resource.Id.Nav_Dashboard).SetVisible(false);
                        navigationView.Menu.FindItem(FastPass.Resource.Id.nav_share).SetVisible(false);
                    }
                    else
                    {
                        navigationView.Menu.FindItem(FastPass.Resource.Id.Nav_Dashboard).SetVisible(true);
                        navigationView.Menu.FindItem(FastPass.Resource.Id.nav_share).SetVisible(true);
                    }
                }
                catch (System.Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(this, ex);
                }
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        void Privacy_Click(object sender, EventArgs e)
        {
            // Acts only while the end drawer is open, closing it before the browser intent starts.
            // A tap at any other time does nothing.
            if (drawer.IsDrawerOpen((int)GravityFlags.End))
            {
                drawer.CloseDrawer((int)GravityFlags.End);
                try
                {
                    //URL for privacy policy
                    Android.Net.Uri uri = Android.Net.Uri.Parse(Droid.androidutils.CommonClass.PrivacyURL);
                    // ACTION_VIEW with the PrivacyURL lets the system pick an app to show the
                    // page. A parse or start failure is logged.
                    Intent intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                }
                catch (System.Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(this, ex);
                }
            }
        }

        /*SHOW KEYPAD WITH ANIMATION */
        public void ShowKeyboardWithAnimation()
        {
            // Runs only when the keyboard is Gone, so a second call while it is shown does not
            // replay the animation. The bottom bar is hidden so the keyboard takes its place at
            // the bottom.
            if (mKeyboardView.Visibility == ViewStates.Gone)
            {
                Android.Views.Animations.Animation animation = Android.Views.Animations.AnimationUtils.LoadAnimation(this, FastPass.Resource.Animation.keyborad_show);
                mKeyboardView.ShowWithAnimation(animation);
                mKeyboardView.Visibility = ViewStates.Visible;
                //hide bottom navigation
                if (bottom_navigation.Visibility == ViewStates.Visible)
                {
                    bottom_navigation.Visibility = ViewStates.Gone;
                }
            }
        }
        //HideCustomKeyBoard
        public void HideCustomKeyBoard()
        {
            // Hiding always makes the bottom bar visible again. It is also called on back presses
            // and on every drawer selection, so the keyboard never stays over a new screen.
            if (mKeyboardView.Visibility == ViewStates.Visible)
            {
                mKeyboardView.Visibility = ViewStates.Gone;
                bottom_navigation.Visibility = ViewStates.Visible;
            }
        }


        //SetFonts_MenuItems
        public void SetFonts_MenuItems(IMenuItem[] MenuItems)
        {
            try
            {
                // The font names are refreshed on every call and kept in fields for
                // redirectToLogin. The privacy view is restyled each time along with the given
                // menu items.
                strRegular = Resources.GetString(FastPass.Resource.String.Font_Regular);
                strSemibold = Resources.GetString(FastPass.Resource.String.Font_Semibold);
                CustomFontMethods.ApplyFonts_IMenuItems(strRegular, MenuItems);
                TextView[] txt = new TextView[] { privacy };
                CustomFontMethods.ApplyFonts_TextView(strRegular, txt);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        private void setLocalization()
        {
            try
            {
                // If the stored config or any part of this chain is missing, the exception is
                // logged and currentLanguage keeps its previous value.
                ConfigSettingsResponse config = UtilMethods.GetConfigSettingsFromDevice();
                LocalizationData.SetLocalizationFromConfig(config.ConfigurationDataset.LocalizationConfiglist);
                currentLanguage = config.ConfigurationDataset.UserProfile.UserCntctPrfrdLangCd;
                // The privacy label is re-localized every time localization is reapplied, for
                // example when the user changes screens from the drawer.
                privacy.Text = UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.Key_Privacy), GetString(FastPass.Resource.String.Key_About_FastPassPrivacy));
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        #region Shedule Job Service
        private void SheduleJob()
        {
            try
            {
                // Called from the static timer on a thread-pool thread. Scheduling job id 1 again
                // replaces any pending job with the same id, so ticks do not pile up jobs.
                var js = (JobScheduler)GetSystemService(Android.Content.Context.JobSchedulerService);
                int resultCode = js.Schedule(jobInfo);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        #endregion

        /*On Dashboard Toggle Menu Item click */
        private void Iv_toggleIcon_Click(object sender, EventArgs e)
        {

            // Opens or closes the drawer on the end side. The toggle icon is the only drawer
            // control, since OnCreate removed the toolbar's navigation icon.
            if (drawer.IsDrawerOpen((int)GravityFlags.End))
            {

                drawer.CloseDrawer((int)GravityFlags.End);
            }
            else
            {

                drawer.OpenDrawer((int)GravityFlags.End);
            }

        }

        /* Bottom NavigationView Click */
        private void BottomNavigation_NavigationItemSelected(object sender, BottomNavigationView.NavigationItemSelectedEventArgs e)
        {
            try
            {
                // Tab taps and the initial screen share LoadFragment, which also checks the
                // matching drawer item.
                LoadFragment(e.Item.ItemId);
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        // to handle back buton click in mobile devices
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            try
            {
                // Back hides the custom keyboard first, then either closes the open drawer or,
                // when at most one fragment is on the back stack, closes this task's activities
                // with FinishAffinity.
                if (e.KeyCode == Keycode.Back)
                {
                    HideCustomKeyBoard();
                    if (drawer.IsDrawerOpen((int)GravityFlags.End))
                    {
                        drawer.CloseDrawer((int)GravityFlags.End);
                    }
                    else if (SupportFragmentManager.BackStackEntryCount <= 1)
                    {
                        this.FinishAffinity();
                    }
                    // The title and tab state are fixed up for the fragment currently in
                    // main_content, before base.OnKeyDown handles the back press.
                    var fragment = SupportFragmentManager.FindFragmentById(FastPass.Resource.Id.main_content);
                    if (fragment is DashboardFragment)
                    {
                        // The localized dashboard title for currentLanguage is used when the
                        // lookup returns a value. When it returns null, the Key_dashboard resource
                        // is shown instead.
                        tv_label.Text = LocalizationData.GetLocalizedValues(currentLanguage, Resources.GetString(FastPass.Resource.String.dashboard)) != null ? LocalizationData.GetLocalizedValues(currentLanguage, Resources.GetString(FastPass.Resource.String.dashboard)) : Resources.GetString(Resource.String.Key_dashboard);
                        // Drawer-only screens make the tab group non-checkable, so it is made
                        // checkable again before the first tab is checked.
                        bottom_navigation.Menu.SetGroupCheckable(0, true, true);
                        bottom_navigation.Menu.GetItem(0).SetChecked(true);
                    }
                    else if (fragment is FirmquotepagerFragment)
                    {
                        tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.Key_FastPass), GetString(FastPass.Resource.String.Key_Pending));
                        // The inner fragment in marker_progress is found through the pager
                        // fragment's own manager. Leaving the customer-info step clears the
                        // adapter's static accepted flag.
                        var FirmQuoteFragStack = fragment.FragmentManager.FindFragmentById(Resource.Id.marker_progress);
                        if (FirmQuoteFragStack is FirmQuoteCustomerInfoFragement)
                        {
                            FirmQuoteItemAdapter.IsAccepted = false;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// Each branch may create a fragment. A null fragment means the requested screen is already
        /// showing, or, for detail quote, that Returnresponse will swap the fragment itself. It
        /// always returns true so the drawer marks the item as selected.
        /// </summary>
        public bool OnNavigationItemSelected(IMenuItem item)
        {
            try
            {
                HideCustomKeyBoard();
                int id = item.ItemId;
                Android.Support.V4.App.Fragment fragment = null;
                var fragments = SupportFragmentManager.FindFragmentById(FastPass.Resource.Id.main_content);
                // The title is set even when the dashboard is already showing, but a new fragment
                // is made only when it is not.
                if (id == FastPass.Resource.Id.Nav_Dashboard)
                {
                    tv_label.SetText(FastPass.Resource.String.Key_dashboard);
                    if (!(fragments is DashboardFragment))
                    {
                        CreditAppCommon.SetQQApplyCredit = false;
                        setLocalization();
                        bottom_navigation.Menu.GetItem(0).SetChecked(true);
                        fragment = DashboardFragment.NewInstance(this);
                    }
                }
                else if (id == FastPass.Resource.Id.Nav_slideshow)
                {
                    // Dealers always get a fresh quick-quote fragment, even when one is showing.
                    // Others get one only when a different screen is in main_content.
                    if (!(fragments is QuickQuotePagerFragment) ||
                        (!string.IsNullOrEmpty(UserContactAccessLevelCd) && GetString(FastPass.Resource.String.DealerAccessLevelID)
                        .CaseInsensitiveContains(UserContactAccessLevelCd, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        CreditAppCommon.SetQQApplyCredit = false;
                        setLocalization();
                        // Tab positions differ by role. For a dealer, quick quotes is tab 0
                        // because the dashboard tab was removed; for others it is tab 1 after the
                        // dashboard.
                        if (!string.IsNullOrEmpty(UserContactAccessLevelCd) && GetString(FastPass.Resource.String.DealerAccessLevelID)
                        .CaseInsensitiveContains(UserContactAccessLevelCd, StringComparison.InvariantCultureIgnoreCase))
                        {
                            bottom_navigation.Menu.GetItem(0).SetChecked(true);
                        }
                        else
                        {
                            bottom_navigation.Menu.GetItem(1).SetChecked(true);

                        }
                        fragment = QuickQuotePagerFragment.NewInstance();
                    }
                }
                else if (id == FastPass.Resource.Id.nav_share)
                {
                    if (!(fragments is CreditAppPagerFragment))
                    {
                        CreditAppCommon.SetQQApplyCredit = false;
                        setLocalization();
                        // Index 2 is the credit-app tab for non-dealers. Dealers have no
                        // credit-app drawer item, because OnCreate hides it.
                        bottom_navigation.Menu.GetItem(2).SetChecked(true);
                        fragment = CreditAppPagerFragment.NewInstance();
                    }

                }
                else if (id == FastPass.Resource.Id.nav_setting)
                {
                    CreditAppCommon.SetQQApplyCredit = false;
                    setLocalization();
                    tv_label.Text = LocalizationData.GetLocalizedValues(currentLanguage, Resources.GetString(FastPass.Resource.String.account)) != null ? LocalizationData.GetLocalizedValues(currentLanguage, Resources.GetString(FastPass.Resource.String.account)) : Resources.GetString(Resource.String.Key_account);
                    // Making the tab group non-checkable with exclusive checking left on clears
                    // any checked tab, so no tab looks selected on a drawer-only screen.
                    bottom_navigation.Menu.SetGroupCheckable(0, false, true);
                    fragment = SettingFragments.NewInstance();
                }
                else if (id == FastPass.Resource.Id.nav_notifications)
                {
                    CreditAppCommon.SetQQApplyCredit = false;
                    setLocalization();
                    tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.nav_notifications), GetString(FastPass.Resource.String.Key_notifications));
                    bottom_navigation.Menu.SetGroupCheckable(0, false, true);
                    fragment = NotificationsFragment.NewInstance();
                }
                else if (id == FastPass.Resource.Id.nav_help)
                {
                    // Help changes neither the title, localization nor tab state. It only replaces
                    // the content.
                    fragment = ContactUsFragment.NewInstance();
                }
                else if (id == FastPass.Resource.Id.nav_detailquote)
                {
                    CreditAppCommon.SetQQApplyCredit = false;
                    setLocalization();
                    bottom_navigation.Menu.SetGroupCheckable(0, false, true);
                    // The detail-quote product list is cleared before the fetch. Returnresponse is
                    // started without await, so the drawer closes and this method returns before
                    // the product list arrives.
                    DetailQuoteAddproductFragment.addproductarraylist = new List<AddProductDetails>();
                    Returnresponse(this);

                }
                else if (id == FastPass.Resource.Id.Nav_firmqoute)
                {
                    CreditAppCommon.SetQQApplyCredit = false;
                    // Opening saved quotes marks the current detail quote as not saved before the
                    // list fragment appears.
                    CommonClass_DetailQuote.IsQuoteSaved = false;
                    setLocalization();
                    bottom_navigation.Menu.SetGroupCheckable(0, false, true);
                    fragment = SaveQuoteFragment.NewInstance();
                }
                if (drawer.IsDrawerOpen((int)GravityFlags.End))
                {
                    drawer.CloseDrawer((int)GravityFlags.End);
                }
                if (fragment != null)
                {
                    // Drawer screens go on the back stack under the name "main". Tab screens from
                    // LoadFragment use an unnamed entry, and the back stack count in OnKeyDown
                    // covers both.
                    SupportFragmentManager.BeginTransaction().Replace(FastPass.Resource.Id.main_content, fragment).AddToBackStack("main").Commit();
                }
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
            return true;
        }

        #region HIDE KEYBOARD
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            // Any touch anywhere hides the system soft keyboard while some view has focus, before
            // the touch is passed on. The custom numeric keyboard is not affected by this.
            if (CurrentFocus != null)
            {
                InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
            }
            return base.DispatchTouchEvent(ev);
        }
        #endregion

        public void redirectToLogin()
        {
            try
            {
                // The dialog is built from an AlertDialog.Builder and then titled twice. The
                // second SetTitle replaces the plain title with the font-styled one built from the
                // localized session message.
                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
                Android.App.AlertDialog alert = builder.Create();
                alert.SetTitle(GetString(FastPass.Resource.String.alert_title));
                string message = UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.Session_Alert), GetString(FastPass.Resource.String.alert_title)) + " !";
                string message1 = UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.Key_logout_desc), GetString(FastPass.Resource.String.alert_message));
                SpannableStringBuilder title = CustomFontMethods.GetCustomFontText(strRegular, message);
                alert.SetTitle(title);
                title = CustomFontMethods.GetCustomFontText(strRegular, message1);
                alert.SetMessage(title);
                title = CustomFontMethods.GetCustomFontText(strSemibold, GetString(FastPass.Resource.String.alert_OK));
                alert.SetButton(title, (c, ev) =>
                {
                    // Logout continues only if every preference store was cleared. On failure
                    // ClearSharedPreferences has already shown an error and the dialog stays open.
                    if (ClearSharedPreferences())
                    {
                        alert.Dismiss();
                        JobScheduler sched = (JobScheduler)GetSystemService(Android.Content.Context.JobSchedulerService);
                        // Cancelling all jobs stops the dashboard badge job for the logged-out
                        // user. The static timer's ticks schedule nothing once this activity is
                        // destroyed.
                        sched.CancelAll();
                        Intent i = new Intent(this, typeof(LoginActivity));
                        // ClearTop removes any activities above an existing LoginActivity in the
                        // task, so back from the login screen does not return to this session.
                        i.SetFlags(ActivityFlags.ClearTop);
                        UtilMethods.trimCache(this);
                        StartActivity(i);
                        Finish();
                    }

                });
                title = CustomFontMethods.GetCustomFontText(strSemibold, GetString(FastPass.Resource.String.cancel));
                alert.SetButton2(title, (c, ev) =>
                 {
                     alert.Dismiss();
                 });
                alert.Show();
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        /// <summary>
        /// Clears the user, cookie, config, program and quick-quote preference stores in that
        /// order, with synchronous Commit calls. If one throws, the stores after it are left as
        /// they are, an error dialog is shown and false is returned.
        /// </summary>
        public bool ClearSharedPreferences()
        {
            var success = true;
            try
            {
                var userPreference = Android.App.Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private);
                var preferenceEditor = userPreference.Edit();
                preferenceEditor.Clear();
                preferenceEditor.Commit();

                var cookiePreferences = Android.App.Application.Context.GetSharedPreferences(SellaRen.CookieData, FileCreationMode.Private);
                var cookieDelete = cookiePreferences.Edit();
                cookieDelete.Clear();
                cookieDelete.Commit();

                var configPreferences = Android.App.Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
                var configDelete = configPreferences.Edit();
                configDelete.Clear();
                configDelete.Commit();

                var programPreferences = Android.App.Application.Context.GetSharedPreferences(SellaRen.FQProgram, FileCreationMode.Private);
                var programDelete = programPreferences.Edit();
                programDelete.Clear();
                programDelete.Commit();

                var quickquote = Android.App.Application.Context.GetSharedPreferences(SellaRen.QQDataPref, FileCreationMode.Private);
                var quotesDelete = quickquote.Edit();
                quotesDelete.Clear();
                quotesDelete.Commit();

                // The activity is finished as part of a successful clear, before the caller starts
                // LoginActivity.
                Finish();
            }
            catch (System.Exception ex)
            {
                success = false;
                commonErrorMessages.ShowErrorAlertDialog(this, ex.Message, false);
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
            return success;
        }


        #region (LOAD AND REPLACE FRAGMENT)

        /// <summary>
        /// Replaces the fragment in MainActivity based on the selected item id in the bottom tab bar.
        /// </summary>
        /// <param name="id">Id of the selected menu item.</param>
        public void LoadFragment(int id)
        {
            try
            {
                // Every tab switch resets the application timeout timer.
                UtilMethods.ResetTimer(this);
                // Drawer-only screens and nav_setting turn tab checking off, so each call starts
                // by turning it back on. The nav_setting case then turns it off again.
                bottom_navigation.Menu.SetGroupCheckable(0, true, true);
                Android.Support.V4.App.Fragment fragment = null;
                switch (id)
                {
                    case FastPass.Resource.Id.Nav_Dashboard:
                        if (!(SupportFragmentManager.FindFragmentById(FastPass.Resource.Id.main_content) is DashboardFragment))
                        {
                            Droid.androidutils.CreditAppCommon.SetQQApplyCredit = false;
                            fragment = DashboardFragment.NewInstance(this);
                            // Drawer items are checked by position (0 dashboard, 1 quick quotes, 2
                            // credit apps), so the drawer menu order must match these cases.
                            navigationView.Menu.GetItem(0).SetChecked(true);
                        }
                        break;
                    case FastPass.Resource.Id.Nav_slideshow:
                        // As in the drawer handler, dealers always get a new quick-quote fragment,
                        // while others keep the one already showing.
                        if (!(SupportFragmentManager.FindFragmentById(FastPass.Resource.Id.main_content) is QuickQuotePagerFragment) ||
                        (!string.IsNullOrEmpty(UserContactAccessLevelCd) && GetString(FastPass.Resource.String.DealerAccessLevelID)
                        .CaseInsensitiveContains(UserContactAccessLevelCd, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            Droid.androidutils.CreditAppCommon.SetQQApplyCredit = false;
                            fragment = QuickQuotePagerFragment.NewInstance();
                            navigationView.Menu.GetItem(1).SetChecked(true);
                        }
                        break;
                    case FastPass.Resource.Id.bottom_creditApps:
                        if (!(SupportFragmentManager.FindFragmentById(FastPass.Resource.Id.main_content) is CreditAppPagerFragment))
                        {
                            if (Droid.androidutils.CreditAppCommon.SetQQApplyCredit == true)
                                Droid.androidutils.CreditAppCommon.SetQQApplyCredit = true;
                            else
                                Droid.androidutils.CreditAppCommon.SetQQApplyCredit = false;
                            fragment = CreditAppPagerFragment.NewInstance();
                            navigationView.Menu.GetItem(2).SetChecked(true);
                        }
                        break;
                    // Account settings has no tab. It is reached from OnCreate, sets its own title
                    // and leaves no tab checked.
                    case FastPass.Resource.Id.nav_setting:
                        tv_label.SetText(FastPass.Resource.String.Key_account);
                        bottom_navigation.Menu.SetGroupCheckable(0, false, true);
                        fragment = SettingFragments.NewInstance();
                        break;
                }
                // Nothing is committed when no case created a fragment, for example when the
                // requested tab is already showing or the id matches no case.
                if (fragment != null)
                    this.SupportFragmentManager.BeginTransaction()
                        .Replace(FastPass.Resource.Id.main_content, fragment)
                        .AddToBackStack(null)
                        .Commit();

            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        #endregion

        protected override void OnStart()
        {
            base.OnStart();
            // Registered on every start, before the job first fires, because the badge broadcast
            // from DashBoardJobService arrives through CommonClass.BroadCastID.
            RegisterReceiver(dashBoardBroadcast, new IntentFilter(CommonClass.BroadCastID));
        }

        protected override void OnStop()
        {
            // The receiver is registered in OnStart. The IllegalArgumentException catch
            // covers the case where it was never registered or is already unregistered.
            if (dashBoardBroadcast != null)
            {
                try
                {
                    UnregisterReceiver(dashBoardBroadcast);
                }
                catch (Java.Lang.IllegalArgumentException ex)
                {
                    AppLoggerDroid.TrackErrorWithException(this, ex);
                }
            }
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            // The job timer lets go of this activity, unless a newer MainActivity has taken it over.
            if (jobTimerActivity == this)
            {
                jobTimerActivity = null;
            }
            base.OnDestroy();
        }
        /*This is used to add a notification badge on the dashboard tab */
        #region driver class to have the notification badge on the dashboard tab
        public class DashBoardBroadcastReceiver : BroadcastReceiver
        {
            /// <summary>
            /// The activity passed in at construction. OnReceive uses its bottom bar and inflater
            /// for as long as the receiver lives.
            /// </summary>
            MainActivity activity;
            public DashBoardBroadcastReceiver(MainActivity activitymain)
            {
                activity = activitymain;
            }
            /// <summary>
            /// Only a "notify" extra equal to "1" adds a badge. A missing extra or any other value
            /// leaves the tab unchanged.
            /// </summary>
            public override void OnReceive(Context context, Intent intent)
            {
                try
                {
                    string notify = "0";
                    notify = intent.GetStringExtra("notify");
                    if (notify != null && notify.Equals("1"))
                    {
                        // For dealer users the dashboard tab was removed in OnCreate, so this
                        // lookup finds no view and the exception that follows is logged.
                        View target = ((BottomNavigationItemView)activity.bottom_navigation.FindViewById(FastPass.Resource.Id.Nav_Dashboard));
                        // The badge is inflated with the bottom bar as parent so it gets layout
                        // parameters, but it is not attached there. It is added to the dashboard
                        // tab's own view instead.
                        View badge = LayoutInflater.From(activity).Inflate(FastPass.Resource.Layout.notification_badge, activity.bottom_navigation, false);
                        TextView home_notification_badge = (TextView)badge.FindViewById(FastPass.Resource.Id.home_notification_badge);
                        home_notification_badge.Text = "";
                        ((ViewGroup)target).AddView(badge);
                    }
                }
                catch (System.Exception ex)
                {
                    // The application context is used for logging so that this does not depend on
                    // the activity reference.
                    AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
                }
            }
        }

        /// <summary>
        /// Keeps the progress bar on screen for about one more second after a product fetch. The
        /// Elapsed handler runs on a thread-pool thread, dismisses the bar and stops the timer.
        /// </summary>
        public void SetTimer_StopProgressbar()
        {
            try
            {
                TimeoutTimer.Enabled = true;
                TimeoutTimer.Start();
                TimeoutTimer.Interval = 1000;
                TimeoutTimer.Elapsed += delegate { hpProgressBar.DismissProgres(); TimeoutTimer.Stop(); };
            }
            catch (System.Exception ex)
            {
                hpProgressBar.DismissProgres();
                TimeoutTimer?.Stop();
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }
        #endregion

        #region Check write permissions to download FMV pdf
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Storage results come in request order, with index 0 for write and index 1 for read.
            // If either is denied, a dialog offers the app settings screen.
            if (requestCode == DashboardRecyclerViewAdapter.WriteExternalStorage)
            {
                try
                {
                    // An empty result array, as on a cancelled request, shows no dialog.
                    if (grantResults.Length > 0)
                    {
                        bool permissionWrite = grantResults[0] == Android.Content.PM.Permission.Granted;
                        bool permissionRead = grantResults[1] == Android.Content.PM.Permission.Granted;

                        if (!(permissionWrite && permissionRead))
                        {
                            ShowErrorAlertDialogRed(this, Resources.GetString(FastPass.Resource.String.Permission_Write_Storage));
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(this, ex);
                }
            }
            else if (requestCode == DashboardRecyclerViewAdapter.CameraPermission)
            {
                try
                {
                    if (grantResults.Length > 0)
                    {
                        bool permissionCamera = grantResults[0] == Android.Content.PM.Permission.Granted;

                        if (!(permissionCamera))
                        {
                            ShowErrorAlertDialogRed(this, Resources.GetString(FastPass.Resource.String.Camera_Permission_Denied));
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(this, ex);
                }
            }
            // The base call still runs for every request code, including codes this method does
            // not handle.
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /*show settings if user reject permisions for write and read files*/
        public void ShowErrorAlertDialogRed(Android.Content.Context context, string message)
        {
            try
            {
                LayoutInflater layoutInflater = LayoutInflater.From(context);
                View view = layoutInflater.Inflate(FastPass.Resource.Layout.alert_dialog_password_new, null);
                // The dialog uses a custom layout and cannot be closed by touching outside it, so
                // the user must press the button. That button is the only way out.
                Android.Support.V7.App.AlertDialog builder = new Android.Support.V7.App.AlertDialog.Builder(context).Create();
                builder.SetView(view);
                builder.SetCanceledOnTouchOutside(false);
                TextView tv_message = view.FindViewById<TextView>(FastPass.Resource.Id.tv_message);
                tv_message.Text = message;
                TextView okbutton = view.FindViewById<TextView>(FastPass.Resource.Id.tv_ok);
                okbutton.Text = "Go to settings";
                // The button closes the dialog and opens this package's application details screen
                // in the system settings, where the user can grant the denied permission.
                okbutton.Click += (e, g) =>
                {
                    builder.Dismiss();
                    builder.Dispose();
                    //Open Phone settings to allow permissions to storage and device
                    Intent appSettingsIntent = new Intent();
                    appSettingsIntent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                    appSettingsIntent.SetFlags(ActivityFlags.NewTask);
                    appSettingsIntent.SetFlags(ActivityFlags.NoHistory);
                    appSettingsIntent.SetFlags(ActivityFlags.ExcludeFromRecents);
                    appSettingsIntent.AddCategory(Intent.CategoryDefault);
                    Android.Net.Uri uri = Android.Net.Uri.FromParts("package", this.PackageName, null);
                    appSettingsIntent.SetData(uri);
                    StartActivity(appSettingsIntent);
                };
                builder.Show();
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }
        #endregion


        protected override void OnResume()
        {
            base.OnResume();
            // If the content frame is missing, the activity finishes and starts a fresh
            // MainActivity as if coming from login, with the three-month data load flag set.
            var frag = FindViewById<Android.Widget.FrameLayout>(FastPass.Resource.Id.main_content);
            if (frag == null)
            {
                Finish();

                var intent = new Intent(this, typeof(MainActivity));
                CommonClass.load3MonthsData = true;
                intent.PutExtra("from", "login");
                StartActivity(intent);
            }
        }

        #region To get Available Products
        /// <summary>
        ///To get Product List Details.
        /// </summary>
        /// <returns>The data response.</returns>
        public async Task<string> Returnresponse(Context ctx)
        {
            string ErrorMessage = string.Empty;
            try
            {
                // Detail-quote state is cleared before the fetch, so a failed fetch leaves no
                // earlier products, totals or saved details behind.
                CommonClass_DetailQuote.SavedQuoteTotalAmout = default(decimal);
                DetailQuoteAddproductFragment.addproductarraylist = new List<AddProductDetails>();
                CommonClass_DetailQuote.SavedProductDetails = null;
                UtilMethods.ResetTimer(this);
                var fragments = SupportFragmentManager.FindFragmentById(FastPass.Resource.Id.main_content);
                Android.Support.V4.App.Fragment fragment1 = null;
                CommonClass.Addproducts_response = null;
                // The loading indicator cannot be cancelled by the user. It is dismissed on error
                // in the finally block, or after one second through SetTimer_StopProgressbar.
                this.hpProgressBar.ShowProgress(this, UtilMethods.GetLocalizationString(Resources.GetString(FastPass.Resource.String.Key_Fastpass_Loading), Resources.GetString(FastPass.Resource.String.Key_Loading)), false);
                if (UtilMethods.IsNetworkAvailable(ctx))
                {
                    FirmQuoteService firmQuoteServices = new FirmQuoteService();
                    List<ProductListDetail> addproductbjects = new List<ProductListDetail>();
                    // The config is read again so that the request carries the current transaction
                    // detail, country code and source person.
                    getConfigResponse();
                    var request = new FirmQuoteProductRequest
                    {
                        TransactionDetail = transactionDetail,
                        UserName = "FASTPASSWITHWEB",
                        CountryCodeIso2 = countrycode,
                        SourceEntryPerson = sourceEntryPerson
                    };
                    Uri productListUri = new Uri(SellaRen.firmquoteProductListUri);
                    // Stored cookies for the product-list URI are sent with the request.
                    CookieContainer productListCookies = UtilMethods.GetCookiesFromDevice(productListUri);
                    FirmQuoteProductResponse response = new FirmQuoteProductResponse();
                    AppLoggerDroid.ServicePayload(ctx.Resources.GetString(FastPass.Resource.String.LOG_FirmQ_ProductList), request, ctx);
                    response = await firmQuoteServices.GetProducts(request, productListCookies);
                    if (response != null)
                    {
                        // The pager opens only when the call succeeds and returns at least one
                        // product. A successful call with an empty list shows the nothing-found
                        // message.
                        if (response.TransactionResult.ResultSuccess && response.ProductListDetails != null && response.ProductListDetails.Count > 0)
                        {
                            CommonClass_DetailQuote.ShowConfigDataOnDetailQuoteClick = true;
                            CommonClass_DetailQuote.IsQuoteSaved = false;
                            addproductbjects = response.ProductListDetails;
                            CommonClass.Addproducts_response = addproductbjects;
                            fragment1 = DetailQuotePagerFragment.NewInstance();
                            SupportFragmentManager.BeginTransaction().Replace(FastPass.Resource.Id.main_content, fragment1).AddToBackStack(null).Commit();
                        }
                        else
                        {
                            ErrorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(FastPass.Resource.String.Nothing_found), ctx.Resources.GetString(FastPass.Resource.String.Key_NothingFound));
                        }
                    }
                    else
                    {
                        // A null response is reported as no products found.
                        ErrorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(FastPass.Resource.String.No_Product_Found), ctx.Resources.GetString(FastPass.Resource.String.Key_NoProduct));
                    }
                }
                else
                {
                    ErrorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(FastPass.Resource.String.Internet), ctx.Resources.GetString(FastPass.Resource.String.Check_Internet));
                }
                // The string result is always null. Callers depend only on the fragment swap and
                // the shared state set above.
                return null;
            }
            catch (System.Exception ex)
            {
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
                return null;
            }
            finally
            {
                // Any collected message dismisses the progress bar and shows an error dialog.
                // Otherwise, including after a caught exception, the one-second timer closes the
                // progress bar.
                if (!string.IsNullOrEmpty(ErrorMessage))
                {
                    hpProgressBar.DismissProgres();
                    commonErrorMessages.ShowErrorAlertDialog(ctx, ErrorMessage, false);

                }
                else
                {
                    SetTimer_StopProgressbar();
                }
            }
        }
        #endregion

        public void getConfigResponse()
        {
            try
            {
                // Without a stored config nothing changes, and the fields keep their earlier
                // values.
                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponse != null)
                {
                    if (configSettingsResponse.TransactionDetail != null)
                    {
                        // The stored object itself replaces the field, so the PartnerSupplierId
                        // set below is written onto that config object.
                        transactionDetail = configSettingsResponse.TransactionDetail;
                    }
                    if (configSettingsResponse.ConfigurationDataset != null)
                    {
                        if (configSettingsResponse.ConfigurationDataset.UserProfile != null)
                        {
                            UserProfile userProfile = configSettingsResponse.ConfigurationDataset.UserProfile;
                            transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerId_forFAM(this, userProfile, "4767774861");
                            // A missing country code becomes an empty string rather than null, so
                            // the request always carries a string.
                            countrycode = string.IsNullOrEmpty(userProfile.UserCountryCode) ? "" : userProfile.UserCountryCode;
                        }
                        if (configSettingsResponse.ConfigurationDataset.Credit != null)
                        {
                            // The detail-quote allowance goes to the shared
                            // CommonClass_DetailQuote static, where other screens can read it.
                            CommonClass_DetailQuote.DETAIL_QUOTE_ALLOW_IND = configSettingsResponse.ConfigurationDataset.Credit.AllowDetailQuoteForSSandDisti;
                        }
                        // The source entry person is refreshed only when the configuration dataset
                        // exists.
                        sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this, ex);
            }
        }

        string Subscription;
        string SUB;
        string FMV;
        string FL;
        string MON;
        string QUA;
        string Finance;
        string Monthly;
        string Quarterly;
        /// <summary>
        /// Loads nine pricing and term labels from the given context's resources into the fields
        /// above. Anything reading those fields needs this call first, or it gets null.
        /// </summary>
        public void GetStrings(Context ctx)
        {
            FL = ctx.Resources.GetString(FastPass.Resource.String.FinalPrice);
            MON = ctx.Resources.GetString(FastPass.Resource.String.Key_MON);
            QUA = ctx.Resources.GetString(FastPass.Resource.String.Key_QUA);
            SUB = ctx.Resources.GetString(FastPass.Resource.String.Key_SUB);
            FMV = ctx.Resources.GetString(FastPass.Resource.String.FMV);
            Finance = ctx.Resources.GetString(FastPass.Resource.String.Finance);
            Monthly = ctx.Resources.GetString(FastPass.Resource.String.Monthly);
            Quarterly = ctx.Resources.GetString(FastPass.Resource.String.Quarterly);
            Subscription = ctx.Resources.GetString(FastPass.Resource.String.Subscription);
        }
    }
}
