/*
 * Runs a three-page firm quote flow (lease type and term, product selection, quote detail) in a
 * CustomViewPager fed by FirmquotePagerAdapter and mirrored by a tab strip. On every page change
 * it copies the shared CommonClass quote values into FirmQuoteMdl, snaps back from pages whose
 * earlier steps are not yet valid, and sets the toolbar title and drawer controls for the page it
 * lands on. A collapsible header (button1 expands, button2 collapses, tapping ll_drawercontent
 * also expands) shows the selected customer and a lease summary, and collapses itself 5000 ms
 * after opening. Views are kept in static fields so other fragments can reach them, so GetId has
 * to run before setFonts and before any handler is attached.
 */
using System;

using Android.OS;
using Android.Support.V4.App;
using Android.Views;


using FastPass.Droid.view.dataadapters;
using Android.Widget;
using FastPass.Localizations;
using Android.Content;
using Android.Support.Design.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Models;
using Android.Support.V4.View;
using Utility = ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.fragments
{
    public class FirmquotepagerFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Root of the inflated layout; GetId looks up every child view through it.
        /// </summary>
        View view;
        /// <summary>
        /// Static so other fragments can read and move the same pager; the last created instance
        /// overwrites it.
        /// </summary>
        public static CustomViewPager pager;
        public static Button button1, button2;
        public string leaseTypeAndTerm, quoteDisplay, productSelection;
        TabLayout tabLayout;
        public static TextView title,
          tv_YourCustomer, tv_CustomerName, tv_ShowLeaseType, tv_LeaseType,
          tv_ShowLeaseTerm, tv_LeaseTerm, tv_ShowFrequency, tv_Frequency;
        private CommonErrorMessages commonErrorMessages;
        /// <summary>
        /// Decides whether expanding the header shows the lease type, term and frequency rows; it
        /// is set to true only when the second page is reached with a lease term chosen.
        /// </summary>
        bool ShowAllTypeData = true;
        string fromAction = "";
        LinearLayout ll_drawercontent;
        public static TextView tv_Conditional_Message;
        public static LinearLayout ll_conditional_msg;
        /// <summary>
        /// Static flag for the conditional message bar; expanding the header shows the bar only
        /// while this is true.
        /// </summary>
        public static bool isConditionalMsgShow = false;
        string currentLanguage = "";
        FastPass.Droid.view.activities.MainActivity mainActivity;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            view = inflater.Inflate(Resource.Layout.layout_firm_quote_viewpager, container, false);
            try
            {

                // Fills the view fields first; every step below reads them.
                GetId();
                setFonts();
                // Tags the pager with the firm quote type from resources.
                pager.QQType = GetString(Resource.String.firm);

                pager.Adapter = new FirmquotePagerAdapter(ChildFragmentManager);

                // The second argument lets the tabs rebuild when the adapter's content changes.
                tabLayout.SetupWithViewPager(pager, true);
                commonErrorMessages = CommonErrorMessages.Instance;
                mainActivity = (FastPass.Droid.view.activities.MainActivity)Activity;
                mainActivity.tv_label.Text = UtilMethods.GetLocalizationString(GetString(Resource.String.firmquote), GetString(Resource.String.plus_root_menu_firmquote));

                // Makes group 0 of the bottom navigation non-checkable, so no item there shows as
                // selected while this screen is open.
                mainActivity.bottom_navigation.Menu.SetGroupCheckable(0, false, true);
                // Sets up the first page's header state when the pager opens on page 0; later page
                // changes go through PageSelected.
                if (pager.CurrentItem == 0)
                {
                    title.Text = leaseTypeAndTerm;
                    ConfigSettingsResponse hd = UtilMethods.GetConfigSettingsFromDevice();
                    currentLanguage = hd.ConfigurationDataset.UserProfile.UserCntctPrfrdLangCd;
                    LocalizationData.SetLocalizationFromConfig(hd.ConfigurationDataset.LocalizationConfiglist);

                    // Uses the localized lease type and term label when the lookup returns a
                    // value, otherwise the fixed English text.
                    title.Text = LocalizationData.GetLocalizedValues(currentLanguage, Resources.GetString(Resource.String.mobile_lblRowName_Literal_LTT)) != null ? LocalizationData.GetLocalizedValues(currentLanguage, "FIRMQUOTE.LTT") : "Lease Type and Term";
                    button1.Enabled = true;
                    ll_drawercontent.Enabled = true;
                    button2.Visibility = ViewStates.Gone;
                    // Hides the lease summary rows when the header expands on the first page.
                    ShowAllTypeData = false;
                }
                pager.PageSelected += (sender, e) =>
                {
                    mainActivity.HideCustomKeyBoard();
                    // If a customer info fragment is showing in the main container, it is removed
                    // on any page change so it does not stay over the pager.
                    Fragment fragment = Activity.SupportFragmentManager.FindFragmentById(Resource.Id.FL_container);

                    if (fragment is FirmQuoteCustomerInfoFragement)
                    {

                        Activity.SupportFragmentManager.BeginTransaction()
                   .Remove(fragment).Commit();
                    }
                    // The validity checks below are skipped while an existing quote is being
                    // edited.
                    if (!CommonClass.isFQEdit)
                    {
                        checkFQValuesChanged();

                        // e.Position - 1 is the page being left behind when moving forward; for
                        // example landing on page 1 while the first screen is invalid gives 1 - 1
                        // == 0 and snaps back to page 0, and landing on page 2 with an invalid
                        // second screen snaps back to page 1.
                        if (!CommonClass.isFQFirstScreenValid && e.Position -1 == 0)
                        {
                            pager.SetCurrentItem(0, false);
                            return;
                        }
                        else if (!CommonClass.isFQSecondScreenValid && e.Position -1 == 1)
                        {
                            pager.SetCurrentItem(1, false);
                            return;
                        }

                        // Reached only when no snap-back happened.
                        CommonClass.isFQSwipeAllowed = true;
                    }
                    
                    
                    if (e.Position == 0) //screen 1
                    {
                        try
                        {
                            title.Text = leaseTypeAndTerm;
                            ConfigSettingsResponse hd = UtilMethods.GetConfigSettingsFromDevice();
                            currentLanguage = hd.ConfigurationDataset.UserProfile.UserCntctPrfrdLangCd;
                            LocalizationData.SetLocalizationFromConfig(hd.ConfigurationDataset.LocalizationConfiglist);
                            // Prefers the localized title and falls back to leaseTypeAndTerm when
                            // the lookup returns null.
                            title.Text = LocalizationData.GetLocalizedValues(currentLanguage, Resources.GetString(Resource.String.mobile_lblRowName_Literal_LTT)) != null ? LocalizationData.GetLocalizedValues(currentLanguage, Resources.GetString(Resource.String.mobile_lblRowName_Literal_LTT)) : leaseTypeAndTerm;
                            button1.Enabled = true;
                            ll_drawercontent.Enabled = true;
                            button2.Visibility = ViewStates.Gone;
                            ShowAllTypeData = false;
                        }
                        catch (Exception ex)
                        {
                            Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);

                        }
                    }
                    else if (e.Position == 1)//screen 2
                    {
                        try
                        {
                            // A pending non-standard term (a value of length exactly 1 or the
                            // visibility flag set) keeps the user on page 0: the field is
                            // highlighted and made focusable, and swiping is locked.
                            if (CommonClass.FQNonStandardTerm.Length == 1 || CommonClass.IsVisibleFQNonStandardTerm)
                            {
                                FirmquoteFragment.edit_nonstandardTerm.SetBackgroundResource(Resource.Drawable.edittext_round_corner_style_fastpass);
                                FirmquoteFragment.edit_nonstandardTerm.Focusable = true;
                                pager.CurrentItem = 0;
                                pager.setAllowedSwipeDirection(SwipeDirection.none);
                            }
                            else
                            {
                                // With no lease term chosen the product page cannot be used, so
                                // the pager returns to page 0 and swiping is locked.
                                if (string.IsNullOrEmpty(CommonClass.firm_Finleaseterm))
                                {
                                    pager.setAllowedSwipeDirection(SwipeDirection.none);
                                    pager.CurrentItem = 0;
                                }
                                else
                                {
                                    button1.Enabled = true;
                                    ll_drawercontent.Enabled = true;
                                    
                                    title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.mobile_lblHeading_BtnAddProduct), Resources.GetString(Resource.String.mobile_btnAddProduct));
                                    ConfigSettingsResponse hd = UtilMethods.GetConfigSettingsFromDevice();
                                    currentLanguage = hd.ConfigurationDataset.UserProfile.UserCntctPrfrdLangCd;
                                    LocalizationData.SetLocalizationFromConfig(hd.ConfigurationDataset.LocalizationConfiglist);

                                    // From here on, expanding the header shows the lease summary
                                    // rows.
                                    ShowAllTypeData = true;

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                        }
                    }
                    else if (e.Position == 2)//screen 3
                    {
                        try
                        {
                        
                            // If the inputs changed since the last calculation, the quote page
                            // would be out of date, so the pager goes back to page 1 and only
                            // swipes toward the left are allowed.
                            if (!CommonClass.IsFQCalculate && FirmQuoteMdl.isFQInputsChanged)
                            {
                                pager.setAllowedSwipeDirection(SwipeDirection.left);
                                pager.CurrentItem = 1;
                            }
                            else
                            {                        
                                // The header cannot be expanded while the quote detail page is
                                // showing.
                                button1.Enabled = false;
                                ll_drawercontent.Enabled = false;
                                title.Text = quoteDisplay;

                                ConfigSettingsResponse hd = UtilMethods.GetConfigSettingsFromDevice();
                                currentLanguage = hd.ConfigurationDataset.UserProfile.UserCntctPrfrdLangCd;
                                LocalizationData.SetLocalizationFromConfig(hd.ConfigurationDataset.LocalizationConfiglist);

                                title.Text = LocalizationData.GetLocalizedValues(currentLanguage, Resources.GetString(Resource.String.mobile_lblRowName_QuoteDetail_Span)) != null ? LocalizationData.GetLocalizedValues(currentLanguage, Resources.GetString(Resource.String.mobile_lblRowName_QuoteDetail_Span)) : quoteDisplay;
                                // Clears the conditional message flag so expanding the header does
                                // not show a message from an earlier quote.
                                isConditionalMsgShow = false;
                                ShowAllTypeData = false;
                            }

                            
                            
                        }
                        catch (Exception ex)
                        {
                            Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                        }
                    }
                };
                pager.PageScrolled += (sender, e) =>
                {

                };
                pager.PageScrollStateChanged += (sender, e) =>
                {
                    // State 1 is the ViewPager dragging state; when a drag starts on page 0 in the
                    // left-to-right direction, the values are copied and the first page validates
                    // its inputs before the move.
                    if (e.State == 1 && pager.CurrentItem == 0 && pager.isLeftToRightSwipe)
                    {
                        checkFQValuesChanged();
                        // Gets the page's fragment from the adapter and only calls it if it is the
                        // expected type.
                        if (pager.Adapter.InstantiateItem(pager, 0) is FirmquoteFragment)
                        {
                            var fragment = (FirmquoteFragment)pager.Adapter.InstantiateItem(pager, 0);
                            fragment.validateFQInputs();
                        }
                    }
                    else if (e.State == 1 && pager.CurrentItem == 1 && pager.isLeftToRightSwipe)
                    {
                        // A drag away from the product page in the same direction runs the quote
                        // calculation first, so the detail page has results.
                        if (pager.Adapter.InstantiateItem(pager, 1) is FirmQuoteAddproductFragment)
                        {
                            var fragment = (FirmQuoteAddproductFragment)pager.Adapter.InstantiateItem(pager, 1);
                            fragment.CalculateFirmQuote();
                        }
                    }
                };
                // Expands the header: swaps the buttons, shows the conditional message if flagged,
                // fills customer and label texts, then schedules the automatic collapse.
                button1.Click += (a, b) =>
                {
                    try
                    {
                        button1.Visibility = ViewStates.Gone;
                        button2.Visibility = ViewStates.Visible;
                        if (isConditionalMsgShow)
                        {
                            ll_conditional_msg.Visibility = ViewStates.Visible;
                        }
                        ShowSelectedCustomerName();
                        setLocalization();
                        ShowVisibility();

                        // setLocalization has already made the summary rows visible, so they are
                        // hidden again here when the current page does not show them.
                        if (ShowAllTypeData == false)
                        {
                            HideData();
                        }
                        else
                        {
                            ShowData();
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }


                };
                // Collapses the header and hides everything that expanding showed.
                button2.Click += (a, b) =>
                {
                    try
                    {
                        button1.Visibility = ViewStates.Visible;
                        HideData();
                        HideSelectedCustomerName();
                        button2.Visibility = ViewStates.Gone;
                        ll_conditional_msg.Visibility = ViewStates.Gone;
                    }
                    catch (Exception ex)
                    {
                        Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };
                ll_drawercontent.Click += Showlayout;
                // A "from" value of "quotelist" opens the flow directly on the quote detail page
                // (index 2) with the conditional message cleared.
                if (Arguments != null)
                {
                    fromAction = Arguments.GetString("from");
                    if (fromAction != null)
                    {
                        if (fromAction.Equals("quotelist"))
                        {
                            isConditionalMsgShow = false;
                            pager.CurrentItem = 2;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            return view;
        }
        /// <summary>
        /// Same steps as the button1 click, but only when the header is currently collapsed, so
        /// tapping an expanded header does nothing.
        /// </summary>
        private void Showlayout(object sender, EventArgs e)
        {
            try
            {
                if (button1.Visibility == ViewStates.Visible)
                {
                    button1.Visibility = ViewStates.Gone;
                    button2.Visibility = ViewStates.Visible;
                    if (isConditionalMsgShow)
                    {
                        ll_conditional_msg.Visibility = ViewStates.Visible;
                    }

                    ShowSelectedCustomerName();
                    setLocalization();
                    ShowVisibility();
                    if (ShowAllTypeData == false)
                    {
                        HideData();
                    }
                    else
                    {
                        ShowData();
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Called after each expand; when the collapse button is visible it posts a collapse that
        /// runs 5000 ms later on the handler's thread.
        /// </summary>
        public void ShowVisibility()
        {
            try
            {
                if (button2.Visibility == ViewStates.Visible)
                {
                    Handler h = new Handler();  //use main thread handler  
                    Action myAction = () =>
                    {
                        button1.Visibility = ViewStates.Visible;

                        HideData();
                        HideSelectedCustomerName();
                        button2.Visibility = ViewStates.Gone;
                        ll_conditional_msg.Visibility = ViewStates.Gone;

                    };
                    h.PostDelayed(myAction, 5000);
                }
            }
            catch (Exception ex)
            {
                Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Moves the pager to the given page index; this raises PageSelected, so the same
        /// validation and snap-back rules apply.
        /// </summary>
        public void navigateFragment(int position)
        {
            pager.CurrentItem = position;

        }
        /// <summary>
        /// Supplies an empty Arguments bundle so a caller can add a "from" value before the
        /// fragment is shown; OnCreateView reads it.
        /// </summary>
        public static FirmquotepagerFragment NewInstance()
        {
            var f = new FirmquotepagerFragment { Arguments = new Bundle() };
            return f;
        }
        /// <summary>
        /// Fills the customer name from the shared CommonClass value and shows it with its label.
        /// </summary>
        public void ShowSelectedCustomerName()
        {
            try
            {
                tv_CustomerName.Text = CommonClass.CustomerName;
                tv_YourCustomer.Visibility = ViewStates.Visible;
                tv_CustomerName.Visibility = ViewStates.Visible;
            }
            catch (Exception ex)
            {
                Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }
        public void HideSelectedCustomerName()
        {
            tv_YourCustomer.Visibility = ViewStates.Gone;
            tv_CustomerName.Visibility = ViewStates.Gone;
        }
        /// <summary>
        /// Shows the three lease summary rows and fills their values from the shared firm quote
        /// fields, passed through UtilMethods.DisplayDrawerData.
        /// </summary>
        public void ShowData()
        {
            try
            {
                tv_ShowLeaseType.Visibility = ViewStates.Visible;
                tv_LeaseType.Visibility = ViewStates.Visible;
                tv_ShowLeaseTerm.Visibility = ViewStates.Visible;
                tv_LeaseTerm.Visibility = ViewStates.Visible;
                tv_ShowFrequency.Visibility = ViewStates.Visible;
                tv_Frequency.Visibility = ViewStates.Visible;
                tv_LeaseType.Text = UtilMethods.DisplayDrawerData(CommonClass.firm_Finleasetype);
                tv_LeaseTerm.Text = UtilMethods.DisplayDrawerData(CommonClass.firm_Finleaseterm);
                tv_Frequency.Text = UtilMethods.DisplayDrawerData(CommonClass.firm_Finfreqency);

            }
            catch (Exception ex)
            {
                Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }
        /// <summary>
        /// Hides the lease summary labels and values but leaves their text unchanged for the next
        /// ShowData.
        /// </summary>
        public void HideData()
        {
            try
            {
                tv_ShowLeaseType.Visibility = ViewStates.Gone;
                tv_LeaseType.Visibility = ViewStates.Gone;
                tv_ShowLeaseTerm.Visibility = ViewStates.Gone;
                tv_LeaseTerm.Visibility = ViewStates.Gone;
                tv_ShowFrequency.Visibility = ViewStates.Gone;
                tv_Frequency.Visibility = ViewStates.Gone;
            }
            catch (Exception ex)
            {
                Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }
        /// <summary>
        /// A failed lookup is logged and leaves the remaining fields unset, so later use of them
        /// throws inside the callers' own catch blocks.
        /// </summary>
        public void GetId()
        {
            try
            {
                pager = view.FindViewById<CustomViewPager>(Resource.Id.viewpager_id);
                tabLayout = view.FindViewById<TabLayout>(Resource.Id.tabs_id);
                button1 = view.FindViewById<Button>(Resource.Id.btn_nav_heading);
                button2 = view.FindViewById<Button>(Resource.Id.btn_nav_collapse_heading);
                title = view.FindViewById<TextView>(Resource.Id.tv_heading_toolbar);

                tv_YourCustomer = view.FindViewById<TextView>(Resource.Id.tv_YourCustomer);
                tv_CustomerName = view.FindViewById<TextView>(Resource.Id.tv_CustomerName);
                tv_ShowLeaseType = view.FindViewById<TextView>(Resource.Id.tv_Firm_ShowCustomerType);
                tv_LeaseType = view.FindViewById<TextView>(Resource.Id.tv_Firm_CustomerType);
                tv_ShowLeaseTerm = view.FindViewById<TextView>(Resource.Id.tv_Firm_ShowLeaseTerm);
                tv_LeaseTerm = view.FindViewById<TextView>(Resource.Id.tv_Firm_LeaseTerm);
                tv_ShowFrequency = view.FindViewById<TextView>(Resource.Id.tv_Firm_ShowPaymentFrequency);
                tv_Frequency = view.FindViewById<TextView>(Resource.Id.tv_Firm_PaymentFrequency);
                ll_drawercontent = view.FindViewById<LinearLayout>(Resource.Id.ll_drawercontent);
                // Page title texts from resources; the PageSelected handler uses them as fallbacks
                // when a localized value is missing.
                quoteDisplay = Resources.GetString(Resource.String.firm_tabquotedisplay);
                leaseTypeAndTerm = Resources.GetString(Resource.String.firm_tabLeasetypeTerm);
                productSelection = Resources.GetString(Resource.String.firm_tabproductselection);
                tv_Conditional_Message = view.FindViewById<TextView>(Resource.Id.tv_conditionalmsg);
                ll_conditional_msg = view.FindViewById<LinearLayout>(Resource.Id.ll_conditionalmsg);

            }
            catch (Exception ex)
            {
                Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Calls ShowData before setting the row labels, so the summary rows are visible at this
        /// point; the caller may hide them again afterwards.
        /// </summary>
        private void setLocalization()
        {

            try
            {
                ShowData();

                tv_YourCustomer.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.mobile_lblHeading_YourCustomer), Resources.GetString(Resource.String.mobile_lblRowLink_CustomerTitle));
                tv_ShowLeaseType.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.mobile_lblRowName_LeaseType_Literal), Resources.GetString(Resource.String.mobile_lblRowName_LeaseType_Label));
                tv_ShowLeaseTerm.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.mobile_lblRowName_LTTerm), Resources.GetString(Resource.String.mobile_lblRowName_LeaseTerm));
                tv_ShowFrequency.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.mobile_lblRowName_Literal_Frequency), Resources.GetString(Resource.String.mobile_lblRowName_Frequency));

            }
            catch (Exception ex)
            {
                Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        /// <summary>
        /// Static so other fragments can call it; it copies the current firm quote selections from
        /// CommonClass into FirmQuoteMdl, with the commission progress stored as a string.
        /// </summary>
        public static void checkFQValuesChanged()
        {
            FirmQuoteMdl.LeaseType = CommonClass.firm_Finleasetype;
            FirmQuoteMdl.LeaseTerm = CommonClass.firm_Finleaseterm;
            FirmQuoteMdl.PaymentFrequency = CommonClass.firm_Finfreqency;
            FirmQuoteMdl.ProgramType = CommonClass.firm_programtype;
            FirmQuoteMdl.ProductCount = CommonClass.FQProductCount;
            FirmQuoteMdl.Products = CommonClass.FQProducts;
            FirmQuoteMdl.FirmtotalAmount = CommonClass.FirmtotalAmount;
            FirmQuoteMdl.Commision = CommonClass.firmcommissionprogress.ToString();
        }
        /// <summary>
        /// Uses three font resources: bold for the title, medium for the conditional message and
        /// lease rows, and regular for the customer label and name.
        /// </summary>
        public void setFonts()
        {
            try
            {
                string font = Resources.GetString(Resource.String.fonts_com_sharp_bold);
                string medium_font = Resources.GetString(Resource.String.fonts_hp_medium);
                string regular_font = Resources.GetString(Resource.String.fonts_hp_regular);
                CustomFontMethods.ApplyFonts_TextView(font, title);
                CustomFontMethods.ApplyFonts_TextView(medium_font, tv_Conditional_Message, tv_ShowLeaseType, tv_LeaseType, tv_ShowLeaseTerm, tv_LeaseTerm, tv_ShowFrequency, tv_Frequency);
                CustomFontMethods.ApplyFonts_TextView(regular_font, tv_YourCustomer, tv_CustomerName);
            }

            catch (Exception ex)
            {
                Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
    }
}
