/*
 * Lets the user build the item list for a firm quote and request its pricing. A product group is
 * picked from CommonClass.Addproducts_response through a filtered search list, then a quantity and
 * unit price are typed in. Each change recomputes a running total, shown as text and as a circular
 * arc scaled against CommonClass.firmprogressvalue; the arc turns partly red once the total passes
 * that value. Add appends the entry to the static addproductarraylist shown in a RecyclerView.
 * Calculate builds a pricing request from the lease selections in CommonClass, calls
 * FirmQuoteService, filters the returned lease payment options and moves the pager to page index
 * 2, first fetching saved pricing when CommonClass.IsFirmQuoteInEditState is set. Much of the
 * state lives in static fields and CommonClass flags that the pager, the adapter and later screens
 * also read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Data;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Content;
using FastPass.Droid.view.dataadapters;
using Android.Support.V4.View;
using FastPass.Droid.view.customviews;
using Android.Graphics.Drawables;
using Android.Graphics;
using Java.IO;
using Android.Renderscripts;
using Newtonsoft.Json;
using Android.Content.PM;
using Android.Views.InputMethods;
using System.Net;
using Android;
using Android.Support.V4.Content;
using Android.Util;
using Android.Support.V4.App;
using FastPass.Droid.androidutils;
using System.Globalization;
using FastPass.Utilities;
using FastPass.Models;
using FastPass.Services;
using FastPass.Droid.view.activities;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// Many fields are static so that the static IsCalculateButtonEnable and other classes can
    /// reach them. Being static, they belong to the type rather than to one fragment instance, so
    /// the item list and the view references carry over when a new instance is created.
    /// </summary>
    public class FirmQuoteAddproductFragment : Android.Support.V4.App.Fragment
    {
        private FirmQuoteProductResponse firmQuoteAddProductResponse = new FirmQuoteProductResponse();
        private List<ProductListDetail> firmquote = new List<ProductListDetail>();

        /// <summary>
        /// Used as the event tag for the analytics events logged when Add, Calculate or the closing
        /// of an edit card happens.
        /// </summary>
        public static String TAG = "FirmQuote Addproduct";
        private string currentLanguage = "";
        /// <summary>
        /// Filled field by field in CalculateAmount and sent as the PricingRequest of the detailed
        /// pricing call. It is kept between calculations, so a property that a later run does not
        /// set still holds the value from the previous run.
        /// </summary>
        PricingRequest1 pricingRequest = new PricingRequest1();
        /// <summary>
        /// Replaced by getConfigResponse with the TransactionDetail of the stored config settings,
        /// and sent with both the pricing and the saved-pricing requests.
        /// </summary>
        TransactionDetail transactionDetail = new TransactionDetail();
        /// <summary>
        /// Set by getConfigResponse from UtilMethods.GetSourceEntryPerson and sent in the detailed
        /// pricing request.
        /// </summary>
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        /// <summary>
        /// Every added line item, appended by addproductsdetails. UserVisibleHint rebinds it to the
        /// RecyclerView, so the items survive navigating back to this page. CalculateFirmQuote also
        /// publishes it as CommonClass.FQProducts.
        /// </summary>
        public static List<AddProductDetails> addproductarraylist = new List<AddProductDetails>();
        /// <summary>
        /// Lease payment options kept from the last pricing call after filtering. GetApiResponse or
        /// GetSaveFirmQuoteApiResponse sets it to null when a call fails.
        /// </summary>
        public static List<LeasePaymentOption> FirmQuotes_Pricing = new List<LeasePaymentOption>();
        /// <summary>
        /// Code and type of the product group matched in Addproduct. Both are copied onto the new
        /// AddProductDetails entry.
        /// </summary>
        string ProductGroupCode = "";
        string ProductGroupType = "";
        public static string TotalRequestAmount = "0";
        static string countrycode = "";
        /// <summary>
        /// Root view inflated in OnCreateView. GetId searches it for every control, and
        /// HideKeyboard takes its window token from it.
        /// </summary>
        private View view;
        /// <summary>
        /// The products whose name or code matched the last search text in sv_QueryTextChange.
        /// </summary>
        public static List<ProductListDetail> productListDetail = new List<ProductListDetail>();
        /// <summary>
        /// The product group names shown in the dropdown list. The same list feeds both the
        /// displayed CustomArrayAdapter and the lookup adapter, so positions in the two line up.
        /// </summary>
        List<string> searchlist = new List<string>();
        private TextView tv_Quantity, tv_Price, tvAddproduct, text_tfa;
        /// <summary>
        /// et_Amount holds the quantity and et_Value the unit price. They are static so that the
        /// static IsCalculateButtonEnable can test whether either still holds text.
        /// </summary>
        public static EditText et_Amount, et_Value;
        /// <summary>
        /// Product name taken from the search view. Addproduct requires it to equal a
        /// ProductGroupName exactly, and any non-empty value blocks Calculate.
        /// </summary>
        public static string searchText = string.Empty;
        /// <summary>
        /// text_tfa_val shows the running total with its currency symbol. Addproduct,
        /// displayPieChart and CalculateAmount parse the number back out of this label text, so its
        /// format is part of the data flow.
        /// </summary>
        public static TextView text_tfa_val, tv_Addproduct, RequestedDealAmount, btn_firmcalculate, Val_RequestedDealAmount;
        private RecyclerView mRecycleView;
        private RecyclerView.LayoutManager mLayoutManager;
        /// <summary>
        /// The circular border drawn as a partial arc. displayPieChart paints its green, red or
        /// gray portions.
        /// </summary>
        DifferentColorCircularBorderFirmquote border;
        /// <summary>
        /// Container of the item RecyclerView. It is made visible once at least one item exists.
        /// </summary>
        public static LinearLayout recyclerLayout;
        public FirmquoteAddProductAdapter firmquoteAddProductAdapter;
        public static List<AddProductDetails> editAddProductDetails = new List<AddProductDetails>();
        /// <summary>
        /// Total of the items already added plus the quantity × price still being typed.
        /// TextValueChanges sets it, Addproduct overwrites it from the label, and isButtonEnabled
        /// copies it into CommonClass.FirmtotalAmountAdd.
        /// </summary>
        decimal piechartAmt;
        /// <summary>
        /// Quantity × unit price of the entry being typed, worked out by TextValueChanges.
        /// Addproduct stores it as the new item's CalculateTotal.
        /// </summary>
        decimal total;
        /// <summary>
        /// Sent as CreditApplicationID in both the detailed pricing request and the saved-pricing
        /// request.
        /// </summary>
        public static long creditAppId;
        public static Android.Widget.SearchView search;
        CommonErrorMessages commonErrorMessages;
        HPProgressBar hpProgressBar;
        ArrayAdapter<String> adapterID;
        ArrayAdapter<String> adapterProductGroupType;
        /// <summary>
        /// Colour values resolved from resources in GetId. They are static so the static
        /// IsCalculateButtonEnable can apply White.
        /// </summary>
        public static int getColorGreen, getColorRed, getColorGray, getColorDarkGray,getColorWhite;
        public static Color Green, Red, Gray, DarkGray, White;
        ListView lv;
        /// <summary>
        /// Plain adapter built next to the displayed CustomArrayAdapter from the same list.
        /// lv_ItemClick reads the chosen name from this one by position.
        /// </summary>
        ArrayAdapter adapter;
        /// <summary>
        /// IsColorGreen is true while the total is within the requested amount, and both buttons
        /// depend on it. IsBlank is cleared around code that empties the search query so that
        /// sv_QueryTextChange skips that change. IsCalculate records whether the Calculate button
        /// was last enabled.
        /// </summary>
        public static bool IsColorGreen, IsBlank, IsCalculate;
        /// <summary>
        /// Result of the last CheckTotalAmountValidation. That method both stores and returns it.
        /// </summary>
        public bool IsValid;
        /// <summary>
        /// Sum of CalculateTotal over the items whose ProductGroupType equals the service type
        /// string. It is reset at the start of each CalculateAmount.
        /// </summary>
        private decimal SoftwareTotal;
        private string CreatingYourQuote;
        public virtual View.IOnFocusChangeListener OnFocusChangeListener { get; set; }
        /// <summary>
        /// Read once when the fragment is constructed. getConfigResponse declares a local of the
        /// same name and reads the settings again on every call.
        /// </summary>
        ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
        private FirmQuoteService firmquoteFqPricingServices = new FirmQuoteService();

        /// <summary>
        /// Decimal separator of the current culture. Together with the manufacturer name it decides
        /// in UserVisibleHint whether et_Value uses the activity's own keyboard.
        /// </summary>
        public static string CultureValue;
        public static string deviceBrand;


        /// <summary>
        /// Clears the shared running total and the calculated flag before anything else, so that
        /// TextValueChanges starts adding from zero. It then sets the starting flags: the search
        /// listener active, the total within range and Calculate off.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            androidutils.CommonClass.FirmtotalAmount=default(decimal);
            CommonClass.IsFQCalculate = false;
            try
            {
                UtilMethods.TotalString();
                // IsBlank true lets sv_QueryTextChange react to what the user types.
                IsBlank = true;

                IsColorGreen = true;
                IsValid = true;
                IsCalculate = false;
                base.OnCreate(savedInstanceState);
                // Restarts the activity's inactivity timeout, as the other handlers in this class
                // also do.
                UtilMethods.ResetTimer(Activity);
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }



        /// <summary>
        /// Creates the fragment with an empty arguments bundle. Nothing is passed in, because the
        /// data it needs is read from CommonClass.
        /// </summary>
        public static FirmQuoteAddproductFragment NewInstance()
        {
            var frag = new FirmQuoteAddproductFragment { Arguments = new Bundle() };
            return frag;
        }

        //Page Load/Navigation
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Wires the whole page. GetId must run first, because setFonts, setLocalization, the
            // arc drawing and every handler below use the view and colour fields it fills. On any
            // failure the caught exception is logged and the inflated view is still returned,
            // possibly with only part of the wiring done.
            try
            {
                Log.Debug("OnCreateView", "Firmquote_addproductfragment");
                view = inflater.Inflate(Resource.Layout.firmquote_addproductfragment, container, false);
                hpProgressBar = new HPProgressBar(Activity);
                commonErrorMessages = CommonErrorMessages.Instance;
                GetId();
                setFonts();
                setLocalization();
                var rl = view.FindViewById<RelativeLayout>(Resource.Id.parentLayout_border);
                border = new DifferentColorCircularBorderFirmquote(rl);
                // Passing Null_Empty takes the branch that paints the full arc gray without
                // reading the total label, which is still empty at this point.
                displayPieChart(border, Resources.GetString(Resource.String.Null_Empty));
                // Opens the search view expanded and non-iconified, so the query box is visible at
                // once and takes focus.
                search.OnActionViewExpanded();
                search.SetIconifiedByDefault(false);
                search.RequestFocusFromTouch();
                mainActivity = (MainActivity)Activity;
                // Stored for the keyboard choice made later in UserVisibleHint.
                CultureValue = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                deviceBrand = Build.Manufacturer;


                firmquoteAddProductAdapter = new FirmquoteAddProductAdapter(addproductarraylist, mainActivity);
                // Add starts disabled and faded. isButtonEnabled turns it on only once quantity,
                // price and a product name are all present.
                tv_Addproduct.Enabled = false;
                tv_Addproduct.Alpha = CommonClass.FadeAlpha;
                

                try
                {
                    // The requested deal amount becomes the upper limit.
                    // CheckTotalAmountValidation tests against it, and displayPieChart uses it as
                    // the full-arc value.
                    CommonClass.firmprogressvalue = UtilMethods.Convert_ToDecimal_CultureValue(CommonClass.RequestedDealAmount.ToString());
                    RequestedDealAmount.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Firmquote_AddProduct_RequestedDealAmount), Resources.GetString(Resource.String.Hardcstring_Requested_Deal_Amount));
                    Val_RequestedDealAmount.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass.RequestedDealAmount.ToString());
                }
                catch (Exception ex)
                {
                    ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                }

                // Clicking the search box shows the whole sorted product list, with no filter
                // applied.
                search.Click += (sender, args) =>
                {
                    InputSearch_Click(sender, args);
                };
                this.lv.ItemClick += lv_ItemClick;
                search.QueryTextChange += sv_QueryTextChange;
                // Each edit closes an open edit card first, then recomputes the total. A lone "0"
                // is wiped instead, so a quantity cannot start with zero. Setting Text here raises
                // this handler again with empty text, which then runs the normal path.
                et_Amount.AfterTextChanged += (s, e) =>
                {
                    CloseOpenCardview();
                    if (et_Amount.Text == "0")
                    {
                        et_Amount.Text = string.Empty;
                        return;
                    }
                    UtilMethods.CheckValidationForDecimal_QQ(et_Amount.Text, et_Amount, null);
                    // Recomputes the pending total and writes the label. Writing the label raises
                    // the text_tfa_val handler, which redraws the arc and refreshes both buttons.
                    TextValueChanges();
                };

                // Same rule as the quantity field: a single "0" is cleared, and any other value
                // updates the total.
                et_Value.AfterTextChanged += (s, e) =>
                {
                    CloseOpenCardview();
                    if (et_Value.Text == "0")
                    {
                        et_Value.Text = string.Empty;
                        return;
                    }
                    UtilMethods.CheckValidationForDecimal_QQ(et_Value.Text, et_Value, null);
                    TextValueChanges();
                };

                // Runs whenever the total label changes, including the change made by
                // CloseOpenCardview. The full arc is painted gray first, then displayPieChart
                // draws the green or red portions for the new text. Decimal_Zero only needs to
                // differ from Null_Empty so that the label gets parsed.
                text_tfa_val.AfterTextChanged += (s, e) =>
                {
                    border.addBorderPortion(Context, System.Drawing.Color.Gray.ToArgb(), 0, CommonClass.pieChartarc);
                    isButtonEnabled();
                    displayPieChart(border, Resources.GetString(Resource.String.Decimal_Zero));
                    
                };


                tv_Addproduct.Click += Addproduct;

                btn_firmcalculate.Click += CalculateAmountClick;
                // Loads the minimum deal size and request headers early so that validation has
                // limits before the first Calculate.
                getConfigResponse();
                lv.Visibility = ViewStates.Gone;
                // Starts with the list hidden and no soft keyboard, even though the search view
                // requested focus just above.
                HideKeyboard();

                
            }
            catch (Exception ex)
            {
                // The page is still returned, so a failure here leaves a visible but partly wired
                // page.
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Context, ex);
                return view;
            }
            UtilMethods.ResetTimer(Activity);
            return view;
        }



        /// <summary>
        /// Copies the tapped name into the search query without submitting it, then hides the list
        /// and keyboard and re-evaluates Add. On failure the search text is emptied, so Add cannot
        /// go on with a stale product name.
        /// </summary>
        private void lv_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                CloseOpenCardview();
                string txt = (adapter.GetItem(e.Position)).ToString();
                searchText = txt;
                // The list is hidden after the query is set, so whatever visibility it had during
                // this call ends as Gone.
                search.SetQuery(searchText, false);
                lv.Visibility = ViewStates.Gone;
                HideKeyboard();
                isButtonEnabled();
            }
            catch (Exception ex)
            {
                searchText = "";
                HideKeyboard();
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Filters the product list on every query change while IsBlank is true. A name or a code
        /// containing the text matches, ignoring case; for example "lap" matches a name containing
        /// "Lap". The shared CommonClass.Addproducts_response is replaced by a copy sorted by name
        /// each time, so InputSearch_Click and Addproduct see the sorted order.
        /// </summary>
        private void sv_QueryTextChange(object sender, Android.Widget.SearchView.QueryTextChangeEventArgs e)
        {
            try
            {
                if (IsBlank)
                {
                    isButtonEnabled();
                    searchText = e.NewText;
                    CommonClass.Addproducts_response = CommonClass.Addproducts_response.OrderBy(p => p.ProductGroupName).ToList();

                    if (CommonClass.Addproducts_response != null)
                    {
                        if (CommonClass.Addproducts_response.Count > 0)
                        {
                            try
                            {
                                // The matched products are kept in the static productListDetail,
                                // and only their names go to the dropdown.
                                productListDetail = CommonClass.Addproducts_response.Where(pm => pm.ProductGroupName.CaseInsensitiveContains(searchText, StringComparison.InvariantCultureIgnoreCase) || pm.ProductGroupCode.CaseInsensitiveContains(searchText, StringComparison.InvariantCultureIgnoreCase)).ToList();
                                searchlist = productListDetail.Select(ProductListDetail => ProductListDetail.ProductGroupName).ToList();
                                // Both adapters get the same searchlist. The custom one is
                                // displayed, while lv_ItemClick reads from the plain one.
                                adapter = new ArrayAdapter<String>(Context, Android.Resource.Layout.SimpleListItem1, searchlist);
                                CustomArrayAdapter customArrayAdapter = new CustomArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, searchlist);
                                lv.Adapter = customArrayAdapter;

                                // When nothing matches, the typed text is wiped rather than left
                                // in place, and the empty-list dialog tells the user why.
                                if (searchlist != null)
                                {
                                    if (searchlist.Count > 0)
                                    {
                                        IsBlank = true;
                                        lv.Visibility = ViewStates.Visible;
                                    }
                                    else
                                    {
                                        lv.Visibility = ViewStates.Gone;
                                        // IsBlank is false only while the query is cleared, so
                                        // this listener skips that programmatic change, and it is
                                        // set back to true right after.
                                        IsBlank = false;
                                        search.SetQuery("", false);
                                        IsBlank = true;
                                        searchText = "";
                                        isButtonEnabled();
                                        commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.empty_list_message), Resources.GetString(Resource.String.Hardcstring_empty_list_message)), true);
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
                                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.empty_list_message), Resources.GetString(Resource.String.Hardcstring_empty_list_message)), true);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure while filtering only hides the list. The query and
                                // searchText stay as they were.
                                lv.Visibility = ViewStates.Gone;
                            }
                        }
                        else
                        {
                            lv.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        lv.Visibility = ViewStates.Gone;
                        Toast.MakeText(Activity, Resource.String.TryAndConnectMessage, ToastLength.Long).Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure hides the list and clears searchText, leaving Add disabled
                // until a product is chosen again.
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                lv.Visibility = ViewStates.Gone;
                IsBlank = true;
                searchText = "";
            }


        }


        /// <summary>
        /// Shows the full product list sorted by name. If the list exists but is empty, nothing
        /// happens.
        /// </summary>
        private void InputSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (CommonClass.Addproducts_response != null)
                {
                    if (CommonClass.Addproducts_response.Count > 0)
                    {
                        CommonClass.Addproducts_response = CommonClass.Addproducts_response.OrderBy(p => p.ProductGroupName).ToList();
                        searchlist = CommonClass.Addproducts_response.Select(ProductListDetail => ProductListDetail.ProductGroupName).ToList();
                        lv.Visibility = ViewStates.Visible;
                        adapter = new ArrayAdapter<String>(Context, Android.Resource.Layout.SimpleListItem1, searchlist);
                        CustomArrayAdapter customArrayAdapter = new CustomArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, searchlist);
                        lv.Adapter = customArrayAdapter;
                    }
                }
                else
                {
                    Toast.MakeText(Activity, Resource.String.TryAndConnectMessage, ToastLength.Long).Show();
                }
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }


        /// <summary>
        /// Checks the list total against the range. It must not exceed
        /// CommonClass.firmprogressvalue and must not fall below CommonClass.MinLocalDealSize; a
        /// value equal to either bound passes. For example, with a requested amount of 10000, a
        /// total of 10000.01 shows the high-amount message followed by the formatted 10000. The
        /// result is both stored in IsValid and returned, and false is returned after any
        /// exception.
        /// </summary>
        public bool CheckTotalAmountValidation(decimal TotalFinanceAmount)
        {
            try
            {
                IsValid = true;
                if (TotalFinanceAmount > CommonClass.firmprogressvalue)
                {
                    string MaxAmountMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.AmountRange_High_Error), Resources.GetString(Resource.String.Hardcstring_higher_amount_message)) + UtilMethods.GetFormattedCurrency(CommonClass.firmprogressvalue.ToString());
                    commonErrorMessages.ShowErrorAlertDialog(Activity, MaxAmountMessage, true);
                    IsValid = false;
                }
                else if (TotalFinanceAmount < CommonClass.MinLocalDealSize)
                {
                    string MinAmountMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.LowerRange_Error), Resources.GetString(Resource.String.Hardcstring_lower_amount_message)) + UtilMethods.GetFormattedCurrency(CommonClass.MinLocalDealSize.ToString());
                    commonErrorMessages.ShowErrorAlertDialog(Activity, MinAmountMessage, true);
                    IsValid = false;
                }
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                return IsValid=false;
            }
            return IsValid;
        }
        
        /// <summary>
        /// Ignored while an item's edit card is open, so pricing is never requested with an
        /// unfinished edit.
        /// </summary>
        public void CalculateAmountClick(object sender, EventArgs e)
        {
            if (CommonClass.isFQEditOpen)
            {
                return;
            }
            CalculateFirmQuote();  
        }
        /// <summary>
        /// Checks that at least one item exists and publishes the item count and list to
        /// CommonClass. It then refreshes the Calculate state. If the inputs changed since the last
        /// pricing, it prices again; otherwise it moves straight to page index 2 and reuses the
        /// previous result.
        /// </summary>
        public void CalculateFirmQuote()
        {
            try
            {
                if (addproductarraylist.Count == 0)
                {
                    string EmptyAddProductListMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.EmptyAddProductList_Error), Resources.GetString(Resource.String.Hardcstring_emptyaddproductlist_error_message));
                    commonErrorMessages.ShowErrorAlertDialog(Activity, EmptyAddProductListMessage, true);
                    CommonClass.isFQSecondScreenValid = false;
                    return;
                }

                CommonClass.FQProductCount = addproductarraylist.Count;
                CommonClass.FQProducts = addproductarraylist;
                // Runs before FirmQuoteMdl.isFQInputsChanged is read below.
                // IsCalculateButtonEnable then recomputes IsCalculate from the current fields.
                FirmquotepagerFragment.checkFQValuesChanged();
                IsCalculateButtonEnable(Activity);

                if (IsColorGreen && IsCalculate)
                {
                    btn_firmcalculate.Enabled = true;
                    btn_firmcalculate.Alpha = CommonClass.NoAlpha;
                    btn_firmcalculate.SetTextColor(White);
                    if (FirmQuoteMdl.isFQInputsChanged == true)
                    {
                        CommonClass.isFQSecondScreenValid = false;
                        // The returned task is not awaited. This method returns once
                        // CalculateAmount reaches its first pending await, and CalculateAmount
                        // catches and logs its own failures.
                        CalculateAmount();
                    }
                    else
                    {
                        // Nothing changed since the last pricing, so the existing result on the
                        // next page is shown without another service call.
                        FirmquotepagerFragment.pager.CurrentItem = 2;
                    }
                }
                else
                {
                    // Leaves the button faded and disabled when the total is out of range or an
                    // entry field still holds text.
                    btn_firmcalculate.Alpha = CommonClass.FadeAlpha;
                    btn_firmcalculate.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Prices the current item list. It reads the total from the label, turns each adapter item
        /// into an Equipment entry and validates the total. It then fills pricingRequest from the
        /// CommonClass lease selections, calls the pricing service and moves to the next page on a
        /// non-empty filtered result. Every failure path leaves CommonClass.IsFQCalculate false, so
        /// the final check marks this screen invalid. Returns null in all cases.
        /// </summary>
        async Task<string> CalculateAmount()
        {
            try
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Calculate_Finance_clicked));
                List<Equipment> listOfEquipment = new List<Equipment>();
                Equipment equipment = new Equipment();
                // Reads the config again so that the request headers, source entry person and
                // minimum deal size are current.
                getConfigResponse();
                string currencySymbol = UtilMethods.GetCountryBasedCurrencySymbol();
                string last_tf_value_str = string.Empty;
                if(!string.IsNullOrEmpty(currencySymbol))
                {
                    // Strips the currency symbol from the label before parsing. An empty label
                    // counts as "0".
                    last_tf_value_str = string.IsNullOrEmpty(text_tfa_val.Text) ? "0" : text_tfa_val.Text.Replace(UtilMethods.GetCountryBasedCurrencySymbol(), "");
                }
                else
                {
                    last_tf_value_str = string.IsNullOrEmpty(text_tfa_val.Text) ? "0" : text_tfa_val.Text;
                }

                decimal last_tf_value = string.IsNullOrEmpty(last_tf_value_str) ? 0 : UtilMethods.Convert_ToDecimalComma_CultureValue(last_tf_value_str);

                SoftwareTotal = default(decimal);

                try
                {
                    // Uses the adapter's static items list rather than addproductarraylist, so
                    // edits made through the adapter are what get priced. Each item has its own
                    // try block, so one bad entry is logged and skipped while the others are still
                    // sent.
                    foreach (AddProductDetails item in FirmquoteAddProductAdapter.items)
                    {
                        try
                        {
                            // Convert.ToDecimal parses with the current culture, unlike the
                            // culture helper used for the total label.
                            decimal price = string.IsNullOrEmpty(item.Price) ? 0 : Convert.ToDecimal(item.Price);
                            decimal quantity = string.IsNullOrEmpty(item.Quantity) ? 0 : Convert.ToDecimal(item.Quantity);

                            if (item.ProductGroupType == GetString(Resource.String.service_type))
                            {
                                SoftwareTotal = SoftwareTotal + Convert.ToDecimal(item.CalculateTotal);
                            }

                            // Only the item name, product group code, unit price and quantity are
                            // sent. The manufacturer fields stay empty.
                            listOfEquipment.Add(new Equipment()
                            {
                                Item = item.Title,
                                PCTCategory = item.ProductGroupCode,
                                ProductManufacturer = "",
                                ManufacturerProductLine = "",
                                ManufacturerPartNumber = "",
                                UnitPrice = price,
                                Quantity = quantity
                            });
                        }
                        catch (Exception ex)
                        {
                            CommonClass.IsFQCalculate = false;
                            ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CommonClass.IsFQCalculate = false;
                    ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                }


                // The range check uses the total parsed from the label, not a sum of the Equipment
                // entries. On failure CheckTotalAmountValidation has already shown a dialog, and
                // the method falls through to close the progress indicator.
                IsValid = CheckTotalAmountValidation(last_tf_value);

                if (IsValid)
                {
                    try
                    {
                        CreatingYourQuote = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CreatingQuote_Processing_Text), Resources.GetString(Resource.String.Hardcstring_CreatingQuote));
                        // The progress dialog opened here is closed at the end of the method on
                        // every path that gets there.
                        hpProgressBar.ShowProgress(Activity, CreatingYourQuote, false);
                        // Each selection list is joined with commas, for example two chosen terms
                        // become one string with a comma between them.
                        pricingRequest.LeaseTerm = string.Join(",", CommonClass.firmleaseTerm);

                        if (CommonClass.firmprogramtype != null)
                        {
                            // Only the first selected program type is sent. The standard lease
                            // program string is used when no selection list exists.
                            pricingRequest.ProgramType = CommonClass.firmprogramtype.First();
                        }
                        else
                        {
                            pricingRequest.ProgramType = GetString(Resource.String.FirmQuote_StandardLeaseProgram);
                        }


                        pricingRequest.PaymentFrequency = string.Join(",", CommonClass.firmfrequency);
                        // Maps the app's frequency names to the service's: Arrear becomes end of
                        // period and In Advance becomes beginning of period. When both appear
                        // after mapping, the whole value becomes the single Both string.
                        pricingRequest.PaymentFrequency = pricingRequest.PaymentFrequency.Replace(GetString(Resource.String.FinanceFrequencyArrear), GetString(Resource.String.FinanceFrequencyEndPeriod)).Replace(GetString(Resource.String.FinanceFrequencyInAdvance), GetString(Resource.String.FinanceFrequencyBeginPeriod));
                        pricingRequest.PaymentFrequency = pricingRequest.PaymentFrequency.Contains(GetString(Resource.String.FinanceFrequencyBeginPeriod)) && pricingRequest.PaymentFrequency.Contains(GetString(Resource.String.FinanceFrequencyEndPeriod)) ? GetString(Resource.String.Both) : pricingRequest.PaymentFrequency;


                        pricingRequest.LeaseType = string.Join(",", CommonClass.firmleaseType);

                        // Each selected lease type sets its own margin to the commission and
                        // zeroes the other two. The checks run in the order Subscription, FMV,
                        // Finance, so with several types selected the last match wins. For
                        // example, FMV plus Finance sends the commission as FinanceMargin and zero
                        // as FairMarketValueMargin.
                        if (CommonClass.firmleaseType.Contains(GetString(Resource.String.Subscription)))
                        {
                            pricingRequest.SubscriptionMargin = CommonClass.firmcommissionprogress;
                            pricingRequest.FairMarketValueMargin = pricingRequest.FinanceMargin = 0;
                        }
                        if (CommonClass.firmleaseType.Contains(GetString(Resource.String.FMV)))
                        {
                            pricingRequest.FairMarketValueMargin = CommonClass.firmcommissionprogress;
                            pricingRequest.FinanceMargin = pricingRequest.SubscriptionMargin = 0;
                        }
                        if (CommonClass.firmleaseType.Contains(GetString(Resource.String.Finance)))
                        {
                            pricingRequest.FinanceMargin = CommonClass.firmcommissionprogress;
                            pricingRequest.FairMarketValueMargin = pricingRequest.SubscriptionMargin = 0;
                        }

                        // Renames lease types to the service's names: Finance to FairMarketValue
                        // and Subscription to FairMarketValueWithPurchase. GetApiResponse maps
                        // them back when reading the response.
                        pricingRequest.LeaseType = pricingRequest.LeaseType.Replace(GetString(Resource.String.Finance), GetString(Resource.String.FairMarketValue)).Replace(GetString(Resource.String.Subscription), GetString(Resource.String.FairMarketValueWithPurchase));
                        pricingRequest.ProgramType = pricingRequest.ProgramType.Replace(GetString(Resource.String.FirmQuote_ExecutiveLeaseProgram), GetString(Resource.String.FirmQuote_StandardLeaseProgram)); //Executive Lease = Standard Lease
                        // Fixed values sent with every firm quote request: no promotion, not
                        // public sector, zero for the other margins, and the request app string as
                        // the comment.
                        pricingRequest.OfferPromotionId = "0";
                        pricingRequest.OfferPromotionDesc = "";
                        pricingRequest.PublicSectorIndicator = false;
                        pricingRequest.HirePurchaseMargin = 0;
                        pricingRequest.LoanMargin = 0;
                        pricingRequest.MPSMargin = 0;
                        pricingRequest.Comments = GetString(Resource.String.FirmQuoteRequestApp);
                    }

                    catch (Exception ex)
                    {
                        // A failure while building is logged and the method still goes on to send
                        // the request with whatever fields were set.
                        CommonClass.IsFQCalculate = false;
                        ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }

                    try
                    {
                        UtilMethods.ResetTimer(Activity);
                        // The Equipment list built above is attached here, at send time, so it is
                        // present even if building the other fields failed.
                        pricingRequest.Equipment = listOfEquipment;
                        var request = new FirmQuoteProductPricingRequest
                        {
                            TransactionDetail = transactionDetail,
                            GetDetailedPricingRequestDetail = new GetDetailedPricingRequestDetail
                            {
                                CreditApplicationID = creditAppId,
                                SourceEntryPerson = sourceEntryPerson,
                                PricingRequest = pricingRequest
                            }
                        };
                        ALRITRO.Droid.Utility.AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.FirmQuote_AddProduct), request, Activity);
                        // Cookies stored on the device for the pricing endpoint are sent with the
                        // request.
                        Uri uri = new Uri(SellaRen.getFirmQuote);
                        CookieContainer cookie = UtilMethods.GetCookiesFromDevice(uri);
                        FirmQuoteProductPricingResponse response = new FirmQuoteProductPricingResponse();
                        response = await firmquoteFqPricingServices.GetFirmQuotesPricing(request, cookie);
                        // GetApiResponse shows any service or connection error itself and yields
                        // null in those cases, which the block below treats as a failed
                        // calculation.
                        FirmQuotes_Pricing = GetApiResponse(response);
                    }
                    catch (Exception ex)
                    {
                        CommonClass.IsFQCalculate = false;
                        ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }

                    try
                    {
                        if (FirmQuotes_Pricing != null)
                        {
                            if (FirmQuotes_Pricing.Count > 0)
                            {
                                // In edit state the saved pricing is fetched as a second call. The
                                // edit flag is cleared before that call, and QuoteListEdit sets it
                                // back when that call does not produce options.
                                if(CommonClass.IsFirmQuoteInEditState)
                                {                                
                                    CommonClass.IsFirmQuoteTwoApiCall = true;
                                    CommonClass.IsFirmQuoteInEditState = false;
                                    await QuoteListEdit(creditAppId);
                                }
                                else
                                {
                                    CommonClass.IsFirmQuoteTwoApiCall = false;
                                    // Success: marks the quote as calculated and copies the total
                                    // to the third screen. It clears the changed-inputs flag so
                                    // that the next Calculate without changes skips the service,
                                    // then navigates.
                                    CommonClass.IsFQCalculate = true;
                                    Firmquotethird.FirmtotalAmountThird = CommonClass.FirmtotalAmount;
                                    CommonClass.FirmQuoteThirdTotal = CommonClass.FirmtotalAmount;
                                    FirmQuoteMdl.isFQInputsChanged = false;
                                    CommonClass.isFQSecondScreenValid = true;
                                    if (CommonClass.IsQuoteList == true)
                                    {
                                        CommonClass.isFQEdit = true;
                                    }
                                    FirmquotepagerFragment.pager.CurrentItem = 2;
                                    CommonClass.IsFirmQuoteInEditState = false;
                                }
                            }
                            else
                            {
                                // The service returned options, but none matched the chosen lease
                                // types and frequencies, so the user sees the empty-list message.
                                CommonClass.IsFQCalculate = false;
                                commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.empty_list_message), Resources.GetString(Resource.String.Hardcstring_empty_list_message)), true);
                            }
                        }
                        else
                        {
                            // A null result means the service or connection error was already
                            // shown by GetApiResponse.
                            CommonClass.IsFQCalculate = false;
                        }
                    }

                    catch (Exception ex)
                    {
                        CommonClass.IsFQCalculate = false;
                        ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }


                }
            }
            catch (Exception ex)
            {
                CommonClass.IsFQCalculate = false;
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            if (CommonClass.IsFQCalculate == false)//Return back to Amount screen to provide new inputs if calculate method falls in catch 
                CommonClass.isFQSecondScreenValid = false;

            hpProgressBar.DismissProgres();
            return null;
        }

        /// <summary>
        /// Turns a pricing response into the options the user asked for. Each option's Type and
        /// PaymentTerm are mapped back to the app's names, and an option is kept only when its type
        /// is among CommonClass.firmleaseType and its term among CommonClass.firm_Finfreqency. The
        /// result is written to FirmQuotes_Pricing as well as returned. Null comes back for a null
        /// response, a failed result, an empty option list or an exception, and the first two also
        /// show an error dialog.
        /// </summary>
        public List<LeasePaymentOption> GetApiResponse(FirmQuoteProductPricingResponse response)
        {
            try
            {
                if (response != null)
                {
                    if (response.TransactionResult.ResultSuccess)
                    {
                        if (response.GetDetailedPricingResponseDetail != null && response.GetDetailedPricingResponseDetail.LeasePaymentOptions != null && response.GetDetailedPricingResponseDetail.LeasePaymentOptions.Count > 0)
                        {
                            var LeasePaymentOptions = response.GetDetailedPricingResponseDetail.LeasePaymentOptions;
                            if (LeasePaymentOptions != null && LeasePaymentOptions.Count > 0)
                            {
                                LeasePaymentOption leasepaymentoption = new LeasePaymentOption();
                                FirmQuotes_Pricing = new List<LeasePaymentOption>();
                                FirmQuotes_Pricing.Clear();
                                try
                                {
                                    for (int i = 0; i < LeasePaymentOptions.Count; i++)//added for loop to use only arrears & advance an correct key
                                    {
                                        // Reverses the renaming done when the request was built,
                                        // so the options can be compared with the user's own
                                        // selection values.
                                        LeasePaymentOptions[i].Type = LeasePaymentOptions[i].Type.Replace(GetString(Resource.String.FairMarketValue), GetString(Resource.String.Finance));
                                        LeasePaymentOptions[i].Type = LeasePaymentOptions[i].Type.Replace(GetString(Resource.String.FairMarketValueWithPurchase), GetString(Resource.String.Subscription));
                                        LeasePaymentOptions[i].PaymentTerm = LeasePaymentOptions[i].PaymentTerm.Replace(GetString(Resource.String.FinanceFrequencyBeginPeriod), GetString(Resource.String.FinanceFrequencyInAdvance));
                                        LeasePaymentOptions[i].PaymentTerm = LeasePaymentOptions[i].PaymentTerm.Replace(GetString(Resource.String.FinanceFrequencyEndPeriod), GetString(Resource.String.FinanceFrequencyArrear));
                                        LeasePaymentOptions[i].EquipmentList = LeasePaymentOptions[i].EquipmentList;
                                        if (CommonClass.firmleaseType.Contains(LeasePaymentOptions[i].Type) && CommonClass.firm_Finfreqency.Contains(LeasePaymentOptions[i].PaymentTerm))
                                        {
                                            FirmQuotes_Pricing.Add(LeasePaymentOptions[i]);
                                        }
                                    }
                                    // Returned even when no option matched, giving an empty list
                                    // that CalculateAmount reports with the empty-list message.
                                    return FirmQuotes_Pricing;
                                }
                                catch (Exception ex)
                                {
                                    System.Console.Write(ex.Message);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The service's own validation messages are shown only when UtilMethods
                        // produces a non-empty text.
                        string showMessage = UtilMethods.GetValidationText_ErrorMessages(Activity, response.TransactionResult);
                        if (!string.IsNullOrEmpty(showMessage))
                        {
                            commonErrorMessages.ShowErrorAlertDialog(Activity, showMessage, true);
                        }
                    }
                }
                else
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Connection_Error), Resources.GetString(Resource.String.Web_Error)), true);
                }
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            return null;
        }


        /// <summary>
        /// Appends one line item to the static list and returns that same list. Total is the
        /// display text, the StrTotal prefix plus the formatted currency amount, while
        /// CalculateTotal keeps the numeric value that CalculateAmount adds up. An exception is
        /// swallowed and the list comes back without the new item.
        /// </summary>
        public List<AddProductDetails> addproductsdetails(string Quantity, string title, decimal total, string Price, string ProductGroupCode, string ProductGroupType)
        {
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
                });
            }
            catch (Exception e)
            {
            }
            return addproductarraylist;
        }




        /// <summary>
        /// Cached host activity, used to show and hide its custom keyboard and to set its title
        /// label.
        /// </summary>
        MainActivity mainActivity;
        //Add button event
        public void Addproduct(object sender, EventArgs e)
        {
            // Adds the typed entry as a new item when quantity, price and product name are all
            // present. It then clears the inputs so that the next entry starts empty and Calculate
            // can become available.
            try
            {
                mainActivity.HideCustomKeyBoard();
                ALRITRO.Droid.Utility.AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.AddProduct_Clicked));
                // The quantity uses Convert.ToDecimal with the current culture, and the price uses
                // the culture helper.
                decimal amt = string.IsNullOrEmpty(et_Amount.Text) ? 0 : Convert.ToDecimal(et_Amount.Text);
                decimal val = UtilMethods.Convert_ToDecimal_CultureValue(et_Value.Text);

                // A zero in one field empties the other. For example, quantity 3 with price 0
                // clears the quantity, so the check below fails and nothing is added.
                if (val == 0 || amt == 0)
                {
                    if (val == 0)
                    {
                        et_Amount.Text = "";
                    }
                    if(amt==0)
                    {
                        et_Value.Text = "";
                    }
                }
                if (!string.IsNullOrEmpty(et_Amount.Text) && !string.IsNullOrEmpty(et_Value.Text) && !string.IsNullOrEmpty(searchText))
                {
                    if (CommonClass.Addproducts_response != null && CommonClass.Addproducts_response.Count > 0)
                    {
                        // FirstOrDefault returns null if the search text no longer matches a
                        // product name exactly; the user then sees the empty-list message.
                        var pro_list_det = CommonClass.Addproducts_response.Where(p => p.ProductGroupName == searchText).FirstOrDefault();
                        // Shows the empty-list message and returns without clearing the inputs, so
                        // the user can correct the product name.
                        if (pro_list_det == null)
                        {
                            commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.empty_list_message), Resources.GetString(Resource.String.Hardcstring_empty_list_message)), true);
                            return;
                        }
                        ProductGroupCode = pro_list_det.ProductGroupCode;
                        ProductGroupType = pro_list_det.ProductGroupType;

                        string lastProductfees = string.Empty;
                        string tf_value_lbl = text_tfa_val.Text;
                        // Splits the label on the characters of the currency symbol and drops
                        // empty pieces, so the first piece is the number. For example, "$1,250.00"
                        // split on "$" gives "1,250.00". An empty label leaves no piece, so
                        // words[0] throws and the catch logs it without adding anything.
                        string[] words = tf_value_lbl.Split(UtilMethods.GetCountryBasedCurrencySymbol().ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        lastProductfees = words[0];

                        piechartAmt = UtilMethods.Convert_ToDecimalComma_CultureValue(lastProductfees);
                        // The label already includes the new entry, so this becomes the running
                        // total that later TextValueChanges calls add to.
                        CommonClass.FirmtotalAmount = piechartAmt;
                        recyclerLayout.Visibility = ViewStates.Visible;
                        // total is the quantity × price worked out by the last TextValueChanges
                        // for these same fields.
                        addproductarraylist = addproductsdetails(et_Amount.Text, searchText, total, et_Value.Text, ProductGroupCode, ProductGroupType);
                        // A new adapter is built over the whole list, rather than notifying the
                        // old one.
                        firmquoteAddProductAdapter = new FirmquoteAddProductAdapter(addproductarraylist, Activity);
                        mRecycleView.SetAdapter(firmquoteAddProductAdapter);

                        tv_Addproduct.Enabled = false;
                        tv_Addproduct.Alpha = CommonClass.FadeAlpha;
                        tv_Addproduct.SetTextColor(Gray);
                    }
                    // Clearing both fields raises their text handlers, which recompute the label
                    // from the new running total with nothing pending.
                    et_Amount.Text = "";
                    et_Value.Text = "";
                    IsBlank = false;
                    searchText = "";
                    search.SetQuery("", false); //to set text area blank after product is added
                    isButtonEnabled();
                    IsBlank = true;
                    CommonClass.IsFQCalculate = false;//After Calculation|edit value of item, new pricing is needed
                    // Only a left swipe is allowed until the list is priced again, so the results
                    // page cannot be reached with stale pricing.
                    FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.left);
                    lv.Visibility = ViewStates.Gone;
                }

            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }
        //Button color change
        public void isButtonEnabled()
        {
            // Add is enabled only when quantity, price and product name are all non-empty and the
            // total is within range. The two outer branches apply the same test. tv_Addproduct and
            // tvAddproduct come from the same view id, so the enabled state and the alpha are set
            // on one view. The Calculate button is refreshed after every change.
            try
            {
                // Publishes the current total, including the pending entry, for other screens.
                CommonClass.FirmtotalAmountAdd = piechartAmt;
                if (CommonClass.FirmtotalAmountAdd == 0 || CommonClass.FirmtotalAmountAdd > CommonClass.firmprogressvalue)
                {
                    if (!string.IsNullOrEmpty(et_Amount.Text) && !string.IsNullOrEmpty(et_Value.Text) && !string.IsNullOrEmpty(searchText) && IsColorGreen)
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
                    if (!string.IsNullOrEmpty(et_Amount.Text) && !string.IsNullOrEmpty(et_Value.Text) && !string.IsNullOrEmpty(searchText) && IsColorGreen)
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

                IsCalculateButtonEnable(Activity);
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }



        }

        /// <summary>
        /// Works out quantity × price for the entry being typed, adds it to the running total of
        /// the items already added, and writes the result to the label. For example, a running
        /// total of 1000 with quantity 2 and price 250 gives a pending total of 500 and shows 1500.
        /// Writing the label raises its handler, which redraws the arc.
        /// </summary>
        public void TextValueChanges()
        {
            try
            {
                int amt = 0;
                decimal value = 0;
                // The quantity is parsed as a whole number. A value such as "1.5" throws, and the
                // catch leaves the label unchanged.
                amt = Convert.ToInt32(string.IsNullOrEmpty(et_Amount.Text) ? "0" : et_Amount.Text);
                value = UtilMethods.Convert_ToDecimal_CultureValue(et_Value.Text);
                total = amt * value;
                string TileValue_BottomText;
                if (CommonClass.FirmtotalAmount > 0)
                {
                    // The sum is turned into text and parsed back with the culture helper before
                    // it is shown.
                    piechartAmt = UtilMethods.Convert_ToDecimal_CultureValue(String.Concat(CommonClass.FirmtotalAmount + total));
                    TileValue_BottomText = piechartAmt.ToString();
                }
                else
                {
                    piechartAmt = total;
                    TileValue_BottomText = total.ToString();
                }


                text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(TileValue_BottomText);
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        /// <summary>
        /// Draws the arc for the total in the label. The share of the arc is round(total ×
        /// pieChartarc / firmprogressvalue). For example, with an arc of 100 and a requested amount
        /// of 10000, a total of 2500 fills 25 in green. Math.Round on a decimal rounds halves to
        /// the even neighbour, so 12.5 becomes 12. A zero requested amount throws in the division,
        /// and the catch leaves the arc as already drawn.
        /// </summary>
        public void displayPieChart(DifferentColorCircularBorderFirmquote border, string Defaultdisplay)
        {
            try
            {
                if (Defaultdisplay == Resources.GetString(Resource.String.Null_Empty))
                {
                    border.addBorderPortion(Context, System.Drawing.Color.Gray.ToArgb(), 0, CommonClass.pieChartarc);
                }
                else
                {

                    string lastProductfees = string.Empty;
                    string tf_value_lbl = text_tfa_val.Text;
                    string[] words = tf_value_lbl.Split(UtilMethods.GetCountryBasedCurrencySymbol().ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    lastProductfees = words[0];

                    int numbersdisplayed = 0;
                    int numberLeft = 0;
                    int tot = 0;

                    if (UtilMethods.Convert_ToDecimalComma_CultureValue(lastProductfees) != 0)
                    {
                        numbersdisplayed = (int)Math.Round(((UtilMethods.Convert_ToDecimalComma_CultureValue(lastProductfees) * (decimal)CommonClass.pieChartarc) / CommonClass.firmprogressvalue));
                    }


                    // A total too small to fill even one unit leaves the arc gray. IsColorGreen
                    // keeps its previous value in this case.
                    if (numbersdisplayed == 0)
                    {
                        border.addBorderPortion(Context, System.Drawing.Color.Gray.ToArgb(), 0, CommonClass.pieChartarc);
                    }
                    else if (UtilMethods.Convert_ToDecimalComma_CultureValue(lastProductfees) > CommonClass.firmprogressvalue)
                    {
                        // Over the limit, the green part is scaled to limit / total of the arc and
                        // the rest is red. For example, with an arc of 100, a limit of 10000 and a
                        // total of 12500, numberLeft is 80 and tot is 20, so red covers 0 to 20
                        // and green 20 to 100.
                        numberLeft = (int)Math.Round(CommonClass.firmprogressvalue * (decimal)CommonClass.pieChartarc / UtilMethods.Convert_ToDecimalComma_CultureValue(lastProductfees));
                        tot = CommonClass.pieChartarc - numberLeft;
                        border.addBorderPortion(Context, (int)Green, tot, numberLeft + tot);
                        border.addBorderPortion(Context, (int)Red, 0, tot);

                        
                     
                        // Marking the total out of range disables both Add and Calculate through
                        // isButtonEnabled.
                        IsColorGreen = false;
                        isButtonEnabled();
                    }
                    else
                    {
                        // Within the limit, green runs from the start up to the share worked out
                        // above, and both buttons may be enabled again.
                        border.addBorderPortion(Context, (int)Green, 0, numbersdisplayed);

                        IsColorGreen = true;
                        isButtonEnabled();
                       
                    }

                }
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Finds every control in the inflated view, resolves the colours and sets the currency
        /// hints. It must run after inflation and before anything that uses these fields. Any
        /// failure is logged and leaves the remaining fields unset.
        /// </summary>
        void GetId()
        {
            try
            {
                tv_Quantity = view.FindViewById<TextView>(Resource.Id.QuantityText);
                tv_Price = view.FindViewById<TextView>(Resource.Id.PriceText);
                tvAddproduct = view.FindViewById<TextView>(Resource.Id.tv_Addproduct);
                text_tfa = view.FindViewById<TextView>(Resource.Id.tv_text_tfa);
                et_Amount = view.FindViewById<EditText>(Resource.Id.Amount);
                et_Value = view.FindViewById<EditText>(Resource.Id.etPrice);
                search = view.FindViewById<Android.Widget.SearchView>(Resource.Id.inputSearch);
                text_tfa_val = view.FindViewById<TextView>(Resource.Id.ValueText);
                RequestedDealAmount = view.FindViewById<TextView>(Resource.Id.RequestedDealAmount);
                Val_RequestedDealAmount = view.FindViewById<TextView>(Resource.Id.Val_RequestedDealAmount);
                // The same view id as tvAddproduct, so the two fields refer to one Add button.
                tv_Addproduct = view.FindViewById<TextView>(Resource.Id.tv_Addproduct);
                btn_firmcalculate = view.FindViewById<TextView>(Resource.Id.Calculate);
                lv = view.FindViewById<ListView>(Resource.Id.listView1);
                recyclerLayout = view.FindViewById<LinearLayout>(Resource.Id.addproductrecyclerLayout);

                mRecycleView = view.FindViewById<RecyclerView>(Resource.Id.addproductrecyclerView);
                // A vertical linear layout manager lists the added items one per row.
                mLayoutManager = new LinearLayoutManager(Activity);
                mRecycleView.SetLayoutManager(mLayoutManager);
                getColorGreen = ContextCompat.GetColor(Context, Resource.Color.hpdarkgreen);
                Green = new Color(getColorGreen);
                getColorRed = ContextCompat.GetColor(Context, Resource.Color.hp_red);
                Red = new Color(getColorRed);
                getColorGray = ContextCompat.GetColor(Context, Resource.Color.UnPurchasedPartiGrey);
                Gray = new Color(getColorGray);
                getColorWhite = ContextCompat.GetColor(Context, Resource.Color.white);
                White = new Color(getColorWhite);
                getColorDarkGray= ContextCompat.GetColor(Context, Resource.Color.hp_iconColor);
                DarkGray = new Color(getColorDarkGray);
                // The hints show the currency symbol followed by "0.00" as parsed by the culture
                // helper and printed with the current culture.
                decimal value = UtilMethods.Convert_ToDecimal_CultureValue("0.00");                
                et_Value.Hint = UtilMethods.GetCountryBasedCurrencySymbol() + value.ToString();
                text_tfa_val.Hint = UtilMethods.GetCountryBasedCurrencySymbol() + value.ToString();

            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        /// <summary>
        /// Applies the three typefaces. The search box's text field is reached by walking the
        /// SearchView's child views by index (0, then 2, then 1, then 0). If that hierarchy
        /// differs, a cast throws and the font calls after it in the same try block are skipped.
        /// </summary>
        public void setFonts()
        {
            try
            {
                string HevleticaN_Medium_Font = Resources.GetString(Resource.String.Helvetica_Medium);
                string HevleticaN_Light_Font = Resources.GetString(Resource.String.Helvetica_Light);
                string HevleticaN_Bold_Font = Resources.GetString(Resource.String.Helvetica_Bold);
                LinearLayout linlaySearchView1 = (LinearLayout)search.GetChildAt(0);
                LinearLayout linlaySearchView2 = (LinearLayout)linlaySearchView1.GetChildAt(2);
                LinearLayout linlaySearchView3 = (LinearLayout)linlaySearchView2.GetChildAt(1);
                AutoCompleteTextView searchtext = (AutoCompleteTextView)linlaySearchView3.GetChildAt(0);
                CustomFontMethods.ApplyFonts_AutoCompleteTextView(HevleticaN_Medium_Font, searchtext);

                CustomFontMethods.ApplyFonts_EditText(HevleticaN_Light_Font, et_Amount, et_Value);
                CustomFontMethods.ApplyFonts_TextView(HevleticaN_Light_Font, RequestedDealAmount, Val_RequestedDealAmount);
                CustomFontMethods.ApplyFonts_TextView(HevleticaN_Medium_Font, tv_Quantity, tv_Price, text_tfa, text_tfa_val);
                CustomFontMethods.ApplyFonts_TextView(HevleticaN_Bold_Font, tvAddproduct, btn_firmcalculate);
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        /// <summary>
        /// Each label takes the localized string when one exists and otherwise the fallback string
        /// given second. The Add label gets a "+ " prefix.
        /// </summary>
        private void setLocalization()
        {
            try
            {
                string ss = "+"+" ";
                string sss = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.SearchItemHeaderText), Resources.GetString(Resource.String.Hardcstring_AddItem));
                search.SetQueryHint(sss);
                tv_Quantity.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.AddProduct_QuantityLabel), Resources.GetString(Resource.String.Hardcstring_Quantity));
                tv_Price.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.AddProduct_PriceLabel), Resources.GetString(Resource.String.Hardcstring_Price));
                tvAddproduct.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ItemAmountAddItemButton_Text), Resources.GetString(Resource.String.Hardcstring_AddItemButton));
                tvAddproduct.Text = ss + tvAddproduct.Text;
                text_tfa.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Addproduct_Addedproducttext), Resources.GetString(Resource.String.Hardcstring_Added));
                btn_firmcalculate.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.AddProduct_CalculateButton), Resources.GetString(Resource.String.Hardcstring_Calculate));
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Reads the stored config settings again on every call. It refreshes the request headers
        /// and partner supplier id, the minimum and maximum local deal sizes in CommonClass, and
        /// the source entry person. When the settings are missing, the previous values stay as they
        /// were.
        /// </summary>
        public void getConfigResponse()
        {
            try
            {
                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponse != null)
                {
                    if (configSettingsResponse.TransactionDetail != null)
                    {
                        transactionDetail = configSettingsResponse.TransactionDetail;
                    }
                    if (configSettingsResponse.ConfigurationDataset != null)
                    {
                        if (configSettingsResponse.ConfigurationDataset.UserProfile != null)
                        {
                            var userProfileFromDevice = configSettingsResponse.ConfigurationDataset.UserProfile;
                            if (userProfileFromDevice != null)
                            {
                                transactionDetail.PartnerSupplierId = UtilMethods.GetFamPartnerId_forFAM(Activity, userProfileFromDevice);
                            }
                        }
                        if (configSettingsResponse.ConfigurationDataset.Pricing != null)
                        {
                            // CheckTotalAmountValidation reads this minimum as its lower bound.
                            CommonClass.MinLocalDealSize = UtilMethods.Convert_ToDecimal_CultureValue(configSettingsResponse.ConfigurationDataset.Pricing.MinLocalDealSize);
                            CommonClass.MaxLocalDealSize = UtilMethods.Convert_ToDecimal_CultureValue(configSettingsResponse.ConfigurationDataset.Pricing.MaxLocalDealSize);
                        }
                    }

                    sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
                }

              

            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        //To reset timeout when second screen is shown
        public override bool UserVisibleHint
        {
            // Reading the hint only returns the base value. The page-switch work happens in the
            // setter.
            get
            {
                return base.UserVisibleHint;
            }
            // When the page becomes visible, this restarts the timeout and sets the allowed swipe
            // direction from the calculated flag. It also sets the activity title and rebinds any
            // retained items. An exception in that part is swallowed and skips the rest of it.
            set
            {
                base.UserVisibleHint = value;
                if (value.Equals(true))
                {
                    try
                    {
                        UtilMethods.ResetTimer(Activity);
                        if(CommonClass.IsFQCalculate)
                        {
                            // Forward navigation to the results is allowed only after a successful
                            // calculation. Otherwise only a left swipe is allowed.
                            FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all);
                        }
                        else
                        {
                            FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.left);
                        }

                        mainActivity = (MainActivity)Activity;
                        mainActivity.tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.FirmQuote_AddProduct), Resources.GetString(Resource.String.FirmQuoteRequestApp));

                        #region Retaining Edit Item List - Product Added Retained despite Back Navigation
                        List<AddProductDetails> ProductFQList = new List<AddProductDetails>();
                        ProductFQList = addproductarraylist;
                        if(ProductFQList!=null && ProductFQList.Count>0)
                        {
                            // Rebinding from the static list shows items added before leaving this
                            // page, for example after navigating back.
                            firmquoteAddProductAdapter = new FirmquoteAddProductAdapter(ProductFQList, Activity);
                            mRecycleView.SetAdapter(firmquoteAddProductAdapter);
                            recyclerLayout.Visibility= ViewStates.Visible;
                        }
                        #endregion
                       
                    }
                    catch (Exception ex)
                    {

                    }
                    // When the decimal separator is a comma and the manufacturer name contains the
                    // given string (ignoring case), the system keyboard is suppressed on the price
                    // field and the activity's own keyboard is shown on touch or focus instead.
                    if (CultureValue == "," && deviceBrand.CaseInsensitiveContains("samsung", StringComparison.InvariantCultureIgnoreCase))
                    {
                        mainActivity = (MainActivity)Activity;
                        et_Value.ShowSoftInputOnFocus = false;
                            
                        et_Value.Touch += (object sender, View.TouchEventArgs e) =>
                        {
                            mainActivity.ShowKeyboardWithAnimation();
                            // Leaving Handled false lets the field still process the touch
                            // normally, for example to place the cursor.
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
        /// Fetches the saved pricing for the credit application and filters it with
        /// GetSaveFirmQuoteApiResponse. A non-empty result sets the same state as a fresh
        /// calculation and moves to page index 2. When no options come back, the screen is marked
        /// invalid and edit state is set again, so the next Calculate repeats both calls. Returns
        /// an empty string.
        /// </summary>
        async Task<string> QuoteListEdit(long crediAppID)
        {
            try
            {
                UtilMethods.ResetTimer(Activity);
                FirmQuotePricingRequest request = new FirmQuotePricingRequest();

                // Refreshes transactionDetail from config. The source entry person is taken fresh
                // from UtilMethods instead of the field.
                getConfigResponse();
                request = new FirmQuotePricingRequest
                {
                    TransactionDetail = transactionDetail,
                    GetSavedPricingRequest = new GetSavedPricingRequest
                    {
                        CreditApplicationID = crediAppID,
                        SourceEntryPerson = UtilMethods.GetSourceEntryPerson(),
                    }
                };

                ALRITRO.Droid.Utility.AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.FirmQuote_AddProduct_Edit), request, Activity);

                Uri GetSavedFirmQuoteAPIUri = new Uri(SellaRen.GetSavedFirmQuotesUri);
                CookieContainer GetSavedFirmQuoteAPICookies = UtilMethods.GetCookiesFromDevice(GetSavedFirmQuoteAPIUri);

                FirmQuoteService getListOfFirmQuoteService = new FirmQuoteService();
                // A new FirmQuoteService instance is used here rather than the field, and cookies
                // are read for the saved-pricing endpoint.
                FirmQuotePricingResponse response = await getListOfFirmQuoteService.GetSavedFirmQuotesPricing(request, GetSavedFirmQuoteAPICookies);
                FirmQuotes_Pricing = GetSaveFirmQuoteApiResponse(response);
                try
                {
                    if (FirmQuotes_Pricing != null)
                    {
                        if (FirmQuotes_Pricing.Count > 0)
                        {
                            CommonClass.IsFQCalculate = true;
                            Firmquotethird.FirmtotalAmountThird = CommonClass.FirmtotalAmount;
                            CommonClass.FirmQuoteThirdTotal = CommonClass.FirmtotalAmount;
                            FirmQuoteMdl.isFQInputsChanged = false;
                            CommonClass.isFQSecondScreenValid = true;
                            if (CommonClass.IsQuoteList == true)
                            {
                                CommonClass.isFQEdit = true;
                            }
                            FirmquotepagerFragment.pager.CurrentItem = 2;
                        }
                        else
                        {
                            CommonClass.IsFQCalculate = false;
                            commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.empty_list_message), Resources.GetString(Resource.String.Hardcstring_empty_list_message)), true);
                        }
                    }
                    else
                    {
                        CommonClass.IsFQCalculate = false;
                    }
                }
                catch (Exception ex)
                {
                    CommonClass.IsFQCalculate = false;
                    ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                }

            }
            catch (Exception ex)
            {
                CommonClass.IsFQCalculate = false;
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);

                return "";
            }
            if (CommonClass.IsFQCalculate == false)//Return back to Amount screen to provide new inputs if calculate method falls in catch 
            {
                CommonClass.isFQSecondScreenValid = false;
                CommonClass.IsFirmQuoteInEditState = true;
            }
            return "";
        }

        /// <summary>
        /// Like GetApiResponse but for saved pricing. Terms are mapped from the advance and
        /// Payment_Frequency strings, and the filter does not use the user's current selections. An
        /// option passes when its Type is found as a substring of the fixed joined list of FMV,
        /// Finance and Subscription, and its PaymentTerm within the joined In Advance and Arrear
        /// list. Null comes back on any failure, with an error dialog for a failed result or a null
        /// response.
        /// </summary>
        public List<LeasePaymentOption> GetSaveFirmQuoteApiResponse(FirmQuotePricingResponse response)
        {
            try
            {
                if (response != null)
                {
                    if (response.TransactionResult.ResultSuccess)
                    {
                        if (response.GetSavedPricingResponseDetail != null && response.GetSavedPricingResponseDetail.LeasePaymentOptions != null && response.GetSavedPricingResponseDetail.LeasePaymentOptions.Count > 0)
                        {
                            var LeasePaymentOptions = response.GetSavedPricingResponseDetail.LeasePaymentOptions;
                            if (LeasePaymentOptions != null && LeasePaymentOptions.Count > 0)
                            {
                                LeasePaymentOption leasepaymentoption = new LeasePaymentOption();
                                FirmQuotes_Pricing = new List<LeasePaymentOption>();
                                FirmQuotes_Pricing.Clear();
                                string leaseTypeFQ = GetString(Resource.String.FMV) + ", " + GetString(Resource.String.Finance) + ", " + GetString(Resource.String.Subscription);
                                string leaseTermFQ = GetString(Resource.String.FinanceFrequencyInAdvance) + ", " + GetString(Resource.String.FinanceFrequencyArrear);
                                try
                                {
                                    for (int i = 0; i < LeasePaymentOptions.Count; i++)//added for loop to use only arrears & advance an correct key
                                    {
                                        LeasePaymentOptions[i].Type = LeasePaymentOptions[i].Type.Replace(GetString(Resource.String.FairMarketValue), GetString(Resource.String.Finance));
                                        LeasePaymentOptions[i].Type = LeasePaymentOptions[i].Type.Replace(GetString(Resource.String.FairMarketValueWithPurchase), GetString(Resource.String.Subscription));
                                        LeasePaymentOptions[i].PaymentTerm = LeasePaymentOptions[i].PaymentTerm.Replace(GetString(Resource.String.advance), GetString(Resource.String.FinanceFrequencyInAdvance));
                                        LeasePaymentOptions[i].PaymentTerm = LeasePaymentOptions[i].PaymentTerm.Replace(GetString(Resource.String.Payment_Frequency), GetString(Resource.String.FinanceFrequencyArrear));
                                        if (leaseTypeFQ.Contains(LeasePaymentOptions[i].Type) && leaseTermFQ.Contains(LeasePaymentOptions[i].PaymentTerm))
                                        {
                                            FirmQuotes_Pricing.Add(LeasePaymentOptions[i]);
                                        }
                                    }
                                    // Returned even when nothing passed the filter, giving an
                                    // empty list that QuoteListEdit reports with the empty-list
                                    // message.
                                    return FirmQuotes_Pricing;
                                }
                                catch (Exception ex)
                                {
                                    ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
                                }
                            }
                        }
                    }
                    else
                    {
                        string showMessage = UtilMethods.GetValidationText_ErrorMessages(Activity, response.TransactionResult);
                        if (!string.IsNullOrEmpty(showMessage))
                        {
                            commonErrorMessages.ShowErrorAlertDialog(Activity, showMessage, true);
                        }
                    }
                }
                else
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Connection_Error), Resources.GetString(Resource.String.Web_Error)), true);
                }
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            return null;
        }

        /// <summary>
        /// Clears the search view's focus first so it does not bring the keyboard back, then hides
        /// the soft input for the fragment's window.
        /// </summary>
        public void HideKeyboard()
        {
            try
            {
                search.ClearFocus();
                var inputMethodManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(view.WindowToken, 0);
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Called before any field or list interaction, so typing elsewhere always closes an open
        /// edit card first. It restores the card's normal layout through the adapter's Prev_holder.
        /// The label is set to the adapter's finalTotal, which raises the label handler and redraws
        /// the arc. Only then is the edit flag cleared.
        /// </summary>
        public void CloseOpenCardview()//This method closes the edit area
        {
            try
            {
                if (CommonClass.isFQEditOpen == true)
                {
                    ALRITRO.Droid.Utility.AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.FQEdit_Deleted));
                    FirmquoteAddProductAdapter.Prev_holder.relativelay.Visibility = ViewStates.Gone;
                    FirmquoteAddProductAdapter.Prev_holder.card1.Visibility = ViewStates.Visible;
                    FirmquoteAddProductAdapter.Prev_holder.editLayout.Visibility = ViewStates.Gone;
                    FirmquoteAddProductAdapter.Prev_holder.mainLayout.Visibility= ViewStates.Visible;

                    text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(FirmquoteAddProductAdapter.finalTotal.ToString());

                    FirmquoteAddProductAdapter.grandTotal = FirmquoteAddProductAdapter.finalTotal;
                    CommonClass.isFQEditOpen = false;
                }
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }
        /// <summary>
        /// Calculate is allowed only when quantity, price and search text are all empty, no edit
        /// card is open and the total is within range. A typed but unadded entry therefore blocks
        /// pricing. The method is static and uses the static view fields, so before GetId has run
        /// it throws, and the catch logs the error.
        /// </summary>
        public static void IsCalculateButtonEnable(Context ctx)
        {
            try
            {
                if(!string.IsNullOrEmpty(et_Amount.Text)||!string.IsNullOrEmpty(et_Value.Text)||!string.IsNullOrEmpty(searchText) || CommonClass.isFQEditOpen)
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
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }

        }
    }
}
