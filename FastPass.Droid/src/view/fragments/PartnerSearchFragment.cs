/*
 * Lets the user search partners by name and passes the chosen partner on to the credit-application
 * pager. Typing is debounced by one second, and a search starts only once the query reaches a
 * configured length. A tap on the search view fetches all partners with empty search text and
 * caches the response in CreditAppCommon.partnerResponse; later queries filter that cache locally
 * by case-insensitive substring, and fetch with the typed text only when no cache exists. Picking
 * a result stores the name and the matching partner details in CreditAppCommon and moves the
 * static pager to page 1. Returnresponse shows a progress bar that its callers dismiss.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;
using Newtonsoft.Json;

namespace FastPass.Droid.view.fragments
{
    public class PartnerSearchFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Static, so it is shared by all instances; OnCreateView sets it from a string resource.
        /// </summary>
        public static string TAG;
        private View view;
        private SearchView sv;
        private ListView lv;
        private ArrayAdapter _adapter;
        private TextView tv_Message;
        private string strPartnerName;
        /// <summary>
        /// Localized query hint shown in the search box.
        /// </summary>
        string svtext;

        string strCountryCode;
        string GeoCode;
        /// <summary>
        /// Starts as an empty, non-null object; fetches replace it, and a service that returns null
        /// leaves it null.
        /// </summary>
        private PartnerResponse partnerResponse = new PartnerResponse();
        private ConfigSettingsResponse configSettingsResponse = new ConfigSettingsResponse();
        /// <summary>
        /// Replaced by the TransactionDetail from the stored config on each fetch.
        /// </summary>
        private TransactionDetail transactionDetail = new TransactionDetail();

        private HPProgressBar hpProgressBar;
        CommonErrorMessages commonErrorMessages;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                TAG = Resources.GetString(Resource.String.component_ps_tv_PartnerSearch);

                Log.Debug(Resources.GetString(Resource.String.componebt_),  Resources.GetString(Resource.String.component_ps_logdebug));

                view = inflater.Inflate(Resource.Layout.fragment_partnersearch, container, false);

                hpProgressBar = new HPProgressBar(Activity);

                commonErrorMessages = CommonErrorMessages.Instance;

                lv = view.FindViewById<ListView>(Resource.Id.lv_showList);

                sv = view.FindViewById<SearchView>(Resource.Id.svLoc);

                tv_Message = view.FindViewById<TextView>(Resource.Id.tv_Message);

                tv_Message.Visibility = ViewStates.Invisible;
                setFonts();
                setLocalization();

                // Expands the search view and focuses it, so the text field is ready without
                // tapping the icon.
                sv.OnActionViewExpanded();
                sv.SetIconifiedByDefault(false);
                sv.RequestFocusFromTouch();

                // Debounces typing. Each keystroke swaps in a new token source and cancels the old
                // one, so an earlier one-second delay ends cancelled, and OnlyOnRanToCompletion
                // skips its continuation. For example, typing "a" then "b" within a second runs
                // the handler once, for "ab". The continuation runs on the UI context captured
                // here, so it can touch views.
                var throttleCts = new System.Threading.CancellationTokenSource();
                sv.QueryTextChange += (s, e) => {
                    Interlocked.Exchange(ref throttleCts, new System.Threading.CancellationTokenSource()).Cancel();
                    // throttleCts is read after the exchange, so the delay uses the newly created
                    // token.
                    Task.Delay(TimeSpan.FromMilliseconds(1000), throttleCts.Token)
                        .ContinueWith(_ => {
                            if (UtilMethods.IsNetworkAvailable(Activity))
                            {
                                sv_QueryTextChange(s, e);
                            }
                            else
                            {
                                commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.NetConnErrDesc), Resources.GetString(Resource.String.NetConnErrTitle)), false);
                            }
                        }
                    , System.Threading.CancellationToken.None,
                    TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.NotOnCanceled,
                    TaskScheduler.FromCurrentSynchronizationContext());
                };

                lv.ItemClick += lv_ItemClick;

                // Hidden until a search yields results.
                lv.Visibility = ViewStates.Invisible;

                sv.Click += (s, e) =>
                {
                    SearchView_Click(s, e);
                };

                UtilMethods.ResetTimer(Activity);

                return view;
            }

            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                return view;
            }
  
        }

        public void setFonts()
        {
            try
            {
                string RobotoThin = Resources.GetString(Resource.String.fonts_robotothin);

                // Walks the SearchView's internal children by fixed indexes to reach its text
                // field. If that layout differs, a cast throws, the error is logged and the
                // default font stays.
                LinearLayout searchBarLayout = (LinearLayout)sv.GetChildAt(0);
                LinearLayout searchPlateLayout = (LinearLayout)searchBarLayout.GetChildAt(2);
                LinearLayout searchTextLayout = (LinearLayout)searchPlateLayout.GetChildAt(1);

                AutoCompleteTextView tv_Search = (AutoCompleteTextView)searchTextLayout.GetChildAt(0);
                // Wraps the same child view as tv_Search, because the font helper takes an array.
                AutoCompleteTextView[] lst = { (AutoCompleteTextView)searchTextLayout.GetChildAt(0) };
                CustomFontMethods.ApplyFonts_AutoCompleteTextView(RobotoThin, lst);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        private void setLocalization()
        {
            try
            {
                svtext = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.sv_searchPartner), Resources.GetString(Resource.String.component_ps_label_PartnerSearch));
                sv.SetQueryHint(svtext);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// As an async void handler, it catches its own exceptions, since nothing awaits it.
        /// </summary>
        private async  void SearchView_Click(object sender, EventArgs e)
        {
            try
            {
                if (UtilMethods.IsNetworkAvailable(Activity) == true)
                {
                    // Empties the list before results arrive.
                    lv.Adapter = new CustomArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, new List<string>());

                    if (CreditAppCommon.partnerResponse != null)
                    {
                        this.partnerResponse = CreditAppCommon.partnerResponse;
                        HideKeyboard();
                    }
                    else
                    {
                        // Empty search text requests the full partner list, which the typed
                        // queries then filter locally.
                        this.partnerResponse = await this.Returnresponse("");

                        if (this.partnerResponse == null)
                        {
                            commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ps_nodmvInvalidDesc), Resources.GetString(Resource.String.ps_nodmvInvalidTitle)), true);
                        }

                        // A null response is stored too, so the next tap fetches again instead of
                        // reusing it.
                        CreditAppCommon.partnerResponse = this.partnerResponse;
                        HideKeyboard();
                    }


                    // Closes the progress bar that Returnresponse opened.
                    hpProgressBar.DismissProgres();

                    // Both branches above leave the cache holding the current response, so this
                    // reads the same value back.
                    this.partnerResponse = CreditAppCommon.partnerResponse;

                    if (this.partnerResponse != null)
                    {
                        if (this.partnerResponse.GetPartnerDetailsByPartnerNameDetail != null)
                        {
                            // No partner detail block or zero partners fall through to the
                            // no-results alert.
                            if (this.partnerResponse.GetPartnerDetailsByPartnerNameDetail.PartnerDetails.Count > 0)
                            {
                                tv_Message.Visibility = ViewStates.Invisible;

                                List<String> ps_code = partnerResponse.GetPartnerDetailsByPartnerNameDetail.PartnerDetails.Select(o => o.Name).ToList();

                                if (ps_code != null && ps_code.Count > 0)
                                {
                                    lv.Visibility = ViewStates.Visible;
                                    // lv_ItemClick reads the tapped name back through _adapter, so
                                    // it must be the adapter the list shows.
                                    _adapter = new CustomArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, ps_code);
                                    lv.Adapter = _adapter;
                                }
                                else
                                {
                                    HideKeyboard();
                                    ShowErrorMessageVisiblity();
                                }
                            }
                            else
                            {
                                ShowErrorMessageVisiblity();
                            }
                        }
                        else
                        {
                            ShowErrorMessageVisiblity();
                        }
                    }

                }
                else
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.NetConnErrDesc), Resources.GetString(Resource.String.NetConnErrTitle)), false);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Shows the progress bar, builds a partner search request from the device cookies and
        /// stored config, and awaits the service. On success the bar stays open for the caller to
        /// dismiss. On an exception the bar is closed, the error logged, and the previous
        /// partnerResponse returned: on the first call that is the empty object created with the
        /// field, not null.
        /// </summary>
        public async Task<PartnerResponse> Returnresponse(string searchText)
        {
            try
            {
                UtilMethods.ResetTimer(Activity);
                hpProgressBar.ShowProgress(Activity, "", false);
                CreditApplicationService service = new CreditApplicationService();

                Uri address = new Uri(SellaRen.PartnerSearchUri);
                // Cookies stored on the device for the partner search address are sent with the
                // service call.
                CookieContainer cookieJar = UtilMethods.GetCookiesFromDevice(address);

                this.configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();

                if (this.configSettingsResponse != null)
                {
                    this.transactionDetail = this.configSettingsResponse.TransactionDetail;
                    if (this.configSettingsResponse.ConfigurationDataset != null && this.configSettingsResponse.ConfigurationDataset.UserProfile != null)
                    {
                        UserProfile userProfile = this.configSettingsResponse.ConfigurationDataset.UserProfile;
                        this.strCountryCode = userProfile.UserCountryCode;
                        this.GeoCode = userProfile.GeoCode;

                        // For dealer preferred partner will be empty, for distributor it will be the dealer supplier it
                        if (userProfile.UserContactAccessLevelCd == "DSTADM"
                            || userProfile.UserContactAccessLevelCd == "DSTGEN"
                            || userProfile.UserContactAccessLevelCd == "DSTQUO")
                        {
                            // These access levels replace the distributor id with the profile's
                            // supplier id and blank out the partner supplier; other levels keep
                            // the config values as they are.
                            this.transactionDetail.DistributorId = userProfile.PhxSupplierId;
                            this.transactionDetail.PartnerSupplierId = 0;
                            this.transactionDetail.PartnerSupplierName = "";
                        }

                    }
                }

                // Only the search type, the search text and the user's geo and country codes vary;
                // all advanced filters and parameters are sent empty.
                PartnerSearchRequest Partrequest = new PartnerSearchRequest
                {
                    TransactionDetail = this.transactionDetail,
                    GetPartnerDetailsByPartnerNameRequestDetail = new GetPartnerDetailsByPartnerNameRequestDetail()
                    {
                        SourceEntryPerson = UtilMethods.GetSourceEntryPerson(),
                        GeoCode = this.GeoCode,
                        CountryCode = this.strCountryCode,
                        SearchType = Resources.GetString(Resource.String.ps_searchtype),
                        SearchText = searchText,
                        AdvancedSearchFilter1 = "",
                        AdvancedSearchFilter2 = "",
                        AdvancedSearchParameter1 = "",
                        AdvancedSearchParameter = "",
                        AdvancedSearchParameter2 = ""
                    }
                };
                // The request payload is logged before the call is made.
                AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.servicelogs_pSearch), Partrequest, Activity);
                this.partnerResponse = await service.GetPartners(Partrequest, cookieJar);
                
            }
            catch (Exception ex)
            {
                hpProgressBar.DismissProgres();

                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                
            }

            return this.partnerResponse;
        }

        /// <summary>
        /// Minimum and empty lengths come from integer resources. Taking a minimum of 3 as an
        /// example, "ab" does nothing, "abc" searches, and clearing the box to the empty length
        /// hides the list and the message. Lengths between those two leave the list as it is. The
        /// finally block closes the progress bar on every path.
        /// </summary>
        public async void sv_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            try
            {
                var searchtextlength = Resources.GetInteger(Resource.Integer.ps_searchtextlentg);
                var emptytextlenth = Resources.GetInteger(Resource.Integer.ps_emptytextlenth);
                if (e.NewText.Length >= searchtextlength)
                {
                    lv.Visibility = ViewStates.Visible;
                    // A plain empty adapter clears old rows while the search runs.
                    lv.Adapter = new ArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, new List<string>());

                    if (CreditAppCommon.partnerResponse != null)
                    {
                        this.partnerResponse = CreditAppCommon.partnerResponse;
                        HideKeyboard();
                    }
                    else
                    {
                        // Fetches with the typed text; unlike the tap path, this response is not
                        // written to CreditAppCommon.
                        this.partnerResponse = await Returnresponse(e.NewText);
                    }


                    if (partnerResponse != null)
                    {
                        // Filters the held response by the typed text.
                        GetPartnerResponce(e.NewText);
                        hpProgressBar.DismissProgres();
                        HideKeyboard();
                    }
                    else
                    {
                        HideKeyboard();
                        // A null response shows the invalid-search alert with its final flag set
                        // to true.
                        commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ps_nodmvInvalidDesc), Resources.GetString(Resource.String.ps_nodmvInvalidTitle)), true);
                    }
                }
                else if (e.NewText.Length == emptytextlenth)
                {
                    lv.Visibility = ViewStates.Invisible;
                    tv_Message.Visibility = ViewStates.Invisible;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            finally
            {
                hpProgressBar.DismissProgres();
            }
        }

        /// <summary>
        /// Clears focus first, so the search view does not reopen the keyboard, then hides it using
        /// the fragment root's window token.
        /// </summary>
        public void HideKeyboard()
        {
            sv.ClearFocus();
            InputMethodManager inputManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            inputManager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }

        public void GetPartnerResponce(string searchText)
        {
            try
            {
                if (partnerResponse.GetPartnerDetailsByPartnerNameDetail != null)
                {
                    if (this.partnerResponse.GetPartnerDetailsByPartnerNameDetail.PartnerDetails.Count > 0)
                    {
                        tv_Message.Visibility = ViewStates.Invisible;

                        // Keeps names containing the search text in any letter case. For example,
                        // partners "Alpha Co" and "Beta" with text "al" give ["Alpha Co"].
                        List<String> ParName = partnerResponse.GetPartnerDetailsByPartnerNameDetail.PartnerDetails.Where(x => x.Name.CaseInsensitiveContains(searchText, StringComparison.InvariantCultureIgnoreCase)).Select(o => o.Name).ToList();

                        if (ParName != null && ParName.Count > 0)
                        {
                            // _adapter holds a separate ArrayAdapter over the same list, so
                            // positions tapped in the displayed CustomArrayAdapter map to the same
                            // names when lv_ItemClick reads them.
                            _adapter = new ArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, ParName);
                            var adapter = new CustomArrayAdapter(Activity, Android.Resource.Layout.SimpleListItem1, ParName);
                            lv.Adapter = adapter;

                        }
                        else
                        {
                            HideKeyboard();
                            ShowErrorMessageVisiblity();
                        }
                    }
                    else
                    {
                        ShowErrorMessageVisiblity();
                    }
                }
                else
                {
                    ShowErrorMessageVisiblity();
                }
            }

            catch (Exception ex)
            {
                // Any exception while filtering is treated like an empty result, then logged.
                ShowErrorMessageVisiblity();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Closes the progress bar, removes both the list and the message label from layout, and
        /// shows the no-results alert.
        /// </summary>
        public void ShowErrorMessageVisiblity()
        {
            hpProgressBar.DismissProgres();

            tv_Message.Visibility = ViewStates.Gone;
            lv.Visibility = ViewStates.Gone;
            commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ps_nrdmvInvalidDesc), Resources.GetString(Resource.String.ps_nrdmvInvalidTitle)), true);
        }

        void lv_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            try
            {
                // Reads the name at the tapped position from _adapter, which must match the list
                // currently shown.
                strPartnerName = _adapter.GetItem(e.Position).ToString();
                Toast.MakeText(Context, strPartnerName, ToastLength.Short).Show();

                CreditAppCommon.PartnerName = strPartnerName;

                // Clear search field.
                sv.SetQuery("", false);

                // Hides the list once a partner has been picked.
                lv.Visibility = ViewStates.Gone;

                // Every partner whose name equals the pick exactly (ordinal comparison) is kept,
                // so duplicate names all pass through.
                if (this.partnerResponse.GetPartnerDetailsByPartnerNameDetail.PartnerDetails != null)
                {
                    //When partner detail we have already then binding it
                    CreditAppCommon.partnerDetails = this.partnerResponse.GetPartnerDetailsByPartnerNameDetail.PartnerDetails
                    .Where(x => string.Equals(x.Name, strPartnerName, StringComparison.Ordinal)).ToList();
                }
                              
                // Moves the static pager forward; with partner search on, page 1 is the customer
                // search step.
                CreditAppPagerFragment.pager.CurrentItem = 1;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        public static PartnerSearchFragment NewInstance()
        {
            // An empty arguments bundle is attached so the framework can recreate the fragment.
            PartnerSearchFragment partnerSearchFragment = new PartnerSearchFragment { Arguments = new Bundle() };
            return partnerSearchFragment;
        }
    }
}
