/*
 * Builds the tutorial screen. OnCreateView sets the host activity's title, then creates
 * TutorialModel rows whose titles and descriptions come from pairs of resource strings passed to
 * UtilMethods.GetLocalizationString and whose paths point at raw video resources in the app
 * package. The rows are bound to a RecyclerView through TutorialAdapter. A delayed, posted scroll
 * then moves the list shortly after it appears. TutorialModel only carries the three strings for
 * each row.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.dataadapters;
using FastPass.Localizations;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// Builds a fixed list of bundled tutorial videos, plus a fifth one for users whose role is not
    /// part of the admin role string.
    /// </summary>
    public class TutorialFragment : Android.Support.V4.App.Fragment
    {
        private View rootview;
        private List<TutorialModel> tutorials;
        RecyclerView lv_tutorials;
        TutorialAdapter tutorialAdapter;
        RecyclerView.LayoutManager mLayoutManager;
        MainActivity mainActivity;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                this.rootview = inflater.Inflate(Resource.Layout.fragment_tutorial_video, container, false);
                this.tutorials = new List<TutorialModel>();
                // Hard cast: a host other than MainActivity throws here, the outer catch logs it,
                // and the inflated but empty view is returned.
                mainActivity = (MainActivity)Activity;
                mainActivity.tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.tutorial_txt), Resources.GetString(Resource.String.Menu_tutorial));

                tutorials.Add(new TutorialModel(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.video_title_one), Resources.GetString(Resource.String.disclaimer_toptxt)),
                                                UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.video_desc_one),Resources.GetString(Resource.String.tutorial_dashboard)),
                                                "android.resource://" + UtilMethods.PackageName + "/raw/dashboard"));

                tutorials.Add(new TutorialModel(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.video_title_two), Resources.GetString(Resource.String.footer_subtext)),
                                                UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.video_desc_two),Resources.GetString(Resource.String.tutorial_repayment)),
                                                "android.resource://" + UtilMethods.PackageName + "/raw/quickquoterepayment"));
                tutorials.Add(new TutorialModel(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.video_title_three), Resources.GetString(Resource.String.tutorial_settingstxt)),
                                                UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.video_desc_three),Resources.GetString(Resource.String.tutorial_settings)),
                                                "android.resource://" + UtilMethods.PackageName + "/raw/settings"));
                tutorials.Add(new TutorialModel(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.video_title_four), Resources.GetString(Resource.String.Generic_LoginAction)),
                                                UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.video_desc_four),Resources.GetString(Resource.String.tutorial_logout)),
                                                "android.resource://" + UtilMethods.PackageName + "/raw/logout"));
                // The role comes from the stored config. Unlike the check in
                // CreditAppViewPagerAdapter, which uses a case-sensitive Contains, the test below
                // ignores case.
                var userRole = UtilMethods.GetUserAccessLevelId_fromConfig();
                // The fifth video is added only when a role is known and the admin resource string
                // does not contain it, case-insensitively. An empty or null role gets no fifth
                // video.
                if (!string.IsNullOrEmpty(userRole) && (!GetString(Resource.String.UR_Admin).CaseInsensitiveContains(userRole, StringComparison.OrdinalIgnoreCase)))
                {
                    tutorials.Add(new TutorialModel(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.videotitle_five), Resources.GetString(Resource.String.menu_startfirmquote)),
                                                    UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.videodesc_five),Resources.GetString(Resource.String.tutorial_firmquote)),
                                                    "android.resource://" + UtilMethods.PackageName + "/raw/firmquote"));

                }


                // The adapter gets the list only after all rows are added, so when nothing throws
                // it holds four rows, or five when the role test passes.
                tutorialAdapter = new TutorialAdapter(tutorials, Activity);
                lv_tutorials = this.rootview.FindViewById<RecyclerView>(Resource.Id.lv_tutorials);
                mLayoutManager = new LinearLayoutManager(this.Activity);
                lv_tutorials.SetLayoutManager(mLayoutManager);
                lv_tutorials.SetAdapter(tutorialAdapter);
                tutorialAdapter.NotifyDataSetChanged();
                // Tells RecyclerView that adapter changes never change the list's own size, so
                // item updates need no full relayout of the parent.
                lv_tutorials.HasFixedSize = true;
                // After one second, nudges the list 200 px over 200 ms. The inner Post runs the
                // scroll on the list's own message queue.
                Handler handler = new Handler();
                // A Handler made with no arguments uses the current thread's looper, here the UI
                // thread that runs OnCreateView, so the action runs on that thread.
                Action action = new Action(() =>
                {
                    try
                    {
                        // SmoothScrollBy takes dx then dy. With this vertical LinearLayoutManager
                        // only the 200 px vertical part moves the list.
                        lv_tutorials.Post(new Action(()=>lv_tutorials.SmoothScrollBy(200, 200)));
                    }
                    catch (Exception ex)
                    {
                        // Only errors thrown while posting are caught here; the scroll itself runs
                        // later from the list's queue, outside this try.
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                });

                // Fires once, about 1000 ms after the handler is set up.
                handler.PostDelayed(action, 1000);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this.Activity, ex);

            }
            // If anything above throws, the exception is logged and rootview may be null or partly
            // set up.
            return rootview;

        }
        public static TutorialFragment NewInstance()
        {
            // The bundle stays empty; this fragment reads no arguments.
            var tutorialsFragment = new TutorialFragment { Arguments = new Bundle() };
            return tutorialsFragment;
        }
    }
    /// <summary>
    /// Plain holder for one tutorial row: title, description and video URI.
    /// </summary>
    public class TutorialModel
    {
        public String Videotitle;
        public String VideoDesc;
        /// <summary>
        /// Holds the android.resource URI string built in OnCreateView.
        /// </summary>
        public String Videopath;

        /// <summary>
        /// Stores the three arguments as given, with no checks.
        /// </summary>
        public TutorialModel(String videotitle, string videodesc, String videopath)
        {
            this.Videotitle = videotitle;
            this.VideoDesc = videodesc;
            this.Videopath = videopath;

        }

    }
}
