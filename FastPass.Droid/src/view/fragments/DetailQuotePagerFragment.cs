/*
 * Hosts a three-page quote flow in a swipeable pager with tabs, plus a collapsible header that
 * shows the current lease type, term and frequency. When a page is selected or a drag begins, the
 * fragment copies the entered values from CommonClass_DetailQuote into DetailQuoteMdl. It then
 * checks the flags CommonClass_DetailQuote holds and either forces the pager back to an earlier
 * page or updates the header title and its buttons. The pager, buttons and text views live in
 * static fields, so GetId must run before the font, localization and event wiring steps that use
 * them. The header expands through ShowData and collapses through HideData, either by button press
 * or two seconds after expanding.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using FastPass.Droid.view.dataadapters;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using FastPass.Droid.view.customviews;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using Android.Graphics;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.fragments
{
    public class DetailQuotePagerFragment : Fragment
    {
        /// <summary>
        /// Root of the inflated layout; GetId searches only inside this view, so it must be set
        /// first.
        /// </summary>
        View view;
        /// <summary>
        /// Set by Button_Title_Visibility and read by DisplayData; when false, a request to expand
        /// the header collapses it instead.
        /// </summary>
        private bool ShowAllTypeData = true;
        /// <summary>
        /// Static, so every instance shares these views and each GetId call replaces them with the
        /// latest inflated layout's views.
        /// </summary>
        public static CustomViewPager pager;
        public static Button button1, button2;
        public static TextView title,tv_YourCustomer, tv_CustomerName, tv_ShowLeaseType, tv_LeaseType, tv_ShowLeaseTerm, tv_LeaseTerm, tv_ShowFrequency, tv_Frequency;
        /// <summary>
        /// Localized page titles filled by setLocalization and shown in the header when their page
        /// is selected.
        /// </summary>
        public string leaseTypeAndTerm, quoteDisplay, productSelection;
        TabLayout tabLayout;
        CommonErrorMessages commonErrorMessages;
        LinearLayout mainLinearLayout;
        MainActivity mainActivity;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view is not attached to the container here; the fragment manager attaches the
            // returned view itself.
            view = inflater.Inflate(Resource.Layout.detail_quote_pager_fragment, container, false);
            // GetId has to come before setFonts and setLocalization, which use the fields it
            // assigns. Any exception is logged, and the view is still returned with whatever was
            // wired up.
            try
            {
                GetId();
                setFonts();
                setLocalization();
                pager.QQType = GetString(Resource.String.is_detailquote);
                // ChildFragmentManager is used because the pages are fragments nested inside this
                // fragment.
                pager.Adapter = new DetailQuotePagerAdapter(ChildFragmentManager);
                tabLayout.SetupWithViewPager(pager, true);
                commonErrorMessages = CommonErrorMessages.Instance;
                mainActivity = (MainActivity)Activity;
                mainActivity.tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(
                        Resource.String.customer_challenge_detailquotetitle), Resources.GetString(Resource.String.customer_challenge_agreement_detailquotetitle));
                // Makes group 0 of the activity's bottom navigation uncheckable, so no tab there
                // appears selected while this screen is open.
                mainActivity.bottom_navigation.Menu.SetGroupCheckable(0, false, true);
                // PageSelected does not fire for the page shown at start, so page 0's header is
                // set here directly.
                if (pager.CurrentItem == 0)
                {
                    LeaseType_Term();
                }
                pager.PageSelected += (sender, e) =>
                {
                    mainActivity.HideCustomKeyBoard();
                    // The latest entries are copied into DetailQuoteMdl before any page logic
                    // reads them.
                    checkDQValuesChanged();

                    // Here e.Position - 1 == 0 means position 1. Reaching the product page while
                    // the first screen is invalid snaps back to page 0 without animation.
                    if (!CommonClass_DetailQuote.isDQFirstScreenValid && (e.Position - 1) == 0)
                    {
                        pager.SetCurrentItem(0, false);
                        return;
                    }

                    // Likewise e.Position 2 gives 2 - 1 == 1. Reaching the quote page before a
                    // calculation has run snaps back to page 1.
                    if (!CommonClass_DetailQuote.IsDQCalculate && (e.Position - 1) == 1)
                    {
                        pager.SetCurrentItem(1, false);
                        return;
                    }
                    switch (e.Position)
                    {
                        case 0:
                            LeaseType_Term();
                            break;
                        case 1:
                            CommonClass_DetailQuote.IsDQ_SecondScreenVisible = true;
                            PeoductSelection();
                            break;
                        case 2:
                            QuoteDisplay();
                            break;
                    }
                };
                pager.PageScrolled += (sender, e) =>
                {

                };
                pager.PageScrollStateChanged += (sender, e) =>
                {
                    // State 1 is the pager's dragging state. A forward drag that starts on page 0
                    // validates that page's inputs, and one that starts on page 1 runs the quote
                    // calculation, both before the page changes.
                    if (e.State == 1 && pager.CurrentItem == 0 && pager.isLeftToRightSwipe)
                    {
                        checkDQValuesChanged();
                        // Gets page 0's fragment through the adapter so its validation method can
                        // be called; the cast assumes the adapter puts DetailQuoteFragment at
                        // position 0.
                        var page = (DetailQuoteFragment)pager.Adapter.InstantiateItem(pager, 0);
                        page.validateDQInputs();
                    }
                    else if (e.State == 1 && pager.CurrentItem == 1 && pager.isLeftToRightSwipe)
                    {
                        var page = (DetailQuoteAddproductFragment)pager.Adapter.InstantiateItem(pager, 1);
                        page.CalculateDetailQuote();
                    }
                };
                // button1 expands the header and button2 collapses it; errors are logged so a
                // failed click cannot crash the activity.
                button1.Click += (a, b) =>
                {
                    try
                    {
                        DisplayData();
                    }
                    catch (Exception x)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, x);
                    }
                };
                button2.Click += (a, b) =>
                {
                    try
                    {
                        HideData();
                    }
                    catch (Exception x)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, x);
                    }
                };
                // Tapping anywhere on the header layout acts like button1, but only while button1
                // is showing, that is while the header is collapsed.
                mainLinearLayout.Click += Showlayout;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            // Runs even when setup threw, because it sits outside the try block.
            UtilMethods.ResetTimer(Activity);
            return view;
        }
        /// <summary>
        /// Page 0 header: sets the lease type and term title, disables expanding and hides the
        /// collapse button.
        /// </summary>
        public void LeaseType_Term()
        {
            try
            {
                Button_Title_Visibility(false, leaseTypeAndTerm);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Checks run in order for the product page. A one-character non-standard term, or a
        /// visible non-standard term field, marks that field red, returns to page 0 and blocks
        /// swiping. An empty lease term also returns to page 0 with swiping blocked. Only when
        /// neither applies does the header show the product selection title.
        /// </summary>
        public void PeoductSelection()
        {
            try
            {
                if (CommonClass_DetailQuote.DQNonStandardTerm.Length == 1 || CommonClass_DetailQuote.IsVisibleDQNonStandardTerm)
                {
                    DetailQuoteFragment.edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.red_rect_shape);
                    DetailQuoteFragment.edit_nonstandardTerm.Focusable = true;
                    pager.CurrentItem = 0;
                    pager.setAllowedSwipeDirection(SwipeDirection.none);
                }
                else if (string.IsNullOrEmpty(CommonClass_DetailQuote.DQ_LeaseTerm))
                {
                    pager.setAllowedSwipeDirection(SwipeDirection.none);
                    pager.CurrentItem = 0;
                }
                else
                    Button_Title_Visibility(true, productSelection);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// If no calculation has run but the inputs have changed since the last one, the user goes
        /// back to page 1 and may swipe only left. Otherwise the header shows the overview title.
        /// </summary>
        public void QuoteDisplay()
        {
            try
            {
                if (!CommonClass_DetailQuote.IsDQCalculate && DetailQuoteMdl.isDQInputsChanged)
                {
                    pager.setAllowedSwipeDirection(SwipeDirection.left);
                    pager.CurrentItem = 1;
                }
                else
                    Button_Title_Visibility(true, quoteDisplay);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Status true enables button1 but leaves button2's visibility as it is. Status false also
        /// hides button2, so the header cannot stay expanded on page 0.
        /// </summary>
        public void Button_Title_Visibility(bool Status, string Title)
        {
            title.Text = Title;
            if (Status)
            {
                button1.Enabled = true;
                ShowAllTypeData = Status;
            }
            else
            {
                button1.Enabled = false;
                button2.Visibility = ViewStates.Gone;
                ShowAllTypeData = Status;
            }
        }
        /// <summary>
        /// Expands the header only if the current page allows it; otherwise it makes sure the
        /// header is collapsed.
        /// </summary>
        public void DisplayData()
        {
            if (!ShowAllTypeData)
            {
                HideData();
                return;
            }
            ShowData();
        }
        private void Showlayout(object sender, EventArgs e)
        {
            try
            {
                if (button1.Visibility == ViewStates.Visible)
                {
                    DisplayData();
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// While the header is expanded, posts HideData on a Handler bound to the calling thread's
        /// looper, so the details collapse by themselves after 2000 ms. Each expand posts a new
        /// callback, and none are cancelled.
        /// </summary>
        public void ShowVisibility()
        {
            try
            {
                if (button2.Visibility == ViewStates.Visible)
                {
                    Handler handler = new Handler();
                    Action myAction = () =>
                    {
                        HideData();
                    };
                    handler.PostDelayed(myAction, 2000);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Changes the page with the pager's default animation, which raises PageSelected and its
        /// validation checks.
        /// </summary>
        public void navigateFragment(int position)
        {
            pager.CurrentItem = position;
        }

        public static DetailQuotePagerFragment NewInstance()
        {
            // An empty Bundle is attached so Arguments is never null for this fragment.
            var detailQuotePagerFragment = new DetailQuotePagerFragment { Arguments = new Bundle() };
            return detailQuotePagerFragment;
        }
        /// <summary>
        /// Swaps button1 for button2, shows the three label and value pairs, and fills the values
        /// from the shared quote state through UtilMethods.DisplayDrawerData. It then schedules the
        /// automatic collapse.
        /// </summary>
        public void ShowData()
        {
            try
            {
                button1.Visibility = ViewStates.Gone;
                button2.Visibility = ViewStates.Visible;
                tv_ShowLeaseType.Visibility = ViewStates.Visible;
                tv_LeaseType.Visibility = ViewStates.Visible;
                tv_ShowLeaseTerm.Visibility = ViewStates.Visible;
                tv_LeaseTerm.Visibility = ViewStates.Visible;
                tv_ShowFrequency.Visibility = ViewStates.Visible;
                tv_Frequency.Visibility = ViewStates.Visible;
                tv_LeaseType.Text = UtilMethods.DisplayDrawerData(CommonClass_DetailQuote.DQ_LeaseType);
                tv_LeaseTerm.Text =UtilMethods.DisplayDrawerData(CommonClass_DetailQuote.DQ_LeaseTerm);
                tv_Frequency.Text = UtilMethods.DisplayDrawerData(CommonClass_DetailQuote.DQ_Frequency);
                ShowVisibility();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Reverses ShowData: button1 returns, and button2 and all six text views are removed from
        /// the layout (Gone, not just invisible).
        /// </summary>
        public void HideData()
        {
            try
            {
                button1.Visibility = ViewStates.Visible;
                button2.Visibility = ViewStates.Gone;
                tv_ShowLeaseType.Visibility = ViewStates.Gone;
                tv_LeaseType.Visibility = ViewStates.Gone;
                tv_ShowLeaseTerm.Visibility = ViewStates.Gone;
                tv_LeaseTerm.Visibility = ViewStates.Gone;
                tv_ShowFrequency.Visibility = ViewStates.Gone;
                tv_Frequency.Visibility = ViewStates.Gone;
            }
            catch (Exception ex)
            {                
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Any id missing from the layout leaves its field null, which makes later calls fail;
        /// those failures are logged by their callers' catch blocks.
        /// </summary>
        public void GetId()
        {
            try
            {
                pager = view.FindViewById<CustomViewPager>(Resource.Id.viewpager);
                tabLayout = view.FindViewById<TabLayout>(Resource.Id.tab_layout);
                button1 = view.FindViewById<Button>(Resource.Id.button1);
                button2 = view.FindViewById<Button>(Resource.Id.button2);
                title = view.FindViewById<TextView>(Resource.Id.title);
                tv_ShowLeaseType = view.FindViewById<TextView>(Resource.Id.tv_ShowLeaseType);
                tv_LeaseType = view.FindViewById<TextView>(Resource.Id.tv_LeaseType);
                tv_ShowLeaseTerm = view.FindViewById<TextView>(Resource.Id.tv_ShowLeaseTerm);
                tv_LeaseTerm = view.FindViewById<TextView>(Resource.Id.tv_LeaseTerm);
                tv_ShowFrequency = view.FindViewById<TextView>(Resource.Id.tv_ShowFrequency);
                tv_Frequency = view.FindViewById<TextView>(Resource.Id.tv_Frequency);
                mainLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.mainLinearLayout);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Each label and title is built from a pair of string resources by
        /// UtilMethods.GetLocalizationString. The three titles are kept in fields for the page
        /// handlers to use later.
        /// </summary>
        private void setLocalization()
        {
            try
            {
                tv_ShowLeaseType.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_challenge_detailquoteproduct_leasetype), 
                    Resources.GetString(Resource.String.customer_challenge_agreement_detailquoteproduct_leasetype));
                tv_ShowLeaseTerm.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_challenge_detailquoteproduct_leaseterm), 
                    Resources.GetString(Resource.String.customer_challenge_agreement_detailquoteproduct_leaseterm));
                tv_ShowFrequency.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_challenge_detailquoteproduct_frequency), 
                    Resources.GetString(Resource.String.customer_challenge_agreement_detailquoteproduct_frequency));
                quoteDisplay= UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_challenge_detailquoteoverview), Resources.GetString(Resource.String.customer_challenge_agreement_detailquoteoverview));
               leaseTypeAndTerm= UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_challenge_detailquoteleasetypeandterm), 
                    Resources.GetString(Resource.String.customer_challenge_agreement_detailquoteleasetypeandterm));
               productSelection= UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_challenge_detailquoteproductselection), 
                    Resources.GetString(Resource.String.customer_challenge_agreement_detailquoteproductselection));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Static, so the pager event handlers and other callers can run it without an instance. It
        /// copies the current lease type, term, frequency and commission into DetailQuoteMdl,
        /// turning the commission into a string.
        /// </summary>
        public static void checkDQValuesChanged()
        {
            DetailQuoteMdl.LeaseType= CommonClass_DetailQuote.DQ_LeaseType;
            DetailQuoteMdl.LeaseTerm = CommonClass_DetailQuote.DQ_LeaseTerm;
            DetailQuoteMdl.PaymentFrequency = CommonClass_DetailQuote.DQ_Frequency;
            DetailQuoteMdl.Commision = CommonClass_DetailQuote.DQ_Commission.ToString();

        }
        /// <summary>
        /// The title gets one font, and all six lease labels and values get Roboto Regular; the
        /// font names come from string resources.
        /// </summary>
        public void setFonts()
        {
            try
            {
                string NewRomanPSMT = Resources.GetString(Resource.String.NewRomanPSMT);
                string RobotoRegular = Resources.GetString(Resource.String.RobotoRegular);
                string RobotoBold = Resources.GetString(Resource.String.RobotoBold);
                CustomFontMethods.ApplyFonts_TextView(NewRomanPSMT, title);
                CustomFontMethods.ApplyFonts_TextView(RobotoRegular, tv_ShowLeaseType, tv_LeaseType, tv_ShowLeaseTerm, tv_LeaseTerm, tv_ShowFrequency, tv_Frequency);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
    }
}
