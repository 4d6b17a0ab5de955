/*
 * Runs a quick-quote wizard in a CustomViewPager with pages at positions 0, 1 and 2, and keeps the
 * user on the current page until the validity flags in CommonClass allow moving on. Before each
 * move it copies the CommonClass selections into QuickQuoteMdl. Page changes switch a top drawer
 * between two states: a collapsed state that shows button1, and an expanded state that shows the
 * lease type, term and frequency summary with button2. OnCreateView stores every view in static
 * fields, so all other methods depend on it having run first. On the first visit to position 1, a
 * one-time spotlight tutorial points at the lease term label.
 */
using System;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.dataadapters;
using Android.Views;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.Design.Widget;
using Android.App;
using Android.Support.V7.App;
using Android.Widget;
using Android.Support.V4.Content;
using static Android.Support.Design.Widget.TabLayout;
using FastPass.Droid.view.activities;
using FastPass.Droid.androidutils;
using FastPass.Droid.spotlight;
using Android.Views.Animations;
using Android.Graphics;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.fragments
{
    public class QuickQuotePagerFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Static, so each OnCreateView overwrites it, and navigateFragment and the event handlers
        /// always act on the most recently inflated pager.
        /// </summary>
        public static CustomViewPager pager;
        /// <summary>
        /// The visibility of button1 and button2 records the drawer state: button2 is visible only
        /// while the drawer is expanded. The handlers read button2.Visibility to decide whether to
        /// collapse it.
        /// </summary>
        public static Button button1, button2;
        /// <summary>
        /// The summary views are looked up near the end of OnCreateView, after the pager handlers
        /// are attached. This works because those handlers only run on later page events.
        /// </summary>
        public static TextView title, tv_EquipmentTotal, tv_ShowLeaseType, tv_LeaseType, tv_ShowLeaseTerm, tv_LeaseTerm, tv_ShowFrequency, tv_Frequency;
        public static LinearLayout ll_topdrawer, ll_barlayout, ll_drawercontent;
        /// <summary>
        /// Loaded from resources in OnCreateView and not read again in this class.
        /// </summary>
        public string totalFinancedAmount;
        public string leaseTypeAndTerm;

        string currentLanguage = DeviceLocale.getLanguage();
        /// <summary>
        /// Set by a hard cast of the host activity, so this fragment must be hosted by MainActivity
        /// or the cast throws.
        /// </summary>
        MainActivity mainActivity;
        /// <summary>
        /// Kept in a field so SkipClick can finish the same spotlight that ShowAppIntro started.
        /// </summary>
        private Spotlight spotlight;

        /// <summary>
        /// Gives the fragment an empty arguments Bundle. No values are passed in.
        /// </summary>
        public static QuickQuotePagerFragment NewInstance()
        {
            var quickQuotePagerFragment = new QuickQuotePagerFragment { Arguments = new Bundle() };
            return quickQuotePagerFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// The whole setup runs inside one try block, so any failure is logged and the view is
        /// still returned. Only the handlers attached before the failure take effect.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            var view = inflater.Inflate(Resource.Layout.quick_quote_fragment_layout, container, false);
            mainActivity = (MainActivity)Activity;
            try
            {
                pager = view.FindViewById<CustomViewPager>(Resource.Id.view_pager);
                var tabLayout = view.FindViewById<TabLayout>(Resource.Id.tab_layout);
                title = view.FindViewById<TextView>(Resource.Id.title);
                button1 = view.FindViewById<Button>(Resource.Id.button1);
                button2 = view.FindViewById<Button>(Resource.Id.button2);
                ll_topdrawer = view.FindViewById<LinearLayout>(Resource.Id.ll_topdrawer);
                ll_barlayout = view.FindViewById<LinearLayout>(Resource.Id.ll_barlayout);
                ll_drawercontent = view.FindViewById<LinearLayout>(Resource.Id.ll_drawercontent);
                totalFinancedAmount = Resources.GetString(Resource.String.TotalFinanced);
                leaseTypeAndTerm = Resources.GetString(Resource.String.LeaseTypeandTerm);
                // Uses the child fragment manager because the pages are fragments nested inside
                // this fragment.
                pager.Adapter = new QuickQuoteViewPagerAdapter(this.ChildFragmentManager);
                pager.QQType = Resources.GetString(Resource.String.quote);
                // The second argument makes the tabs refresh when the adapter's content changes.
                tabLayout.SetupWithViewPager(pager, true);

                //  Disabling Touch events on tab layout
                LinearLayout tabStrip = ((LinearLayout)tabLayout.GetChildAt(0));
                for (int i = 0; i <= tabStrip.ChildCount - 1; i++)
                {
                    tabStrip.GetChildAt(i).Clickable = false;
                }

                // A new pager starts at item 0, so the drawer controls start disabled and the
                // title shows the lease type heading, the same as the position-0 branch of
                // PageSelected.
                if (pager.CurrentItem == 0)
                {
                    button1.Enabled = false;
                    ll_topdrawer.Enabled = false;
                    ll_barlayout.Enabled = false;
                    ll_drawercontent.Enabled = false;

                    title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickQuoteLeaseType), Resources.GetString(Resource.String.LeaseTypeandTerm));
                }
                // A limit of 2 keeps up to two pages on each side alive. Pages 0 to 2 therefore
                // stay created from any position, which the handlers rely on when they reach into
                // QuickQuoteFragment and QuickQuoteCalCulateFragment statics.
                pager.OffscreenPageLimit = 2;
                SetLabelText();

                // The handler hides the custom keyboard and copies the current values into
                // QuickQuoteMdl, then checks the guards before the page-specific branches.
                // Example: the first screen is invalid and the user lands on position 1; 1 - 1 ==
                // 0, so the pager jumps back to 0 without animation. That new selection re-enters
                // this handler and takes the position-0 branch. Landing on 2 with the second
                // screen invalid returns to 1 the same way.
                pager.PageSelected += (object sender, ViewPager.PageSelectedEventArgs e) =>
                {
                    mainActivity.HideCustomKeyBoard();
                    checkQQValuesChanged();

                    if (!CommonClass.isQQFirstScreenValid && e.Position - 1 == 0)
                    {
                        pager.SetCurrentItem(0, false);
                    }
                    else if (!CommonClass.isQQSecondScreenValid && e.Position - 1 == 1)
                    {
                        pager.SetCurrentItem(1, false);
                    }
                    else if (e.Position == 0)
                    {
                        // On the input page the drawer is disabled, so the summary cannot be
                        // opened from there.
                        button1.Enabled = false;
                        ll_topdrawer.Enabled = false;
                        ll_barlayout.Enabled = false;
                        ll_drawercontent.Enabled = false;
                        title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickQuoteLeaseType), Resources.GetString(Resource.String.LeaseTypeandTerm));
                    }
                    else if (e.Position == 1)
                    {
                        try
                        {
                            // A pending non-standard term sends the user back to page 0, where the
                            // term field is highlighted and made focusable, and swiping is locked.
                            // The test passes when QQNonStandardTerm has length 1 or the
                            // IsVisibleQQNonStandardTerm flag is set.
                            if (CommonClass.QQNonStandardTerm.Length == 1 || CommonClass.IsVisibleQQNonStandardTerm)
                            {
                                QuickQuoteFragment.edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.set3);
                                QuickQuoteFragment.edit_nonstandardTerm.Focusable = true;
                                pager.CurrentItem = 0;
                                pager.setAllowedSwipeDirection(SwipeDirection.none);
                            }
                            else if (string.IsNullOrEmpty(CommonClass.Finleaseterm))
                            {
                                pager.setAllowedSwipeDirection(SwipeDirection.none);
                                pager.CurrentItem = 0;
                            }
                            else
                            {
                                // With valid input the drawer is enabled. The calculate fragment
                                // then shows its standard layout with the Total Financed title, or
                                // its repayment layout and title when QuoteType equals the
                                // repayment string.
                                button1.Enabled = true;
                                ll_topdrawer.Enabled = true;
                                ll_barlayout.Enabled = true;
                                ll_drawercontent.Enabled = true;

                                QuickQuoteCalCulateFragment.mainLinLayout.Visibility = ViewStates.Visible;
                                QuickQuoteCalCulateFragment.mainLinLayout_repayment.Visibility = ViewStates.Gone;
                                title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickQuoteSummary), Resources.GetString(Resource.String.TotalFinanced));
                                if (CommonClass.QuoteType == GetString(Resource.String.repayment))
                                {
                                    QuickQuoteCalCulateFragment.mainLinLayout_repayment.Visibility = ViewStates.Visible;
                                    QuickQuoteCalCulateFragment.mainLinLayout.Visibility = ViewStates.Gone;
                                    title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.TotalPaymentandTerm), Resources.GetString(Resource.String.Repayment));
                                }
                                // If the drawer was left expanded, it collapses when this page is
                                // entered.
                                if (button2.Visibility == ViewStates.Visible)
                                {
                                    ShowVisibilityOnSwipe();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            AppLoggerDroid.TrackErrorWithException(Activity, ex);
                        }
                        // Runs only while the tutorial has not been seen. The drawer is expanded
                        // first so tv_ShowLeaseTerm is visible when the spotlight targets it.
                        // ShowAppIntro then records the tutorial as seen.
                        if (!UtilMethods.GetTutorialSeenStatus(CommonClass.SeentutorialInQQSecond))
                        {
                            try
                            {
                                ShowDataOnDrawerClick();
                            }
                            catch (Exception ex)
                            {
                                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                            }
                            // Created on the UI thread inside the page event, so the delayed
                            // action also runs on the UI thread and may touch views.
                            Handler handler = new Handler();
                            Action runnable = () =>
                            {
                                // The one-second delay lets the page settle. By then the user may
                                // have left this screen, so the spotlight starts only if this
                                // fragment is still attached and in the main container. Otherwise
                                // it would draw over another screen.
                                var fragment = Activity?.SupportFragmentManager.FindFragmentById(Resource.Id.main_content);
                                if (fragment is QuickQuotePagerFragment)
                                {
                                    ShowAppIntro();
                                }
                            };
                            // Delay of 1000 ms before the attachment check and the spotlight
                            // start.
                            handler.PostDelayed(runnable, 1000);
                        }
                    }
                    else if (e.Position == 2)
                    {
                        try
                        {
                            // Page 2 is reachable only after a calculation or with a valid second
                            // screen. Otherwise swiping is limited to the left setting and the
                            // pager returns to page 1.
                            if (!CommonClass.IsQQCalculate && !CommonClass.isQQSecondScreenValid)
                            {
                                pager.setAllowedSwipeDirection(SwipeDirection.left);
                                pager.CurrentItem = 1;
                            }
                            else
                            {
                                // Swiping is unlocked in all directions. The title follows the
                                // same repayment rule as page 1, but the calculate layouts are not
                                // switched here.
                                pager.setAllowedSwipeDirection(SwipeDirection.all);
                                button1.Enabled = true;
                                ll_topdrawer.Enabled = true;
                                ll_barlayout.Enabled = true;
                                ll_drawercontent.Enabled = true;
                                title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickQuoteSummary), Resources.GetString(Resource.String.TotalFinanced));
                                if (CommonClass.QuoteType == GetString(Resource.String.repayment))
                                {
                                    title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.TotalPaymentandTerm), Resources.GetString(Resource.String.Repayment));
                                }
                                if (button2.Visibility == ViewStates.Visible)
                                {
                                    ShowVisibilityOnSwipe();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            AppLoggerDroid.TrackErrorWithException(Activity, ex);
                        }
                    }
                };
                pager.PageScrolled += (object sender, ViewPager.PageScrolledEventArgs e) =>
                {
                };
                // State 1 is the dragging state, so this runs when a drag starts, which is before
                // PageSelected fires for the page the drag lands on. InstantiateItem is used to
                // get the page fragment at that index from the adapter.
                pager.PageScrollStateChanged += (object sender, ViewPager.PageScrollStateChangedEventArgs e) =>
                {
                    // When a drag starts on page 0 with pager.isLeftToRightSwipe set, the values
                    // are copied and page 0's fragment validates its inputs.
                    if (e.State == 1 && pager.CurrentItem == 0 && pager.isLeftToRightSwipe)
                    {
                        checkQQValuesChanged();
                        ((QuickQuoteFragment)pager.Adapter.InstantiateItem(pager, 0)).validateQQInputs();
                    }
                    else if (e.State == 1 && pager.CurrentItem == 1 && pager.isLeftToRightSwipe)
                    {
                        // On page 1 the quote is recalculated only if
                        // QuickQuoteMdl.isQQInputsChanged is set. The flag is read after
                        // checkQQValuesChanged has copied the current values in.
                        checkQQValuesChanged();
                        if (QuickQuoteMdl.isQQInputsChanged)
                        {
                            ((QuickQuoteCalCulateFragment)pager.Adapter.InstantiateItem(pager, 1)).CalculateQuickQuote();
                        }
                    }
                };


                tv_EquipmentTotal = view.FindViewById<TextView>(Resource.Id.tv_EquipmentTotal);
                tv_ShowLeaseType = view.FindViewById<TextView>(Resource.Id.tv_ShowLeaseType);
                tv_LeaseType = view.FindViewById<TextView>(Resource.Id.tv_LeaseType);
                tv_ShowLeaseTerm = view.FindViewById<TextView>(Resource.Id.tv_ShowLeaseTerm);
                tv_LeaseTerm = view.FindViewById<TextView>(Resource.Id.tv_LeaseTerm);
                tv_ShowFrequency = view.FindViewById<TextView>(Resource.Id.tv_ShowFrequency);
                tv_Frequency = view.FindViewById<TextView>(Resource.Id.tv_Frequency);

                // Clicking the drawer content, dragging it, and clicking button1 (through
                // OpenLayout) all expand the drawer. button2 collapses it.
                ll_drawercontent.Click += delegate (object a, EventArgs b) {
                    try
                    {
                        ShowDataOnDrawerClick();
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };
                // Any drag event raised on the drawer content expands the drawer, whatever the
                // drag action.
                ll_drawercontent.Drag += Ll_drawercontent_Drag;
                button2.Click += delegate (object a, EventArgs b) {
                    try
                    {
                        ShowVisibilityOnSwipe();
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };
                // OpenLayout expands the drawer only while button1 is visible, that is, while the
                // drawer is collapsed.
                button1.Click += OpenLayout;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }


            return view;
        }

        private void Ll_drawercontent_Drag(object sender, View.DragEventArgs e)
        {
            try
            {
                ShowDataOnDrawerClick();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Sets the activity's toolbar label and highlights one navigation item. SetGroupCheckable
        /// makes group 0 checkable with only one item checked at a time. Item 0 is checked when a
        /// non-empty user access level id matches the AccessLevelRepOnlyId string through
        /// CaseInsensitiveContains; otherwise item 1 is checked. The same index is checked in both
        /// the bottom navigation and the navigation view.
        /// </summary>
        void SetLabelText()
        {
            mainActivity = (MainActivity)Activity;
            mainActivity.tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QuickQuote), Resources.GetString(Resource.String.Quote));
            mainActivity.bottom_navigation.Menu.SetGroupCheckable(0, true, true);

            // An empty or missing access level id always falls through to item 1.
            string userAccessLevelId = UtilMethods.GetUserAccessLevelId_fromConfig();
            if (!string.IsNullOrEmpty(userAccessLevelId) && GetString(Resource.String.AccessLevelRepOnlyId).CaseInsensitiveContains(userAccessLevelId, StringComparison.OrdinalIgnoreCase))
            {
                mainActivity.bottom_navigation.Menu.GetItem(0).SetChecked(true);
                mainActivity.navigationView.Menu.GetItem(0).SetChecked(true);
            }
            else
            {
                mainActivity.bottom_navigation.Menu.GetItem(1).SetChecked(true);
                mainActivity.navigationView.Menu.GetItem(1).SetChecked(true);
            }
        }

        /// <summary>
        /// Bound to button1.Click. The visibility check keeps an already expanded drawer from being
        /// expanded again.
        /// </summary>
        public void OpenLayout(object sender, EventArgs e)
        {
            if (button1.Visibility == ViewStates.Visible)
            {
                try
                {
                    ShowDataOnDrawerClick();
                }
                catch (Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(Activity, ex);
                }
            }
        }

        /// <summary>
        /// Collapses the drawer after 5000 ms, but only if it is expanded when this is called. The
        /// state is not checked again when the delay ends.
        /// </summary>
        public void ShowVisibility()
        {
            try
            {
                if (button2.Visibility == ViewStates.Visible)
                {
                    Handler handler = new Handler();
                    Action runnable = () =>
                    {
                        ShowVisibilityOnSwipe();
                    };
                    handler.PostDelayed(runnable, 5000);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Collapses the drawer: it shows button1 and hides the summary rows and button2. It is the
        /// inverse of ShowDataOnDrawerClick, so any view added to one needs a matching change in
        /// the other.
        /// </summary>
        public void ShowVisibilityOnSwipe()
        {
            try
            {
                button1.Visibility = ViewStates.Visible;
                tv_EquipmentTotal.Visibility = ViewStates.Gone;
                tv_ShowLeaseType.Visibility = ViewStates.Gone;
                tv_LeaseType.Visibility = ViewStates.Gone;
                tv_ShowLeaseTerm.Visibility = ViewStates.Gone;
                tv_LeaseTerm.Visibility = ViewStates.Gone;
                tv_ShowFrequency.Visibility = ViewStates.Gone;
                tv_Frequency.Visibility = ViewStates.Gone;
                button2.Visibility = ViewStates.Gone;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Expands the drawer and fills the value fields from the current CommonClass selections
        /// through DisplayDrawerData. It then calls setLocalization, which also resets the title.
        /// </summary>
        public void ShowDataOnDrawerClick()
        {
            try
            {
                button1.Visibility = ViewStates.Gone;
                tv_EquipmentTotal.Visibility = ViewStates.Visible;
                tv_ShowLeaseType.Visibility = ViewStates.Visible;
                tv_LeaseType.Visibility = ViewStates.Visible;
                tv_ShowLeaseTerm.Visibility = ViewStates.Visible;
                tv_LeaseTerm.Visibility = ViewStates.Visible;
                tv_ShowFrequency.Visibility = ViewStates.Visible;
                tv_Frequency.Visibility = ViewStates.Visible;
                button2.Visibility = ViewStates.Visible;

                tv_LeaseType.Text = UtilMethods.DisplayDrawerData(CommonClass.Finleasetype);
                tv_LeaseTerm.Text = UtilMethods.DisplayDrawerData(CommonClass.Finleaseterm);
                tv_Frequency.Text = UtilMethods.DisplayDrawerData(CommonClass.listFrequency);
                // Runs after the values are set, so the labels and title match the current quote
                // type each time the drawer opens.
                setLocalization();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }


        /// <summary>
        /// Sets the drawer labels and the pager title for the standard quote. For the repayment
        /// quote type it swaps the title and the first label to their payment wording.
        /// </summary>
        private void setLocalization()
        {
            try
            {
                title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.quickQuoteSummary), Resources.GetString(Resource.String.TotalFinanced));
                tv_EquipmentTotal.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.equipment_total), Resources.GetString(Resource.String.Total));
                tv_ShowLeaseType.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.show_lease_type), Resources.GetString(Resource.String.LeaseType));
                tv_ShowLeaseTerm.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.show_lease_term), Resources.GetString(Resource.String.LeaseTerm));
                tv_ShowFrequency.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.show_frequency), Resources.GetString(Resource.String.Frequency));
                if (CommonClass.QuoteType == GetString(Resource.String.repayment))
                {
                    title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.TotalPaymentandTerm), Resources.GetString(Resource.String.Repayment));
                    tv_EquipmentTotal.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.show_repayment_amount), Resources.GetString(Resource.String.PaymentAmount));
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Setting CurrentItem raises PageSelected when the page changes, so moving to a page in
        /// code goes through the same guards as a swipe.
        /// </summary>
        public void navigateFragment(int position)
        {
            pager.CurrentItem = position;
        }

        /// <summary>
        /// Static and stateless apart from the shared CommonClass and QuickQuoteMdl values. Sorting
        /// before joining makes the stored string independent of selection order: choosing "36"
        /// then "12" stores "12,36", the same as choosing them the other way round. The sort also
        /// reorders the shared CommonClass lists in place.
        /// </summary>
        public static void checkQQValuesChanged()
        {
            CommonClass.leaseType.Sort();
            CommonClass.leaseTerm.Sort();
            QuickQuoteMdl.LeaseType = string.Join(",", CommonClass.leaseType);
            QuickQuoteMdl.LeaseTerm = string.Join(",", CommonClass.leaseTerm);
            QuickQuoteMdl.PaymentFrequency = CommonClass.listFrequency;
            QuickQuoteMdl.Commision = CommonClass.commision.ToString();
            QuickQuoteMdl.RepaymentAmount = CommonClass.RepaymentAmount;
            QuickQuoteMdl.HardwareAmt = CommonClass.HardwareAmt;
            QuickQuoteMdl.PrinterAmt = CommonClass.PrinterAmt;
            QuickQuoteMdl.ServicesAmt = CommonClass.ServicesAmt;
        }

        /// <summary>
        /// Builds a single spotlight target on the lease term label, with a radius of 300 and
        /// localized title, description and skip text. It runs it over 1000 ms with a decelerating
        /// interpolator of factor 2.
        /// </summary>
        private void ShowAppIntro()
        {
            try
            {
                var quickQS_target = new SimpleTargetBuilder(Activity)
               .SetPoint(tv_ShowLeaseTerm)
               .SetRadius(300f)
               .SetTitle(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.TutorialCEQQScreen3Heading), Resources.GetString(Resource.String.TutorialCEQQScreen3HeadingLeaseTerm)))
               .SetSkipButton(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Skip), Resources.GetString(Resource.String.skip)))
               .SetDescription(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.TutorialCEQQScreen3Description), Resources.GetString(Resource.String.TutorialCEQQScreen3DescriptionLeaseTerm)))
               .Build();

                spotlight = new SpotlightBuilder(Activity)
               .SetTargets(quickQS_target)
               .SetDuration(1000L)
               .SetAnimation(new DecelerateInterpolator(2f))
               .Start();
                // The tutorial is marked seen as soon as it starts, so it does not appear again
                // even if it is dismissed without the skip button.
                UtilMethods.SetTutorialSeenStatus(CommonClass.SeentutorialInQQSecond, true);
                // Skip is wired after Start. SkipClick uses the spotlight field assigned just
                // above.
                quickQS_target.SkipButton.Click += SkipClick;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Ends the tutorial and collapses the drawer that was expanded just before the spotlight
        /// started.
        /// </summary>
        private void SkipClick(object sender, EventArgs e)
        {
            spotlight.FinishSpotlight();
            ShowVisibilityOnSwipe();
        }
    }
}
