/*
 * Drives the add-products step of a detailed quote: the user picks a product group from a filtered
 * search list, enters a quantity and a unit price, and adds the line to a static list shown in a
 * RecyclerView. Each edit of the quantity or price recomputes a running total into the total text
 * view, and that view's change handler redraws the circular border chart against the maximum
 * approval amount and re-evaluates the add and calculate buttons. Calculate checks the total
 * against the minimum and maximum deal sizes read from device config, builds a pricing request
 * from the adapter's items and awaits the detail-quote service. When lease options come back, it
 * moves the pager to its third page. Much state is static and shared with CommonClass_DetailQuote
 * and the adapter, so the flags IsBlank, IsColorGreen, IsCalculate and IsDQCalculate must be kept
 * in step by every handler.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.InputMethodServices;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.dataadapters;
using FastPass.Models;
using FastPass.Services;
using ALRITRO.Droid.Utility;
using Java.Util;
using Newtonsoft.Json;
using static Android.Widget.SearchView;
using SearchView = Android.Widget.SearchView;
using Drawable = Android.Graphics.Drawables.Drawable;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// One page of the detail-quote pager. Most widgets, lists and flags are static so that the
    /// static IsCalculateButtonEnable and the adapter can reach them without an instance; values
    /// written by one instance are therefore seen by any other.
    /// </summary>
    public class DetailQuoteAddproductFragment : Android.Support.V4.App.Fragment
    {
        #region variables and DataTypes       

        /// <summary>
        /// Used as the category for the event-log calls made on add, calculate and page reload.
        /// </summary>
        public static string TAG = "DetailQuote Addproduct";

        /// <summary>
        /// The product lines the user has added. It is static, so it survives the fragment view
        /// being rebuilt, and OnCreateView replaces it with the saved product list when a saved
        /// quote exists. Addproduct appends to it and rebuilds the adapter over it.
        /// </summary>
        public static List<AddProductDetails> addproductarraylist = new List<AddProductDetails>();
        /// <summary>
        /// Lease options from the last calculation; null when GetApiResponse reports a failure,
        /// empty when the service returned none.
        /// </summary>
        public static List<LeasePaymentOption_DQ> DQ_LeasePaymentOption = new List<LeasePaymentOption_DQ>();
        public static List<AddProductDetails> editAddProductDetails = new List<AddProductDetails>();

        /// <summary>
        /// et_Amount holds the quantity, which TextValueChanges parses as an integer; et_Value
        /// holds the unit price, which is parsed with the culture-aware helper.
        /// </summary>
        public static EditText et_Amount, et_Value;
        private View view;
        public static string TotalRequestAmount = "0";
        private TextView tv_Quantity, tv_Price, tvAddproduct, text_tfa;
        /// <summary>
        /// Shows the running total with currency symbol and separators. Its AfterTextChanged
        /// handler redraws the chart and re-checks the buttons, so every write to this view has
        /// those side effects.
        /// </summary>
        public static TextView text_tfa_val;
        public static TextView tv_Addproduct;
        public static TextView RequestedDealAmount;
        public static TextView btn_firmcalculate, Val_RequestedDealAmount;
        RecyclerView mRecycleView;
        RecyclerView.LayoutManager mLayoutManager;
        /// <summary>
        /// Circular border chart drawn around the total; displayPieChart paints it gray, green or
        /// red.
        /// </summary>
        DifferentColorCircularBorderFirmquote border;
        public static List<ProductListDetail> productListDetail = new List<ProductListDetail>();
        public static LinearLayout recyclerLayout;
        public static SearchView search;
        /// <summary>
        /// The product group name typed or picked in the search view. Addproduct looks the product
        /// up by exact name equality, so a name chosen from the list matches while partial typed
        /// text does not.
        /// </summary>
        public static string searchText = string.Empty;
        FirmQuoteProductResponse firmQuoteAddProductResponse = new FirmQuoteProductResponse();
        public DetailQuoteAddProductAdapter DetailQuoteAddProductAdapter;
        /// <summary>
        /// Running total including the pending, not yet added line; set by TextValueChanges and
        /// from the parsed total text in Addproduct.
        /// </summary>
        decimal piechartAmt;
        /// <summary>
        /// Quantity times unit price of the pending line, set by TextValueChanges and passed to
        /// addproductsdetails when the line is added.
        /// </summary>
        decimal total;
        public static long creditAppId;
        CommonErrorMessages commonErrorMessages;
        HPProgressBar hpProgressBar;
        List<ProductListDetail> firmquote = new List<ProductListDetail>();
        /// <summary>
        /// Colors are resolved once in GetId and kept static so the static IsCalculateButtonEnable
        /// can set the calculate button text white.
        /// </summary>
        public static int getColorGreen, getColorRed, getColorGray, getColorDarkGray, getColorWhite, getColorOrange;
        public static Android.Graphics.Color Green, Red, Gray, DarkGray, White, Orange;
        private ListView lv;
        /// <summary>
        /// Product group names currently shown in the suggestion list.
        /// </summary>
        List<string> searchlist = new List<string>();
        /// <summary>
        /// A plain adapter built over the same list as the displayed custom adapter; lv_ItemClick
        /// reads the chosen name from it by position, so both must always be built from the same
        /// list in the same order.
        /// </summary>
        private ArrayAdapter adapter;
        /// <summary>
        /// IsColorGreen is true while the total is within the maximum approval amount. IsBlank
        /// false marks a programmatic clearing of the query so sv_QueryTextChange ignores it.
        /// IsCalculate records whether IsCalculateButtonEnable last enabled the calculate button.
        /// </summary>
        public static bool IsColorGreen, IsBlank, IsCalculate;
        public virtual View.IOnFocusChangeListener OnFocusChangeListener { get; set; }
        /// <summary>
        /// Result of the last CheckTotalAmountValidation call.
        /// </summary>
        public bool IsValid = true;
        /// <summary>
        /// The pricing request, transaction detail and source entry person are filled by
        /// getConfigResponse and passed together to GetDetailedPricing.
        /// </summary>
        private PricingRequest_DQ pricingRequest = new PricingRequest_DQ();
        private TransactionDetail transactionDetail = new TransactionDetail();
        private SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        /// <summary>
        /// Code and type of the product matched in Addproduct, stored on the added line.
        /// </summary>
        string ProductGroupCode = "";
        string ProductGroupType = "";
        /// <summary>
        /// Read once when the fragment is constructed; getConfigResponse reads a fresh copy into a
        /// local of the same name instead of using this field.
        /// </summary>
        ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
        DetailQuoteService detailQuoteService = new DetailQuoteService();
        List<ProductCategoryList> hpequipmentList = new List<ProductCategoryList>();
        private decimal SoftwareTotal;
        private string CreatingYourQuote;
        /// <summary>
        /// Helper used to parse the total text, convert adapter items, build the pricing request
        /// and map the service response.
        /// </summary>
        APIResponse APIResponse = new APIResponse();
        #endregion

        #region OnCreate Related
        /// <summary>
        /// Resets the shared total and calculate state before the base call, so a newly created
        /// page starts from a zero total, an uncalculated quote, Add flags in their default state
        /// and the calculate button considered disabled.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            // new decimal() is zero, clearing any total left by an earlier quote.
            CommonClass_DetailQuote.DQ_TotalAmount = new decimal();
            CommonClass_DetailQuote.IsDQCalculate = false;
            UtilMethods.TotalString();
            IsBlank = true;
            IsColorGreen = true;
            IsValid = true;
            IsCalculate = false;
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }

        private MainActivity mainActivity;
        public static string deviceBrand;
        public static string CultureValue;

        /// <summary>
        /// Called when [create view].
        /// </summary>
        /// <param name="inflater">The inflater.</param>
        /// <param name="container">The container.</param>
        /// <param name="savedInstanceState">State of the saved instance.</param>
        /// <returns>
        /// Returns the view created.
        /// </returns>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                //Every fragment has an onCreateView method, which is the first callback for
                //a fragment to draw its UI. Hence, this method returns the View object of your fragment.

                Log.Debug("OnCreateView", "DetailQuote_addproductfragment");
                // attachToRoot is false because the fragment manager attaches the returned view
                // itself.
                view = inflater.Inflate(Resource.Layout.DetailQuoteAddProductsFragment, container, false);
                hpProgressBar = new HPProgressBar(Activity);
                commonErrorMessages = CommonErrorMessages.Instance;
                // GetId must run first: setFonts, setLocalization and every handler below use the
                // fields it fills, and a failure there leaves them null.
                GetId();
                setFonts();
                setLocalization();
                // The chart wraps the relative layout with this id; passing the null-value
                // resource string selects the full gray arc in displayPieChart.
                var rel = view.FindViewById<RelativeLayout>(Resource.Id.one);
                border = new DifferentColorCircularBorderFirmquote(rel);

                displayPieChart(border, Resources.GetString(Resource.String.SettledAmountNullValue));
                // Expanding the search view and turning off iconified mode keeps the query box
                // open instead of showing only a search icon.
                search.OnActionViewExpanded();

                search.SetIconifiedByDefault(false);

                search.RequestFocusFromTouch();
                mainActivity = (MainActivity)Activity;
                // The decimal separator of the current culture, used with the device manufacturer
                // in UserVisibleHint to decide whether the price field needs the activity's custom
                // keyboard.
                CultureValue = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                deviceBrand = Android.OS.Build.Manufacturer;

                // Built over the list as it is now; if a saved list is swapped in at the end of
                // this method, this adapter still refers to the earlier list until UserVisibleHint
                // or Addproduct builds a new one.
                DetailQuoteAddProductAdapter = new DetailQuoteAddProductAdapter(addproductarraylist, mainActivity);

                // Loading config here sets the minimum and maximum deal sizes before the maximum
                // is copied into the approval limit below.
                getConfigResponse();

                // Add starts disabled and faded; isButtonEnabled enables it once quantity, price
                // and search text are all present.
                tv_Addproduct.Enabled = false;
                tv_Addproduct.Alpha = CommonClass.FadeAlpha;

                try
                {
                    // The maximum local deal size from config becomes the approval limit used by
                    // the chart, the add check and the total validation.
                    CommonClass_DetailQuote.DQ_MaxApprovalAmount = CommonClass.MaxLocalDealSize;
                }
                catch (Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(Activity, ex);
                }

                // Tapping the search view shows the full sorted product list.
                search.Click += (sender, args) =>
                {
                    InputSearch_Click(sender, args);
                };
                lv.ItemClick += lv_ItemClick;
                search.QueryTextChange += sv_QueryTextChange;

                // Typing "0" empties the field, so a bare zero quantity never stands; emptying
                // raises this handler again with empty text, which takes the else branch and
                // recomputes the total with quantity 0.
                et_Amount.AfterTextChanged += (object s, Android.Text.AfterTextChangedEventArgs e) =>
                  {
                      // Any open inline edit is closed first, restoring the adapter's final total
                      // into the total view before the pending line is added on top of it.
                      CloseOpenCardview();
                      if (et_Amount.Text == "0")
                      {
                          et_Amount.Text = "";
                      }
                      else
                      {
                          UtilMethods.CheckValidationForDecimal_QQ(et_Amount.Text, et_Amount, null);
                          TextValueChanges();
                      }

                  };
                // Same rule as the quantity field: a bare "0" is cleared, anything else is
                // validated as a decimal and the running total recomputed.
                et_Value.AfterTextChanged += (object s, Android.Text.AfterTextChangedEventArgs e) =>
                 {
                     CloseOpenCardview();
                     if (et_Value.Text == "0")
                     {
                         et_Value.Text = "";
                     }
                     else
                     {
                         UtilMethods.CheckValidationForDecimal_QQ(et_Value.Text, et_Value, null);
                         TextValueChanges();
                     }
                 };
                // Each change of the total repaints the chart: the full gray arc first, then the
                // button checks, then displayPieChart paints the colored arc over it.
                text_tfa_val.AfterTextChanged += (object s, Android.Text.AfterTextChangedEventArgs e) =>
                  {
                      border.addBorderPortion(Context, System.Drawing.Color.Gray.ToArgb(), 0, CommonClass.pieChartarc);
                      isButtonEnabled();
                      displayPieChart(border, Resources.GetString(Resource.String.SettledAmountChangeValue));

                  };
                tv_Addproduct.Click += Addproduct;
                btn_firmcalculate.Click += CalculateAmountClick;
                lv.Visibility = ViewStates.Gone;
                // Hides the soft keyboard so the page opens without the search box grabbing input.
                HideKeyboard();

                // Restores a saved quote's total; writing the total text triggers the chart
                // redraw, and DQ_TotalAmount is set so the next pending line is added on top of
                // it.
                if (CommonClass_DetailQuote.SavedQuoteTotalAmout != 0)
                {
                    text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass_DetailQuote.SavedQuoteTotalAmout.ToString());
                    CommonClass_DetailQuote.DQ_TotalAmount = CommonClass_DetailQuote.SavedQuoteTotalAmout;
                }
                // A non-empty saved product list replaces the static list; an empty or null one
                // leaves the current list in place.
                if (CommonClass_DetailQuote.SavedProductDetails != null && CommonClass_DetailQuote.SavedProductDetails.Count > 0)
                {
                    addproductarraylist = CommonClass_DetailQuote.SavedProductDetails;
                }


            }

            catch (Exception ex)
            {
                // On failure the view is still returned, possibly with only part of its handlers
                // attached.
                AppLoggerDroid.TrackErrorWithException(Context, ex);
                return view;
            }

            UtilMethods.ResetTimer(Activity);
            return view;

        }

        /// <summary>
        /// Lvs the item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AdapterView.ItemClickEventArgs"/> instance containing the event data.</param>
        private void lv_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                CloseOpenCardview();
                // The clicked position indexes the plain adapter, which holds the same names in
                // the same order as the displayed one.
                var t = adapter.GetItem(e.Position).ToString();
                searchText = t;
                // Setting the query raises QueryTextChange with the chosen name, which refilters
                // and shows the list again; the next line hides it afterwards.
                search.SetQuery(searchText, false);
                lv.Visibility = ViewStates.Gone;
                HideKeyboard();
                isButtonEnabled();
            }
            catch (Exception ex)
            {
                // On failure the selection is cleared so Add cannot be enabled on a stale name.
                searchText = "";
                HideKeyboard();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        /// <summary>
        /// Svs the query text change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="QueryTextChangeEventArgs"/> instance containing the event data.</param>
        private void sv_QueryTextChange(object sender, QueryTextChangeEventArgs e)
        {

            try
            {
                // When IsBlank is false the query was cleared by code, not by the user, and the
                // handler does nothing.
                if (IsBlank)
                {
                    isButtonEnabled();
                    searchText = e.NewText;
                    // Keeps the shared product list sorted by group name so the suggestions appear
                    // alphabetically.
                    CommonClass.Addproducts_response = CommonClass.Addproducts_response.OrderBy(p => p.ProductGroupName).ToList();
                    if (CommonClass.Addproducts_response != null)
                    {
                        if (CommonClass.Addproducts_response.Count > 0)
                        {


                            try
                            {
                                // Keeps groups whose name or code contains the typed text in any
                                // letter case; for example typing "ab" keeps a group named "Abc"
                                // and one whose code is "XAB1".
                                productListDetail = CommonClass.Addproducts_response.Where(pm => pm.ProductGroupName.CaseInsensitiveContains(searchText) || pm.ProductGroupCode.CaseInsensitiveContains(searchText)).ToList();

                                searchlist = productListDetail.Select(ProductListDetail => ProductListDetail.ProductGroupName).ToList();
                                // Two adapters over the same names: the custom one is displayed,
                                // the plain one serves the position lookup in lv_ItemClick.
                                adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, searchlist);
                                var adapter1 = new CustomArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, searchlist);
                                lv.Adapter = adapter1;


                                if (searchlist != null)
                                {
                                    // At least one match: the suggestion list is shown.
                                    if (searchlist.Count > 0)
                                    {
                                        IsBlank = true;
                                        lv.Visibility = ViewStates.Visible;
                                    }
                                    else
                                    {
                                        // No match: the list is hidden and the query cleared with
                                        // IsBlank false so the clearing does not re-enter this
                                        // filter, then IsBlank is restored and the no-options
                                        // alert shown.
                                        lv.Visibility = ViewStates.Gone;
                                        IsBlank = false;
                                        search.SetQuery("", false);
                                        IsBlank = true;
                                        searchText = "";
                                        isButtonEnabled();
                                        commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.NoLeaseOptionHeader), Resources.GetString(Resource.String.NoLeaseOptionMessage)), true);
                                    }
                                }
                                else
                                {
                                    lv.Visibility = ViewStates.Gone;
                                    IsBlank = false;
                                    search.SetQuery("", false);
                                    IsBlank = true;
                                    searchText = "";
                                    isButtonEnabled();
                                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.NoLeaseOptionHeader), Resources.GetString(Resource.String.NoLeaseOptionMessage)), true);
                                }
                            }
                            catch (Exception)
                            {
                                // A filtering error only hides the suggestion list; the typed text
                                // stays.
                                lv.Visibility = ViewStates.Gone;
                            }

                        }
                        else
                        {
                            // An empty product list shows no suggestions.
                            lv.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        lv.Visibility = ViewStates.Gone;
                        Toast.MakeText(Activity, MobileXServicesException.FrequentFlyerNumber, ToastLength.Long).Show();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any other error hides the list and clears the selection so Add stays disabled.
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                lv.Visibility = ViewStates.Gone;
                IsBlank = true;
                searchText = "";
            }

        }

        /// <summary>
        /// Is the input search click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void InputSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows every product group, sorted by name, without filtering; an empty product
                // list leaves the current state unchanged.
                if (CommonClass.Addproducts_response != null)
                {
                    if (CommonClass.Addproducts_response.Count > 0)
                    {

                        CommonClass.Addproducts_response = CommonClass.Addproducts_response.OrderBy(p => p.ProductGroupName).ToList();
                        searchlist = CommonClass.Addproducts_response.Select(ProductListDetail => ProductListDetail.ProductGroupName).ToList();

                        // Both adapters are rebuilt from the same sorted names so clicks map to
                        // the right entry.
                        lv.Visibility = ViewStates.Visible;
                        adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, searchlist);
                        var adapter1 = new CustomArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, searchlist);
                        lv.Adapter = adapter1;

                    }
                }
                else
                {
                    // Without a loaded product list the user gets a toast instead of suggestions.
                    Toast.MakeText(Activity, MobileXServicesException.FrequentFlyerNumber, ToastLength.Long).Show();
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        /// <summary>
        /// Checks the total amount validation.
        /// </summary>
        /// <param name="TotalFinanceAmount">The total finance amount.</param>
        /// <returns></returns>
        public bool CheckTotalAmountValidation(decimal TotalFinanceAmount)
        {
            // The comparisons are strict, so a total equal to either bound passes. For example,
            // with a maximum of 50,000 and a minimum of 1,000, a total of 60,000 shows the maximum
            // alert with the formatted limit appended and returns false, 500 shows the minimum
            // alert, and 1,000 returns true.
            try
            {
                IsValid = true;
                if (TotalFinanceAmount > CommonClass_DetailQuote.DQ_MaxApprovalAmount)
                {
                    var amount = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.RequestedDealAmountExceedsMaxApprovalAmountHeader), Resources.GetString(Resource.String.RequestedDealAmountExceedsMaxApprovalAmountMessage)) + UtilMethods.GetFormattedCurrency(CommonClass_DetailQuote.DQ_MaxApprovalAmount.ToString());
                    commonErrorMessages.ShowErrorAlertDialog(Activity, amount, true);
                    IsValid = false;
                }
                else if (TotalFinanceAmount < CommonClass.MinLocalDealSize)
                {
                    var amount = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.RequestedDealAmountBelowMinLocalDealSizeExceedsHeader), Resources.GetString(Resource.String.RequestedDealAmountBelowMinLocalDealSizeExceedsMessage)) + UtilMethods.GetFormattedCurrency(CommonClass.MinLocalDealSize.ToString());
                    commonErrorMessages.ShowErrorAlertDialog(Activity, amount, true);
                    IsValid = false;
                }
            }
            catch (Exception ex)
            {
                // Any error counts as invalid so no request is sent.
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                IsValid = false;
                return false;
            }
            return IsValid;
        }

        public void CalculateAmountClick(object sender, EventArgs e)
        {
            // Calculation is ignored while an inline edit card is open, so a half-edited line is
            // not priced.
            if (CommonClass_DetailQuote.isDQEditOpen) { return; }
            CalculateDetailQuote();

        }

         /// <summary>
        /// calculates the financing amount for detail quote.
        /// </summary>
        public void CalculateDetailQuote()
        {
            try
            {
                // With no lines added the user is asked to add products and the second screen is
                // marked invalid.
                if (addproductarraylist.Count == 0)
                {
                    string amount = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.AddProductsAleartMessage), Resources.GetString(Resource.String.EnterAmountMessage));
                    commonErrorMessages.ShowErrorAlertDialog(Activity, amount, true);

                    CommonClass_DetailQuote.isDQSecondScreenValid = false;
                    return;
                }

                // Refreshes IsCalculate first; it is false while quantity, price or search text
                // still holds input that has not been added, or an edit is open, so pending input
                // blocks calculation.
                IsCalculateButtonEnable(Activity);
                if (IsColorGreen && IsCalculate)
                {
                    btn_firmcalculate.Enabled = true;
                    btn_firmcalculate.Alpha = CommonClass.NoAlpha;
                    btn_firmcalculate.SetTextColor(White);
                    // IsDQCalculate stays true until a line is added or a calculation fails, so an
                    // unchanged quote skips the service call and goes straight to the results
                    // page.
                    if (!CommonClass_DetailQuote.IsDQCalculate)
                    {
                        // The returned task is not awaited; CalculateAmount shows and dismisses
                        // its own progress bar and logs its own errors.
                        CalculateAmount();
                    }
                    else
                    {
                        DetailQuotePagerFragment.pager.CurrentItem = 2;
                    }
                }
                else
                {
                    // Not allowed to calculate: any earlier result is invalidated and the button
                    // faded.
                    CommonClass_DetailQuote.IsDQCalculate = false;
                    btn_firmcalculate.Alpha = CommonClass.FadeAlpha;
                    btn_firmcalculate.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        /// <summary>
        /// Calculates the amount.
        /// </summary>
        private async Task<string> CalculateAmount()
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.TapCalculateCodeNoArguments));

                UtilMethods.ResetTimer(Activity);

               // Config is re-read so the deal size limits and request headers reflect current
               // device settings before validation and the request.
               getConfigResponse();


                // The total is parsed from the total text view, so validation uses exactly what
                // the user sees.
                IsValid = CheckTotalAmountValidation(APIResponse.FinalAmount(text_tfa_val));

                if (IsValid)
                {
                    CreatingYourQuote = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Details), Resources.GetString(Resource.String.ProcessingYourRequest));
                    hpProgressBar.ShowProgress(Activity, CreatingYourQuote, false);
                    CommonClass_DetailQuote.DQ_IsSubmitPdf = false;
                    // The adapter's items are converted into the equipment list that the pricing
                    // request carries.
                    hpequipmentList = APIResponse.ProductCategoryLists(DetailQuoteAddProductAdapter.items);

                    var detailQuoteRequest = APIResponse.GetDetailedPricing(hpequipmentList,transactionDetail,sourceEntryPerson, pricingRequest, false, "String Content", GetString(Resource.String.DetailQuote));
                    AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.DetailQuoteLocalization), detailQuoteRequest, Activity);
                    // Cookies stored on the device for the detail-quote service address are sent
                    // with the request.
                    Uri uri = new Uri(FastPass.Utilities.SellaRen.getDetailQuotesUri);
                    CookieContainer cookie = UtilMethods.GetCookiesFromDevice(uri);

                    var response = new DetailQuotePricingResponse();
                    response= await detailQuoteService.GetDetailQuotes(detailQuoteRequest, cookie);
                    
                    // GetApiResponse shows any error alert itself and returns null in that case.
                    DQ_LeasePaymentOption = GetApiResponse(response);
                    if (DQ_LeasePaymentOption != null)
                    {
                        if (DQ_LeasePaymentOption.Count > 0)
                        {
                            // Success marks the quote calculated, records the amount shown on the
                            // results page, clears the inputs-changed flag and moves the pager to
                            // index 2.
                            CommonClass_DetailQuote.IsDQCalculate = true;
                            CommonClass_DetailQuote.DQ_FinalDisplayAmount = CommonClass_DetailQuote.DQ_TotalAmount;
                            DetailQuoteMdl.isDQInputsChanged = false;
                            DetailQuotePagerFragment.pager.CurrentItem = 2;
                        }
                        else
                        {
                            // The service succeeded but returned no options, so the user sees the
                            // no-options alert and must calculate again.
                            CommonClass_DetailQuote.IsDQCalculate = false;
                            commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.NoLeaseOptionHeader), Resources.GetString(Resource.String.NoLeaseOptionMessage)), true);
                        }
                    }
                    else
                    {
                        CommonClass_DetailQuote.IsDQCalculate = false;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonClass_DetailQuote.IsDQCalculate = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            // Reached on every path, including validation failure where no progress was shown; the
            // method always returns null.
            hpProgressBar.DismissProgres();
            return null;

        }



        /// <summary>
        /// Gets the API response.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public List<LeasePaymentOption_DQ> GetApiResponse(DetailQuotePricingResponse response)
        {
            try
            {
                // A null response shows the generic exception alert; a failed result shows the
                // server's validation text only when that text is non-empty; only a successful
                // result is mapped to lease options.
                if (response != null)
                {
                    if (response.TransactionResult.ResultSuccess)
                    {
                        var GetFinalAmount_response = APIResponse.GetLeasePaymentOption_DQ(response);
                        return GetFinalAmount_response;
                    }
                    else
                    {
                        var error_message = UtilMethods.GetValidationText_ErrorMessages(Activity, response.TransactionResult);
                        if (!string.IsNullOrEmpty(error_message))
                        {
                            commonErrorMessages.ShowErrorAlertDialog(Activity, error_message, true);
                        }
                    }
                }
                else
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.FastPassExceptionHeader), Resources.GetString(Resource.String.ExceptionMessage)), true);
                }
            }
            catch (Exception ex)
            {
                // Errors while reading the result, such as a missing transaction result, are
                // logged and produce null like the other failures.
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            return null;
        }
        #endregion

        #region Firm Quote Addproducts Customized

        /// <summary>
        /// Addproductses the details.
        /// </summary>
        /// <param name="Quantity">The quantity.</param>
        /// <param name="title">The title.</param>
        /// <param name="total">The total.</param>
        /// <param name="Price">The price.</param>
        /// <returns></returns>
        public List<AddProductDetails> addproductsdetails(string Quantity, string title, decimal total, string Price, string ProductGroupCode, string ProductGroupType)
        {
            // Appends one line and returns the same static list instance. Price keeps the text as
            // entered, Total is the total prefix plus the formatted currency, and CalculateTotal
            // keeps the raw decimal for arithmetic; for quantity "3" and price "250" the passed
            // total is 750.
            try
            {

                addproductarraylist.Add(new AddProductDetails
                {
                    Quantity = Quantity,
                    Title = title,
                    Price = Price,
                    ProductGroupCode = ProductGroupCode,
                    Total = CommonClass.StrTotal + UtilMethods.GetFormattedCurrency(total.ToString()),
                    ProductGroupType = ProductGroupType,
                    CalculateTotal = total
                }
                );

            }

            catch (Exception)
            {
            }
            return addproductarraylist;
        }

        /// <summary>
        /// Addproducts the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void Addproduct(object sender, EventArgs e)
        {
            try
            {
                
                // Hides the custom keyboard the price field may be using before any alert or list
                // change.
                mainActivity.HideCustomKeyBoard();
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.TapAddProductCodeNoArguments));
                // Quantity is converted with the current culture; the price goes through the
                // culture-aware helper.
                decimal qty = string.IsNullOrEmpty(et_Amount.Text) ? 0 : Convert.ToDecimal(et_Amount.Text);
                decimal value = UtilMethods.Convert_ToDecimal_CultureValue(et_Value.Text);
                // When the price is zero the quantity field is cleared, and when the quantity is
                // zero the price field is cleared; an emptied field fails the non-empty check
                // below, so nothing is added.
                if (value == 0 || qty == 0)
                {
                    if (value == 0)
                    {
                        et_Amount.Text = "";
                    }
                    if (qty == 0)
                    {
                        et_Value.Text = "";
                    }

                }
                // A running total above the approval limit blocks the add with the maximum-amount
                // alert.
                if (!IsColorGreen)
                {
                    HideKeyboard();
                    var amount = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.RequestedDealAmountExceedsMaxApprovalAmountHeader), Resources.GetString(Resource.String.RequestedDealAmountExceedsMaxApprovalAmountMessage)) + UtilMethods.GetFormattedCurrency(CommonClass_DetailQuote.DQ_MaxApprovalAmount.ToString());
                    commonErrorMessages.ShowErrorAlertDialog(Activity, amount, true);
                    return;
                }
                // All three inputs are required; otherwise the method ends without changing the
                // list.
                if (!string.IsNullOrEmpty(et_Amount.Text) && !string.IsNullOrEmpty(et_Value.Text) && !string.IsNullOrEmpty(searchText))
                {
                    if (CommonClass.Addproducts_response != null && CommonClass.Addproducts_response.Count > 0)
                    {
                        // Exact, case-sensitive match on the group name; a typed name that differs
                        // from every listed name shows the no-options alert.
                        var productListDetail = CommonClass.Addproducts_response.Where(p => p.ProductGroupName == searchText).FirstOrDefault();
                        if (productListDetail == null)
                        {
                            commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.NoLeaseOptionHeader), Resources.GetString(Resource.String.NoLeaseOptionMessage)), true);
                            return;
                        }
                        ProductGroupCode = productListDetail.ProductGroupCode;
                        ProductGroupType = productListDetail.ProductGroupType;
                        /********Pie chart amount calculation*******/
                        string piechartamountsplit;
                        // The total text already includes the pending line, added by
                        // TextValueChanges. Splitting on each currency symbol character and taking
                        // the first non-empty piece leaves the number; for example an existing
                        // 1,000 plus 3 × 250 shows 1,750, which parses to 1750 and becomes the new
                        // stored total.
                        string amount = text_tfa_val.Text;
                        string[] test = amount.Split(UtilMethods.GetCountryBasedCurrencySymbol().ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        piechartamountsplit = test[0];
                        piechartAmt = UtilMethods.Convert_ToDecimalComma_CultureValue(piechartamountsplit);
                        CommonClass_DetailQuote.DQ_TotalAmount = piechartAmt;
                        /*****add product list*********/

                        recyclerLayout.Visibility = ViewStates.Visible;

                        // Uses the pending line total last computed by TextValueChanges.
                        addproductarraylist = addproductsdetails(et_Amount.Text, searchText, total, et_Value.Text, ProductGroupCode, ProductGroupType);
                        // A new adapter is built and attached after each add so the RecyclerView
                        // shows the new line.
                        DetailQuoteAddProductAdapter = new DetailQuoteAddProductAdapter(addproductarraylist, Activity);
                        mRecycleView.SetAdapter(DetailQuoteAddProductAdapter);

                        // Add is disabled again until a new product, quantity and price are
                        // entered.
                        tv_Addproduct.Enabled = false;
                        tv_Addproduct.Alpha = CommonClass.FadeAlpha;
                        tv_Addproduct.SetTextColor(Gray);

                    }

                    // Clearing the fields re-runs TextValueChanges with quantity 0, so the total
                    // view settles on the stored total from above.
                    et_Amount.Text = "";
                    et_Value.Text = "";

                    // The query is cleared with IsBlank false so the change handler ignores it,
                    // then restored.
                    IsBlank = false;
                    searchText = "";
                    search.SetQuery("", false);
                    isButtonEnabled();
                    IsBlank = true;
                    // Any earlier calculation is invalidated and swiping is limited to
                    // SwipeDirection.left until the quote is calculated again.
                    CommonClass_DetailQuote.IsDQCalculate = false;
                    DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.left);
                    lv.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Add is enabled only when quantity, price and search text are all non-empty; both
        /// branches of the amount check apply that same rule. tvAddproduct and tv_Addproduct are
        /// bound to the same view id, so the alpha and enabled changes land on one view.
        /// </summary>
        public void isButtonEnabled()
        {
            try
            {


                if (piechartAmt == 0 || piechartAmt > CommonClass_DetailQuote.DQ_MaxApprovalAmount)
                {
                    if (!string.IsNullOrEmpty(et_Amount.Text) && !string.IsNullOrEmpty(et_Value.Text) && !string.IsNullOrEmpty(searchText))
                    {
                        tv_Addproduct.Enabled = true;
                        tvAddproduct.Alpha = CommonClass.NoAlpha;

                        tv_Addproduct.SetTextColor(White);

                    }
                    else
                    {
                        tv_Addproduct.Enabled = false;
                        tvAddproduct.Alpha = CommonClass.FadeAlpha;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(et_Amount.Text) && !string.IsNullOrEmpty(et_Value.Text) && !string.IsNullOrEmpty(searchText))
                    {
                        tv_Addproduct.Enabled = true;
                        tv_Addproduct.SetTextColor(White);
                        tvAddproduct.Alpha = CommonClass.NoAlpha;
                    }
                    else
                    {
                        tv_Addproduct.Enabled = false;
                        tvAddproduct.Alpha = CommonClass.FadeAlpha;
                    }
                }
                // The calculate button depends on the same inputs, so it is refreshed on every
                // call.
                IsCalculateButtonEnable(Activity);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Texts the value changes.
        /// </summary>
        public void TextValueChanges()
        {
            try
            {
                // Quantity is parsed as an integer, so a decimal quantity throws and is only
                // logged, leaving the total unchanged.
                int quantity = 0;
                decimal unit = 0m;
                string displayAmount = null;
                quantity = Convert.ToInt32(string.IsNullOrEmpty(et_Amount.Text) ? "0" : et_Amount.Text);
                unit = UtilMethods.Convert_ToDecimal_CultureValue(et_Value.Text);
                total = quantity * unit;
                // With lines already added the pending line is added to the stored total; for
                // example a stored 1,000 with quantity 3 and price 250 gives a pending 750 and a
                // displayed 1,750. With a zero stored total the pending line alone is shown.
                if (CommonClass_DetailQuote.DQ_TotalAmount > 0)
                {
                    piechartAmt = UtilMethods.Convert_ToDecimal_CultureValue((CommonClass_DetailQuote.DQ_TotalAmount + total).ToString());
                    displayAmount = piechartAmt.ToString();
                }
                else
                {
                    piechartAmt = total;
                    displayAmount = total.ToString();
                }
                // Writing the total view triggers its change handler, which redraws the chart and
                // re-checks the buttons.
                text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(displayAmount);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        public void displayPieChart1(DifferentColorCircularBorderFirmquote border, string Defaultdisplay)
        {
            try
            {
                if (Defaultdisplay == Resources.GetString(Resource.String.SettledAmountNullValue))
                {
                    border.addBorderPortion(Context, System.Drawing.Color.Gray.ToArgb(), 0, CommonClass.pieChartarc);
                }
                else
                {

                    string piechartamountsplit;
                    string amount = text_tfa_val.Text;
                    string[] test = amount.Split(UtilMethods.GetCountryBasedCurrencySymbol().ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    piechartamountsplit = test[0];
                    int greenRatio = 0, minAmount = 0, minamnt = 0;


                        if (UtilMethods.Convert_ToDecimalComma_CultureValue(piechartamountsplit) != 0)
                            {
                         greenRatio = (int)Math.Round(UtilMethods.Convert_ToDecimalComma_CultureValue(piechartamountsplit) * CommonClass.pieChartarc / CommonClass_DetailQuote.DQ_MaxApprovalAmount);
                            }
                    if (greenRatio == 0)

                        {
                            border.addBorderPortion(Context, System.Drawing.Color.Gray.ToArgb(), 0, CommonClass.pieChartarc);
                        }
                        else  if (UtilMethods.Convert_ToDecimalComma_CultureValue(piechartamountsplit) > CommonClass_DetailQuote.DQ_MaxApprovalAmount)
                        {

                       minAmount = (int)Math.Round(CommonClass_DetailQuote.DQ_MaxApprovalAmount * CommonClass.pieChartarc / UtilMethods.Convert_ToDecimalComma_CultureValue(piechartamountsplit));
                       minamnt = CommonClass.pieChartarc - minAmount;
                        border.addBorderPortion(Context, (int)Green, minamnt, (minAmount + minamnt));
                        border.addBorderPortion(Context, (int)Red, 0, minamnt);
                        IsColorGreen = false;
                        isButtonEnabled();

                    }
                    else
                    {
                        border.addBorderPortion(Context, (int)Green, 0, greenRatio);
                        IsColorGreen = true;
                        isButtonEnabled();

                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Gets the id.
        /// </summary>
        private void GetId()
        {
            try
            {
                // tvAddproduct and tv_Addproduct are both found by the same id and so refer to one
                // view.
                tv_Quantity = view.FindViewById<TextView>(Resource.Id.tv_Quantity);
                tv_Price = view.FindViewById<TextView>(Resource.Id.tv_Price);
                tvAddproduct = view.FindViewById<TextView>(Resource.Id.tv_Addproduct);
                text_tfa = view.FindViewById<TextView>(Resource.Id.text_TFA);
                et_Amount = view.FindViewById<EditText>(Resource.Id.et_Amount);
                et_Value = view.FindViewById<EditText>(Resource.Id.et_Value);
                search = view.FindViewById<SearchView>(Resource.Id.search);
                text_tfa_val = view.FindViewById<TextView>(Resource.Id.text_TFA_val);
                tv_Addproduct = view.FindViewById<TextView>(Resource.Id.tv_Addproduct);
                btn_firmcalculate = view.FindViewById<TextView>(Resource.Id.btn_calculate);
                lv = view.FindViewById<ListView>(Resource.Id.listView1);
                recyclerLayout = view.FindViewById<LinearLayout>(Resource.Id.recyclerLayout);
                mRecycleView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
                // A vertical linear layout manager lists the added products top to bottom.
                mLayoutManager = new LinearLayoutManager(this.Activity);

                mRecycleView.SetLayoutManager(mLayoutManager);
                // Each resource color is kept both as an int and as a Color, since the views and
                // the chart take different forms.
                getColorGreen = ContextCompat.GetColor(Context, Resource.Color.green);
                Green = new Android.Graphics.Color(getColorGreen);

                getColorRed = ContextCompat.GetColor(Context, Resource.Color.red);
                Red = new Android.Graphics.Color(getColorRed);

                getColorGray = ContextCompat.GetColor(Context, Resource.Color.hp_brand_transparent_gray_60);
                Gray = new Android.Graphics.Color(getColorGray);

                getColorWhite = ContextCompat.GetColor(Context, Resource.Color.white);
                White = new Android.Graphics.Color(getColorWhite);

                getColorDarkGray = ContextCompat.GetColor(Context, Resource.Color.hp_dark_gray);
                DarkGray = new Android.Graphics.Color(getColorDarkGray);

                getColorOrange = ContextCompat.GetColor(Context, Resource.Color.hp_orange);
                Orange = new Android.Graphics.Color(getColorOrange);
                // The hints show the currency symbol followed by zero formatted through the
                // culture helper.
                decimal zeroValue = UtilMethods.Convert_ToDecimal_CultureValue("0.00");
                et_Value.Hint = UtilMethods.GetCountryBasedCurrencySymbol() + zeroValue.ToString();
                text_tfa_val.Hint = UtilMethods.GetCountryBasedCurrencySymbol() + zeroValue.ToString();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Sets the fonts.
        /// </summary>
        public void setFonts()
        {
            try
            {
                var RegularFont = Resources.GetString(Resource.String.HPSimplified_Rg);
                var LightFont = Resources.GetString(Resource.String.HPSimplified_Lt);
                var BoldFont = Resources.GetString(Resource.String.HPSimplified_Bd);
                // Walks the search view's internal child views by fixed positions to reach its
                // text field; a different internal layout makes a cast or index fail, which is
                // logged and leaves the search box in its default font.
                var linear1 = (LinearLayout)search.GetChildAt(0);  //inner LinearLayout (with EditText and Button)
                var linear2 = (LinearLayout)linear1.GetChildAt(2);
                var linear3 = (LinearLayout)linear2.GetChildAt(1);
                AutoCompleteTextView[] search_auto = { (AutoCompleteTextView)linear3.GetChildAt(0) };

                //set the left side textview font
                CustomFontMethods.ApplyFonts_AutoCompleteTextView(RegularFont, search_auto);


                // The quantity and price fields use the light font, the labels and total the
                // regular font, and the action texts the bold font.
                EditText[] edit_text = { et_Amount, et_Value };
                CustomFontMethods.ApplyFonts_EditText(LightFont, edit_text);

                TextView[] textview_fonts = { tv_Quantity, tv_Price, text_tfa, text_tfa_val };
                CustomFontMethods.ApplyFonts_TextView(RegularFont, textview_fonts);

                TextView[] bold_fonts = { tvAddproduct, btn_firmcalculate };
                CustomFontMethods.ApplyFonts_TextView(BoldFont, bold_fonts);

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
                // The add label is prefixed with "+ " after it is localized.
                var symbol = "+ ";
                var AddSoftwareHeader = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.SearchSoftwareHeader), Resources.GetString(Resource.String.AddProductsHeader));
                search.SetQueryHint(AddSoftwareHeader);
                tv_Quantity.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.SoftwareLicenseQuantity), Resources.GetString(Resource.String.AddProductsQuantity));
                tv_Price.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.SoftwareLicenseUnitPrice), Resources.GetString(Resource.String.AddProductsAmount));
                tvAddproduct.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ID_Details_devicelabel), Resources.GetString(Resource.String.AddProducts));
                tvAddproduct.Text = symbol + tvAddproduct.Text;
                text_tfa.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.TotalEstimateAmount), Resources.GetString(Resource.String.EstimateAmount));
                btn_firmcalculate.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.FirmQuoteCalculateButton), Resources.GetString(Resource.String.LeasePaymentOptions));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        /// <summary>
        /// for get the Configsettings response.
        /// </summary>
        public void getConfigResponse()
        {
            // Copies the transaction detail, country, partner id, currency code and the minimum
            // and maximum deal sizes from device config; a missing section leaves the earlier
            // values in place, and the source entry person is refreshed whenever any config is
            // present.
            try
            {
                var configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if(configSettingsResponse!= null)
                {
                    if(configSettingsResponse.TransactionDetail!=null)
                    {
                        transactionDetail = configSettingsResponse.TransactionDetail;
                    }
                    if(configSettingsResponse.ConfigurationDataset!=null)
                    {
                        if (configSettingsResponse.ConfigurationDataset.UserProfile != null)
                        {
                            UserProfile userProfiles = configSettingsResponse.ConfigurationDataset.UserProfile;
                            if (userProfiles != null)
                            {
                                pricingRequest.CountryCode = userProfiles.UserCountryCode;
                                transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerId_forFAM(Activity, userProfiles, "4767774861");

                            }

                        }
                        if (configSettingsResponse.ConfigurationDataset.Pricing != null)
                        {
                            // The currency code is filled only when a country code was set from
                            // the user profile; otherwise it is empty.
                            pricingRequest.CurrencyCode = !string.IsNullOrEmpty(pricingRequest.CountryCode) ? configSettingsResponse.ConfigurationDataset.Pricing.UserCurrencyCode : "";
                            // These limits are shared, so they also feed
                            // CheckTotalAmountValidation and the approval limit set in
                            // OnCreateView.
                            CommonClass.MinLocalDealSize = UtilMethods.Convert_ToDecimal_CultureValue(configSettingsResponse.ConfigurationDataset.Pricing.MinLocalDealSize);
                            CommonClass.MaxLocalDealSize = UtilMethods.Convert_ToDecimal_CultureValue(configSettingsResponse.ConfigurationDataset.Pricing.MaxLocalDealSize);
                        }
                    }
                   
                sourceEntryPerson = UtilMethods.GetSourceEntryPerson();

                }

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [user visible hint].
        /// </summary>
        /// <value>
        /// <c>true</c> if [user visible hint]; otherwise, <c>false</c>.
        /// </value>
        public override bool UserVisibleHint
        {
            get { return base.UserVisibleHint; }
            set
            {
                // The body runs only when the pager makes this page visible.
                base.UserVisibleHint = value;
                if (value.Equals(true))
                {
                    try
                    {


                        UtilMethods.ResetTimer(Activity);
                        // Once calculated, swiping is allowed in all directions; before that it is
                        // limited to SwipeDirection.left.
                        if (CommonClass_DetailQuote.IsDQCalculate)
                        {
                            DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                        }
                        else
                        {
                            DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.left);
                        }
                        // When lines exist the adapter is rebuilt over the static list, which also
                        // picks up a saved list swapped in after the first adapter was created.
                        List<AddProductDetails> testLocalQuote = new List<AddProductDetails>();
                        testLocalQuote = addproductarraylist;
                        if (testLocalQuote != null && testLocalQuote.Count > 0)
                        {
                            DetailQuoteAddProductAdapter = new DetailQuoteAddProductAdapter(testLocalQuote, Activity);
                            mRecycleView.SetAdapter(DetailQuoteAddProductAdapter);                        
                            recyclerLayout.Visibility = ViewStates.Visible;
                        }
                        // An inline edit left open from another page is closed so the total shows
                        // the adapter's final total.
                        if (CommonClass_DetailQuote.isDQEditOpen)
                        {
                            CloseOpenCardview();
                        }
                       
                        IsCalculateButtonEnable(Activity);

                    }
                    catch (Exception)
                    {
                    }
                    // For cultures that use a comma as the decimal separator on one device
                    // manufacturer, the price field stops opening the system keyboard and shows
                    // the activity's custom keyboard on touch and focus instead.
                    if (CultureValue == "," && deviceBrand.CaseInsensitiveContains("samsung"))
                    {
                        mainActivity = (MainActivity)Activity;

                        et_Value.ShowSoftInputOnFocus = false;
                        et_Value.Touch += (object sender, View.TouchEventArgs e) =>
                        {
                            mainActivity.ShowKeyboardWithAnimation();
                            // Leaving the touch unhandled lets the field still take focus and
                            // place the cursor.
                            e.Handled = false;
                        };
                        et_Value.FocusChange += (object sender, View.FocusChangeEventArgs e) =>
                        {
                            if (!e.HasFocus)
                            {
                                mainActivity.HideCustomKeyBoard();
                            }
                            else
                            {
                                mainActivity.ShowKeyboardWithAnimation();
                            }
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Hides the keyboard.
        /// </summary>
        public void HideKeyboard()
        {
            try
            {
                // Focus is cleared from the search view first, then the soft keyboard is hidden
                // using the fragment view's window token.
                search.ClearFocus();
                var inputMethodManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(view.WindowToken, 0);
            }

            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Closes the open cardview.
        /// </summary>
        public void CloseOpenCardview()
        {
            try
            {
                // Only acts while an edit is open: the previous card holder is switched back from
                // its edit layout to its normal card, the adapter's final total is written to the
                // total view, which redraws the chart, and the grand total is synced to it.
                if (CommonClass_DetailQuote.isDQEditOpen)
                {
                    AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.PageReloadCodeNoArguments));
                    DetailQuoteAddProductAdapter.Prev_holder.relativelay.Visibility = ViewStates.Gone;
                    DetailQuoteAddProductAdapter.Prev_holder.card1.Visibility = ViewStates.Visible;
                    DetailQuoteAddProductAdapter.Prev_holder.editLayout.Visibility = ViewStates.Gone;
                    DetailQuoteAddProductAdapter.Prev_holder.mainLayout.Visibility = ViewStates.Visible;
                    text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(DetailQuoteAddProductAdapter.DQ_FinalTotal.ToString());
                    DetailQuoteAddProductAdapter.DQ_GrandTotal = DetailQuoteAddProductAdapter.DQ_FinalTotal;
                    CommonClass_DetailQuote.isDQEditOpen = false;
                }

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Determines whether [is calculate button enable] [the specified CTX].
        /// </summary>
        /// <param name="ctx">The CTX.</param>
        public static void IsCalculateButtonEnable(Context ctx)
        {
            // The calculate button is disabled whenever any input is pending or an edit is open;
            // otherwise it follows IsColorGreen. For example, a typed quantity that has not been
            // added keeps it disabled even when the total is within limits.
            try
            {
                if (!string.IsNullOrEmpty(et_Amount.Text) || !string.IsNullOrEmpty(et_Value.Text) || !string.IsNullOrEmpty(searchText) || CommonClass_DetailQuote.isDQEditOpen)
                {
                    btn_firmcalculate.Enabled = false;
                    btn_firmcalculate.Alpha = CommonClass.FadeAlpha;
                    IsCalculate = false;

                }
                else if (IsColorGreen)
                {
                    btn_firmcalculate.Enabled = true;
                    btn_firmcalculate.SetTextColor(White);
                    btn_firmcalculate.Alpha = CommonClass.NoAlpha;
                    IsCalculate = true;
                }
                else
                {
                    btn_firmcalculate.Enabled = false;
                    btn_firmcalculate.Alpha = CommonClass.FadeAlpha;
                    IsCalculate = false;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }

        }

        /// <summary>
        /// Creates the fragment with no arguments; all state comes from the shared static fields.
        /// </summary>
        public static DetailQuoteAddproductFragment NewInstance()
        {
            var fragment = new DetailQuoteAddproductFragment { };
            return fragment;
        }

        public void displayPieChart(DifferentColorCircularBorderFirmquote border, string Defaultdisplay)
        {
            try
            {
                // The null-value string selects the full gray arc used before any total exists.
                if (Defaultdisplay == Resources.GetString(Resource.String.SettledAmountNullValue))
                {
                    border.addBorderPortion(Context, System.Drawing.Color.Gray.ToArgb(), 0, CommonClass.pieChartarc);
                }
                else
                {

                    // The number is taken from the total text by splitting off the currency symbol
                    // characters and keeping the first non-empty piece.
                    string piechartamountsplit;
                    string amount = text_tfa_val.Text;
                    string[] test = amount.Split(UtilMethods.GetCountryBasedCurrencySymbol().ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    piechartamountsplit = test[0];

                    // A zero total shows the full gray arc and leaves the flags unchanged.
                    if (UtilMethods.Convert_ToDecimalComma_CultureValue(piechartamountsplit) == 0)
                    {
                        border.addBorderPortion(Context, System.Drawing.Color.Gray.ToArgb(), 0, CommonClass.pieChartarc);
                    }

                    else if (UtilMethods.Convert_ToDecimalComma_CultureValue(piechartamountsplit) > CommonClass_DetailQuote.DQ_MaxApprovalAmount)
                    {
                        border.addBorderPortion(Context, (int)Green, 0, 360);

                        IsColorGreen = false;
                        isButtonEnabled();
                        border.addBorderPortion(Context, (int)Red, 0, 360);
                    }

                    else
                    {
                        // Within the limit the full circle is green and IsColorGreen true, so the
                        // buttons follow the input rules alone.
                        border.addBorderPortion(Context, (int)Green, 0, 360);
                        IsColorGreen = true;
                        isButtonEnabled();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        #endregion
    }
}
