/*
 * Hosts the credit-application steps in a pager that the user cannot swipe, so pages change only
 * when code sets the current item. The pager, the two buttons and the top title sit in static
 * fields, which lets child pages reach them; PartnerSearchFragment, for one, moves the pager
 * forward after a pick. While the view is built, the fragment wires the adapter and tab
 * indicators, sets the toolbar heading and menu selection in the hosting MainActivity, and keeps
 * the title in step with the selected page. Setup errors are logged and the inflated root is still
 * returned.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.dataadapters;
using FastPass.Models;
using ALRITRO.Droid.Utility;
using Android.Support.V4.App;
namespace FastPass.Droid.view.fragments
{
    public class CreditAppPagerFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Static and replaced on every OnCreateView, so it always refers to the most recently
        /// inflated pager.
        /// </summary>
        public static CreditAppCustomViewPager pager;
        /// <summary>
        /// Holds the user's preferred language code, read from the stored config settings during
        /// OnCreateView.
        /// </summary>
        string currentLanguage = "";
        public static Button button1;
        public static Button button2;
        public static TextView title;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Restarts the app timer kept by UtilMethods whenever this fragment is created.
            UtilMethods.ResetTimer(Activity);
        }

        //locked pager.

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.fragment_creditapppager, container, false);

            try
            {
               pager = root.FindViewById<CreditAppCustomViewPager>(Resource.Id.pager);
                TabLayout tabLayout = root.FindViewById<TabLayout>(Resource.Id.tab_layout);
                button1 = root.FindViewById<Button>(Resource.Id.btn_cancel);
                button2 = root.FindViewById<Button>(Resource.Id.btn_done);
                title = root.FindViewById<TextView>(Resource.Id.txt_toptitle);
                
                // The child fragment manager nests the page fragments inside this fragment rather
                // than the activity.
                pager.Adapter = new CreditAppViewPagerAdapter(ChildFragmentManager);

                // Keeps one page on each side of the current page alive.
                pager.OffscreenPageLimit = 1;

                // The second argument refreshes the tabs whenever the adapter's data changes.
                tabLayout.SetupWithViewPager(pager, true);           

                // With swiping off, only code such as PartnerSearchFragment's item click can
                // change the page.
                pager.setAllowedSwipeDirection(FastPass.Droid.view.customviews.SwipeDirection.none);

                SetHeading();
                ConfigSettingsResponse configSetting = UtilMethods.GetConfigSettingsFromDevice();
                // If the config or its dataset or profile is missing, this throws, and the rest of
                // the try block, including the PageSelected handler below, is skipped.
                currentLanguage = configSetting.ConfigurationDataset.UserProfile.UserCntctPrfrdLangCd;

                // PageSelected does not fire for the page shown first, so the starting title is
                // set here. ShowFrag_PartnerSearch decides whether page 0 is partner search or
                // customer search.
                if (pager.CurrentItem == 0)
                {
                    if (CreditAppCommon.ShowFrag_PartnerSearch)
                    {
                        title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ps_tv_PartnerSearch), Resources.GetString(Resource.String.component_ps_tv_PartnerSearch));
                    }
                    else
                    {
                        title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ds_tv_CustomerSearch), Resources.GetString(Resource.String.component_ds_tv_CustomerSearch));
                    }
                }

                // Maps page index to title. With partner search, pages 0, 1 and 2 are partner
                // search, customer search and order; without it, the same steps shift down by one
                // to 0 and 1. Any other index leaves the title unchanged.
                pager.PageSelected += delegate (object sender, Android.Support.V4.View.ViewPager.PageSelectedEventArgs e)
                {
                    if (CreditAppCommon.ShowFrag_PartnerSearch)
                    {
                        if (e.Position == 0)
                        {
                            title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ps_tv_PartnerSearch), Resources.GetString(Resource.String.component_ps_tv_PartnerSearch));
                        }
                        else if (e.Position == 1)
                        {
                            title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ds_tv_CustomerSearch), Resources.GetString(Resource.String.component_ds_tv_CustomerSearch));
                        }
                        else if (e.Position == 2)
                        {
                            title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.tv_order), Resources.GetString(Resource.String.component_label_order));
                        }
                    }
                    else
                    {
                        if (e.Position == 0)
                        {
                            title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ds_tv_CustomerSearch), Resources.GetString(Resource.String.component_ds_tv_CustomerSearch));
                        }
                        else if (e.Position == 1)
                        {
                            title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.tv_order), Resources.GetString(Resource.String.component_label_order));
                        }
                    }
                };
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            return root;
        }

        //Setting the headings
        void SetHeading()
        {
            //for mainactivity references
            MainActivity mainActivity = (MainActivity)Activity;
            //setting the heading on toolbar
            mainActivity.tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.tv_label_creditapplication), Resources.GetString(Resource.String.component_label_creditapplication));
            //unselect the mylist incase it is selected on bottom navigation
            mainActivity.bottom_navigation.Menu.SetGroupCheckable(0, true, true);
            mainActivity.bottom_navigation.Menu.GetItem(2).SetChecked(true);
            //select the creditapp item on the navigationview
            mainActivity.navigationView.Menu.GetItem(4).SetChecked(true);
        }

        public static CreditAppPagerFragment NewInstance()
        {
            // An empty arguments bundle is attached so the fragment can be recreated by the
            // framework.
            CreditAppPagerFragment creditAppPager = new CreditAppPagerFragment { Arguments = new Bundle() };
            return creditAppPager;
        }
    }
}
