/*
 * Shows the third page of a firm quote pager: a total amount, a circular arc sized from that
 * total, a list of lease payment options and a collapsible disclaimer. OnCreateView inflates the
 * layout, looks up the views through FindIds, copies the static FirmtotalAmountThird into
 * CommonClass.FirmQuoteThirdTotal, draws the arc and fills the list from
 * DashboardRecyclerViewAdapter.quoteList filtered by type and payment term. Each time the page
 * becomes visible, the UserVisibleHint setter sets the pager's swipe rule, rebinds the list from
 * FirmQuoteAddproductFragment.FirmQuotes_Pricing when that has entries, redraws the total and arc,
 * and schedules a one-time spotlight tutorial. Most steps log exceptions through AppLoggerDroid
 * instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using FastPass.Droid.androidutils;
using FastPass.Droid.spotlight;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.dataadapters;
using FastPass.Models;

using ALRITRO.Droid.Utility;
using Android.Support.V4.Content.Res;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Content.Res;
using Android.Views.Animations;
using OnTouchListener = Android.Views.View.IOnTouchListener;
using Android.Support.V4.App;
using Android.Content;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// Part of this fragment's state lives in static fields and in CommonClass, so values set here
    /// are shared with other screens and outlive any single instance.
    /// </summary>
    public class Firmquotethird : Android.Support.V4.App.Fragment
    {
        RecyclerView mRecycleView;
        RecyclerView.LayoutManager mLayoutManager;
        FirmQuoteItemAdapter FirmQuoteItemAdapter;
        public static string TAG = "FirmQuote List";
        private DifferentColorCircularBorder2 border;
        private View view;
        /// <summary>
        /// OnCreateView copies this into CommonClass.FirmQuoteThirdTotal; later refreshes in the
        /// UserVisibleHint setter read only the CommonClass value, so changing this field after the
        /// view exists does not update the display.
        /// </summary>
        public static decimal FirmtotalAmountThird;
        private TextView tv_equipmentcostlabel, tv_totalAmt, tv_totalAmt_pie;
        private RelativeLayout interiorLayout;
        public ImageView IV_downarrow, IV_uparrow;
        public LinearLayout LL_disclaimerText;
        public TextView tv_disclaimerText, tv_disclaim;
        /// <summary>
        /// Anchor for the tutorial spotlight; the delayed action in the UserVisibleHint setter
        /// shows nothing while it is null.
        /// </summary>
        public static ImageView iv_show;
        private string currentLanguage = "";

        public override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);
            // The same timer reset repeats at the end of OnCreateView and whenever the page
            // becomes visible.
            UtilMethods.ResetTimer(Activity);

        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            View rootView = base.OnCreateView(inflater, container, savedInstanceState);
            try
            {

                // The inflated view is kept in the field because FindIds reads it and the method
                // returns it, rather than rootView from the base call.
                view = inflater.Inflate(Resource.Layout.firmQuote_third_fragment, container, false);
                // FindIds must run first, since it assigns every view field used below; if a
                // lookup fails, later steps throw and land in the outer catch.
                FindIds();
                // Clears the adapter's IsAccepted flag before a new list is bound.
                FirmQuoteItemAdapter.IsAccepted = false;
                mLayoutManager = new Android.Support.V7.Widget.LinearLayoutManager(Activity);
                mRecycleView.SetLayoutManager(mLayoutManager);

                NewInstance();
                // Copies the static total into CommonClass, which the text fields, the arc and the
                // visibility refresh all read.
                CommonClass.FirmQuoteThirdTotal = FirmtotalAmountThird;

                tv_totalAmt.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass.FirmQuoteThirdTotal.ToString());
                tv_totalAmt_pie.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass.FirmQuoteThirdTotal.ToString());

                int mintcol = Color.Red.ToArgb();

                border = new DifferentColorCircularBorder2(interiorLayout);
                setLocalization();
                ApplyFonts();
                tv_totalAmt.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass.FirmQuoteThirdTotal.ToString());
                tv_totalAmt_pie.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass.FirmQuoteThirdTotal.ToString());
                // A fresh border over interiorLayout is handed to displayPieChart, which draws the
                // arc on it.
                DifferentColorCircularBorder2 pieBorder = new DifferentColorCircularBorder2(interiorLayout);


                displayPieChart(pieBorder);

                // Allowed types and payment terms are joined into comma-separated strings; the
                // filter tests with string.Contains, so a quote passes when its text appears
                // anywhere inside these strings, not only as a whole entry.
                string type1 = Resources.GetString(Resource.String.Local_457) + ", " + Resources.GetString(Resource.String.Local_459) + ", " + Resources.GetString(Resource.String.ResaleCCTcost_key);

                string PaymentTerm1 = Resources.GetString(Resource.String.Local_1084) + ", " + Resources.GetString(Resource.String.Local_1086);
                List<LeasePaymentOption> paymentoptions = new List<LeasePaymentOption>();
                try
                {
                    if (DashboardRecyclerViewAdapter.quoteList != null)
                    {
                        for (int i = 0; i < DashboardRecyclerViewAdapter.quoteList.Count; i++)
                        {


                            // Rewrites the shared quote entries in place, replacing one resource
                            // string with another so those labels match the names in type1; the
                            // change stays in DashboardRecyclerViewAdapter.quoteList for other
                            // screens.
                            DashboardRecyclerViewAdapter.quoteList[i].Type = DashboardRecyclerViewAdapter.quoteList[i].Type.Replace(Resources.GetString(Resource.String.Local_456), Resources.GetString(Resource.String.Local_459));
                            DashboardRecyclerViewAdapter.quoteList[i].Type = DashboardRecyclerViewAdapter.quoteList[i].Type.Replace(Resources.GetString(Resource.String.qh_equimentcost_key), Resources.GetString(Resource.String.ResaleCCTcost_key));
                            // Same substitution for payment terms. A null Type or PaymentTerm
                            // throws here, which skips building the adapter for the whole list and
                            // is logged by the inner catch.
                            DashboardRecyclerViewAdapter.quoteList[i].PaymentTerm = DashboardRecyclerViewAdapter.quoteList[i].PaymentTerm.Replace(Resources.GetString(Resource.String.Local_1049), Resources.GetString(Resource.String.Local_1084));
                            DashboardRecyclerViewAdapter.quoteList[i].PaymentTerm = DashboardRecyclerViewAdapter.quoteList[i].PaymentTerm.Replace(Resources.GetString(Resource.String.Local_1050), Resources.GetString(Resource.String.Local_1086));

                            if (type1.Contains(DashboardRecyclerViewAdapter.quoteList[i].Type) && PaymentTerm1.Contains(DashboardRecyclerViewAdapter.quoteList[i].PaymentTerm))
                            {
                                paymentoptions.Add(DashboardRecyclerViewAdapter.quoteList[i]);
                            }


                        }
                    }


                    // The adapter is built even when quoteList is null or nothing matches, so the
                    // list shows empty rather than staying unbound.
                    FirmQuoteItemAdapter = new FirmQuoteItemAdapter(paymentoptions, Activity);
                    mRecycleView.SetAdapter(FirmQuoteItemAdapter);


                }
                catch (Exception e)
                {
                    AppLoggerDroid.TrackErrorWithException(Activity, e);
                }

            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }
            UtilMethods.ResetTimer(Activity);
            // Can be null on first creation if inflation threw before the field was assigned.
            return view;
        }

        private void ShowAppIntro(ImageView iv_show)
        {
            // The target circles iv_show with radius 100 and extra margin 150; title, skip label
            // and description each come from GetLocalizationString with a pair of resource
            // strings.
            SimpleTarget firstTarget = new SimpleTargetBuilder(Activity).SetPoint(iv_show).SetRadius(100f).SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Local_1906), Resources.GetString(Resource.String.qd_viewcost_key))).SetSkipButton(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Local_1903), Resources.GetString(Resource.String.qd_gotit_key))).SetExtraMargin(150).SetDescription(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Local_1907), Resources.GetString(Resource.String.Local_1908))).Build();

            // Starts the overlay at once with a duration of 1000 and a decelerate interpolator of
            // factor 2.
            Spotlight spotlight = new SpotlightBuilder(Activity)
             .SetTargets(firstTarget)
             .SetDuration(1000)

             .SetAnimation(new DecelerateInterpolator(2f))
             .Start();
            // Pressing skip closes the overlay through FinishSpotlight.
            firstTarget.SkipButton.Click += (object sender, EventArgs e) =>
            {

                spotlight.FinishSpotlight();



            };

            // The tutorial is marked seen as soon as it starts, not when skipped, so it appears
            // once even if the user leaves without pressing the button.
            UtilMethods.SetTutorialSeenStatus(CommonClass.SeentutorialInQuotelist, true);


        }

        private void FindIds()
        {
            try
            {
                interiorLayout = view.FindViewById<RelativeLayout>(Resource.Id.rl_interiorLayout);
                tv_totalAmt = view.FindViewById<TextView>(Resource.Id.equipmentcostAmt);
                tv_totalAmt_pie = view.FindViewById<TextView>(Resource.Id.tv_quoteTotalAmts);
                mRecycleView = view.FindViewById<RecyclerView>(Resource.Id.rvQuoteRecyclerList);
                tv_equipmentcostlabel = view.FindViewById<TextView>(Resource.Id.tv_equipmentcostlabel);
                LL_disclaimerText = view.FindViewById<LinearLayout>(Resource.Id.LL_disclaimerText);
                IV_uparrow = view.FindViewById<ImageView>(Resource.Id.IV_uparrow);
                IV_downarrow = view.FindViewById<ImageView>(Resource.Id.IV_downarrow);
                tv_disclaimerText = view.FindViewById<TextView>(Resource.Id.tv_disclaimerText);
                tv_disclaim = view.FindViewById<TextView>(Resource.Id.tv_disclaim);
                // The arrows toggle the disclaimer: up hides the text and swaps to the down arrow,
                // down shows it and swaps back, so one arrow is visible after any tap.
                IV_uparrow.Click += delegate (object s, EventArgs e)
                {
                    IV_uparrow.Visibility = ViewStates.Gone;
                    IV_downarrow.Visibility = ViewStates.Visible;
                    LL_disclaimerText.Visibility = ViewStates.Gone;

                };
                IV_downarrow.Click += delegate (object s, EventArgs e)
                {
                    IV_uparrow.Visibility = ViewStates.Visible;
                    IV_downarrow.Visibility = ViewStates.Gone;
                    LL_disclaimerText.Visibility = ViewStates.Visible;

                };

            }
            catch (Exception e)
            {
                // A failure here leaves the remaining view fields null; the catches in the callers
                // then absorb the exceptions this causes later.
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }
        }

        private void setLocalization()
        {
            try
            {
                // If any of these views is missing, the line throws, the labels after it stay
                // unset, and the error is logged.
                tv_equipmentcostlabel.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Local_1571), Resources.GetString(Resource.String.Local_1046));
                tv_disclaim.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Local_1558), Resources.GetString(Resource.String.Local_1002));
                tv_disclaimerText.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Local_1559), Resources.GetString(Resource.String.Local_1003));

            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }
        }

        public override bool UserVisibleHint
        {
            get
            {
                return base.UserVisibleHint;
            }

            set
            {
                // The base value is stored first; the work below runs only when the page turns
                // visible, not when it is hidden.
                base.UserVisibleHint = value;

                if (value.Equals(true))
                {

                    try
                    {
                        UtilMethods.ResetTimer(Activity);
                        // While CommonClass.IsQuoteList is set, the pager is locked against
                        // swiping from this page; otherwise both directions are allowed.
                        if (CommonClass.IsQuoteList)
                        {
                            FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.none);
                        }
                        else
                        {
                            FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                        }

                        // The setter can run before OnCreateView, so a null tv_totalAmt means no
                        // views exist yet and the refresh is skipped.
                        if (tv_totalAmt != null)
                        {
                            List<LeasePaymentOption> paymentoptions = new List<LeasePaymentOption>();
                            paymentoptions = FirmQuoteAddproductFragment.FirmQuotes_Pricing;
                            // A null or empty pricing list keeps whatever adapter OnCreateView
                            // bound.
                            if (paymentoptions != null && paymentoptions.Count > 0)
                            {
                                FirmQuoteItemAdapter = new FirmQuoteItemAdapter(paymentoptions, Activity);
                                mRecycleView.SetAdapter(FirmQuoteItemAdapter);
                            }
                            tv_totalAmt.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass.FirmQuoteThirdTotal.ToString());
                            tv_totalAmt_pie.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass.FirmQuoteThirdTotal.ToString());
                            // A new border is created over interiorLayout for each redraw.
                            DifferentColorCircularBorder2 border1 = new DifferentColorCircularBorder2(interiorLayout);
                            displayPieChart(border1);
                        }
                        // Casts the host to MainActivity to set its label; any other host, or
                        // none, throws here and is logged.
                        MainActivity main = (MainActivity)Activity;
                        main.tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Local_1855), Resources.GetString(Resource.String.Local_1025));
                    }
                    catch (Exception e)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, e);
                    }





                    // The tutorial check waits 2000 ms, then another 1000 ms if iv_show is set, so
                    // the spotlight can appear about 3 seconds after the page becomes visible.
                    // Because this sits outside the try, it is scheduled even when the refresh
                    // failed.
                    Handler handler1 = new Handler();
                    Action myAction1;
                    myAction1 = () =>
                    {
                        if (iv_show != null)
                        {
                            Handler handler = new Handler();
                            Action myAction;
                            myAction = () =>
                            {
                                // The flag is checked again when the delayed action runs, so a
                                // hint already shown during the wait is not shown twice; a page
                                // left during the wait (no Activity) shows none.
                                if (Activity != null && UtilMethods.GetTutorialSeenStatus(CommonClass.SeentutorialInQuotelist) == false)
                                {
                                    ShowAppIntro(iv_show);
                                }

                            };

                            handler.PostDelayed(myAction, 1000);

                        }







                    };

                    handler1.PostDelayed(myAction1, 2000);
                }


            }
        }

        /// <summary>
        /// Returns a new fragment with an empty argument bundle; nothing is stored in the bundle.
        /// </summary>
        public static Firmquotethird NewInstance()
        {
            var frag1 = new Firmquotethird { Arguments = new Bundle() };
            return frag1;
        }

        public void displayPieChart(DifferentColorCircularBorder2 border)
        {
            try
            {

                // The arc is the total's share of 50,000 spread over 360 degrees, truncated to
                // int: 12,500 gives 12,500 × 360 / 50,000 = 90 degrees, while 100 gives 0.72,
                // truncated to 0.
                int sweepAngle = 0;
                if (CommonClass.FirmQuoteThirdTotal != decimal.Zero)
                {
                    sweepAngle = (int)(CommonClass.FirmQuoteThirdTotal * 360 / 50000);

                }
                // A zero sweep comes from a zero total or from a positive total below 50,000 / 360
                // (about 138.89), and draws a full gray ring instead of an empty arc.
                if (sweepAngle == 0)
                {
                    border.addBorderPortion(Context, Color.Gray.ToArgb(), 0, 360);
                }
                else
                {
                    // Otherwise a green arc starting at 0 spans the sweep; a total of 50,000 gives
                    // the full 360 degrees.
                    border.addBorderPortion(Context, Color.Green.ToArgb(), 0, sweepAngle);
                }


            }
            catch (Exception need)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, need);
                System.Console.Write(need.Message);
            }
        }

        public override void OnResume()
        {
            base.OnResume();
        }
        public void ApplyFonts()
        {

            // Four font paths are read, but only the bold one is applied, to the cost label and
            // the total amount.
            string Lato_Light_path = Resources.GetString(Resource.String.Lato_Light_path);
            string Lato_Regular_path = Resources.GetString(Resource.String.Lato_Regular_path);
            string Lato_Italic_path = Resources.GetString(Resource.String.Lato_Italic_path);
            string Lato_Bold_path = Resources.GetString(Resource.String.Lato_Bold_path);
            TextView[] latoRegularTextviews = { tv_equipmentcostlabel, tv_totalAmt };
            CustomFontMethods.ApplyFonts_TextView(Lato_Bold_path, latoRegularTextviews);
        }
    }
}
