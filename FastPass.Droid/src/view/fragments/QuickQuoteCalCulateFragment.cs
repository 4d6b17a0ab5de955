/*
 * Collects either hardware, printer and services amounts or a single repayment amount, depending
 * on CommonClass.QuoteType, and asks QuickQuoteService for indicative lease quotes. OnCreateView
 * binds the views through GetId and wires text-change handlers that reparse the fields, redraw a
 * three-colour ring and switch the Calculate buttons on or off. The financed-value path runs
 * CalculateSumAmount, CalculatedAmount, GetIndicativePricingDetails and then CalculateAmount,
 * while the repayment path runs calculateForRepayment. Both paths fill the static Quotes list, set
 * CommonClass flags and move the shared pager to item 2. Much of the state lives in static fields
 * here and on CommonClass, QuickQuoteMdl and QuickQuotePagerFragment, so other pages can read
 * results without a reference to this instance.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Telephony;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using ALRITRO.Droid.Utility;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using FastPass.Droid.view.activities;
using Android.Views.InputMethods;
using FastPass.Droid.view.customviews;
using Android.Text;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using System.Globalization;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// Instances are created through NewInstance. Several fields are static, so every instance
    /// shares the same totals, Quotes list, pricing id and layout references, and whichever view
    /// was bound last owns the layouts.
    /// </summary>
    public class QuickQuoteCalCulateFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Tag passed to AppLoggerDroid.GetEvent when either quote request starts.
        /// </summary>
        public static string TAG = "QuickQuote Calculate";
        View view;
        EditText et_printer, et_hardware, et_servicesOther, et_repayment_amt;
        TextView tv_total_cost, tv_hardware, tv_printers, tv_services, text_tfa, tv_repayment_amt;

        string currentLanguage = DeviceLocale.getLanguage();

        /// <summary>
        /// Parsed field values written by FormatTextBoxAsPerCultureValue; txtTotalFinanceAmount is
        /// their sum, recomputed in CalculatedAmount and displayPieChart. Being static, they keep
        /// the last values after the view is rebuilt.
        /// </summary>
        public static decimal txtHardwareValue = 0;
        public static decimal txtPrinterValue = 0;
        public static decimal txtServiceValue = 0;
        public static decimal txtTotalFinanceAmount = 0;

        /// <summary>
        /// Mapper used by GetApiResponse to turn a successful response into LeasePaymentOptions.
        /// </summary>
        APIResponse APIResponse = new APIResponse();
        TextView btn_calculate;
        TextView btn_Repay_Calculate;
        /// <summary>
        /// Colour ints resolved in GetId and wrapped in the Color fields below: Green, Purple and
        /// Orange paint the ring segments, and White and DavyGrey mark the repayment button as
        /// enabled or disabled.
        /// </summary>
        int getColorGreen, getColorPurple, getColorOrange, getColorWhite, getColorBlack, getColorDavyGrey;
        Android.Graphics.Color Green, Purple, Orange, White, Black, DavyGrey;
        /// <summary>
        /// Financed-value and repayment input groups; UserVisibleHint shows one and hides the other
        /// according to CommonClass.QuoteType.
        /// </summary>
        public static LinearLayout mainLinLayout;
        public static LinearLayout mainLinLayout_repayment;

        /// <summary>
        /// Lease-type and frequency labels loaded from string resources in GetId. CalculateAmount
        /// compares CommonClass.leaseType against Subscription, FMV and Finance, and swaps
        /// Subscription for SUB in the request.
        /// </summary>
        string Subscription, SUB, FMV, FIN, MON, QUA, Finance, Monthly, Quarterly, frequency = "", TotalFinanceAmount, LeaseTerm = "";
        Context ctx;
        QuickQuoteService quickQuoteService = new QuickQuoteService();
        /// <summary>
        /// Request reused across CalculateAmount calls; getConfigResponse seeds its CountryCode and
        /// CurrencyCode. calculateForRepayment declares a local of the same name and builds a fresh
        /// request instead.
        /// </summary>
        PricingRequest pricingRequest = new PricingRequest();
        TransactionDetail transactionDetail = new TransactionDetail();
        /// <summary>
        /// Replaced by getConfigResponse with UtilMethods.GetSourceEntryPerson when the
        /// configuration dataset is present, then attached to every request.
        /// </summary>
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        /// <summary>
        /// Result list read by the next pager page; CalculateAmount replaces it and
        /// calculateForRepayment clears and refills it.
        /// </summary>
        public static List<LeasePaymentOptions> Quotes = new List<LeasePaymentOptions>();
        int MaxLimit = 500;
        /// <summary>
        /// Written by calculateForRepayment from the response. TotalRepaymentAmount copies
        /// Cal_RepaymentAmount when a repayment calculation starts, and Cal_RepaymentAmount is
        /// reparsed on each edit of the repayment field.
        /// </summary>
        public static decimal? PricingRequestId;
        public static decimal? TotalRepaymentAmount;
        public static decimal? Cal_RepaymentAmount;
        HPProgressBar hpProgressBar;
        CommonErrorMessages commonErrorMessages;
        /// <summary>
        /// Shared by CheckTotalAmountValidation and GetIndicativePricingDetails; reset to true at
        /// the start of each bounds check.
        /// </summary>
        bool isValid = true;

        string strCurrencySymbol = string.Empty;
        /// <summary>
        /// Decimal separator of the current culture, read once in OnCreate. When it is "," the
        /// amount fields are parsed with an explicit comma format instead of Convert.ToDecimal.
        /// </summary>
        string CultureValue = string.Empty;
        int Count_PointComma = 0;

        string strHardWareAmt, strPrinterAmt, strServicesOtherAmt, strRepaymentAmt;

        MainActivity mainActivityContext;


        /// <summary>
        /// Clearing IsQQCalculate keeps pager swipes limited to the left until a new quote
        /// succeeds. A later culture change while this fragment lives is not picked up, because
        /// CultureValue is captured here only.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            CommonClass.IsQQCalculate = false;
            CultureValue = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            UtilMethods.ResetTimer(Activity);


        }
        /// <summary>
        /// GetId must run before setFonts, setLocalization and the handler wiring, since those read
        /// the view fields it assigns. Any exception in the block is logged and the view is still
        /// returned, possibly with some handlers not attached.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Android.Util.Log.Debug("OnCreateView", "QuickQuotecalFragment");
            view = inflater.Inflate(Resource.Layout.quick_quote_cal_layout, container, false);
            mainActivityContext = (MainActivity)Activity;
            try
            {
                hpProgressBar = new HPProgressBar(Activity);
                commonErrorMessages = CommonErrorMessages.Instance;
                GetId();
                setFonts();
                setLocalization();

                // Loads the deal-size limits and the request seeds before any calculation; the
                // financed Calculate button then starts faded and disabled until isButtonEnabled
                // sees text.
                getConfigResponse();
                btn_calculate.Enabled = false;
                btn_calculate.Alpha = CommonClass.FadeAlpha;

                /* DifferentColorCircularBorderView */
                RelativeLayout rlLayout = (RelativeLayout)view.FindViewById(Resource.Id.rl_uppercharts);
                // One border object is captured by all three amount handlers, so each keystroke
                // redraws the same ring.
                DifferentColorCircularBorder border = new DifferentColorCircularBorder(rlLayout);

                // The default display mode draws a single grey portion from 0 to 360 degrees.
                displayPieChart(border, Resources.GetString(Resource.String.QCCalculateDefaultdisplay));

                var _Manufacturer = Android.OS.Build.Manufacturer;

                //This changes has been done to fix the data close and number enter issue in the Samsung device.
                if (CultureValue == "," && _Manufacturer.CaseInsensitiveContains("samsung", StringComparison.InvariantCultureIgnoreCase))
                {
                    et_hardware.ShowSoftInputOnFocus = false;
                    et_printer.ShowSoftInputOnFocus = false;
                    et_servicesOther.ShowSoftInputOnFocus = false;
                    et_repayment_amt.ShowSoftInputOnFocus = false;

                    et_hardware.Touch += (sender, e) =>
                    {
                        mainActivityContext.ShowKeyboardWithAnimation();
                        e.Handled = false;
                    };
                    et_printer.Touch += (sender, e) =>
                    {
                        mainActivityContext.ShowKeyboardWithAnimation();
                        e.Handled = false;
                    };
                    et_servicesOther.Touch += (sender, e) =>
                    {
                        mainActivityContext.ShowKeyboardWithAnimation();
                        e.Handled = false;
                    };

                    et_repayment_amt.Touch += (sender, e) =>
                    {
                        mainActivityContext.ShowKeyboardWithAnimation();
                        e.Handled = false;
                    };
                    // Only the repayment field hides the custom keyboard when it loses focus.
                    et_repayment_amt.FocusChange += (sender, e) =>
                    {
                        if (!e.HasFocus)
                        {
                            mainActivityContext.HideCustomKeyBoard();
                        }
                    };
                }

                /* Addditing Event Handlers */

                et_hardware.AfterTextChanged += (s, e) =>
                {
                    // Steps run in order: validate the text, redraw the ring (which reparses all
                    // three fields and updates CommonClass values), refresh the button, then store
                    // HardwareAmt. An exception ends the handler early, so later steps for that
                    // keystroke are skipped.
                    try
                    {
                        UtilMethods.CheckValidationForDecimal_QQ(et_hardware.Text, et_hardware, null);

                        displayPieChart(border, Resources.GetString(Resource.String.QCCalculateHWDisplay));
                        isButtonEnabled();
                        // Empty text stores 0; otherwise Convert.ToDecimal parses with the current
                        // culture, so "12,5" gives 12.5 under a comma culture.
                        CommonClass.HardwareAmt = !string.IsNullOrEmpty(et_hardware.Text) ? Convert.ToDecimal(et_hardware.Text) : 0;
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };

                // Same sequence as the hardware handler, ending in CommonClass.PrinterAmt.
                et_printer.AfterTextChanged += (s, e) =>
                {
                    try
                    {
                        UtilMethods.CheckValidationForDecimal_QQ(et_printer.Text, et_printer, null);

                        displayPieChart(border, Resources.GetString(Resource.String.QCCalculateHWDisplay));
                        isButtonEnabled();
                        CommonClass.PrinterAmt = !string.IsNullOrEmpty(et_printer.Text) ? Convert.ToDecimal(et_printer.Text) : 0;
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };

                // Same sequence again, ending in CommonClass.ServicesAmt.
                et_servicesOther.AfterTextChanged += (s, e) =>
                {
                    try
                    {
                        UtilMethods.CheckValidationForDecimal_QQ(et_servicesOther.Text, et_servicesOther, null);

                        displayPieChart(border, Resources.GetString(Resource.String.QCCalculateHWDisplay));
                        isButtonEnabled();
                        CommonClass.ServicesAmt = !string.IsNullOrEmpty(et_servicesOther.Text) ? Convert.ToDecimal(et_servicesOther.Text) : 0;
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };

                // Financed-value Calculate button; CalculateSumAmount decides whether a new
                // request is needed.
                btn_calculate.Click += CalculateSumAmount;

                et_repayment_amt.AfterTextChanged += (s, e) =>
                {
                    try
                    {
                        // Blank or whitespace-only text is treated as "0", which keeps the
                        // repayment button disabled below.
                        strRepaymentAmt = !string.IsNullOrEmpty(et_repayment_amt.Text.Trim()) ? et_repayment_amt.Text.Trim() : "0";

                        if (CultureValue == ",")
                        {
                            // With a comma separator the text is parsed with an explicit comma
                            // decimal format, so "250,75" gives 250.75 on both the shared and the
                            // static value.
                            CommonClass.RepaymentAmount = decimal.Parse(strRepaymentAmt, new NumberFormatInfo { NumberDecimalSeparator = "," });
                            Cal_RepaymentAmount = decimal.Parse(strRepaymentAmt, new NumberFormatInfo { NumberDecimalSeparator = "," });
                        }
                        else {
                            CommonClass.RepaymentAmount = !string.IsNullOrEmpty(strRepaymentAmt) ? Convert.ToDecimal(strRepaymentAmt) : 0;
                            Cal_RepaymentAmount = Convert.ToDecimal(string.IsNullOrEmpty(strRepaymentAmt) ? "0" : strRepaymentAmt);
                        }

                        // Only a positive amount validates the text and enables the button with
                        // white text; zero disables it and greys the text.
                        if (Cal_RepaymentAmount > 0)
                        {
                            UtilMethods.CheckValidationForDecimal_QQ(et_repayment_amt.Text, et_repayment_amt, null);
                            btn_Repay_Calculate.Enabled = true;
                            btn_Repay_Calculate.Clickable = true;
                            btn_Repay_Calculate.SetTextColor(White);
                        }
                        else
                        {
                            btn_Repay_Calculate.Enabled = false;
                            btn_Repay_Calculate.Clickable = false;
                            btn_Repay_Calculate.SetTextColor(DavyGrey);
                        }
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };

                // Checks the network first. When checkQQValuesChanged leaves isQQInputsChanged
                // false, the pager jumps to item 2 and shows the existing Quotes without a new
                // request.
                btn_Repay_Calculate.Click += (s, e) =>
                {
                    if (UtilMethods.IsNetworkAvailable(Activity))
                    {
                        QuickQuotePagerFragment.checkQQValuesChanged();
                        if (QuickQuoteMdl.isQQInputsChanged)
                        {
                            calculateForRepayment();
                        }
                        else
                        {
                            QuickQuotePagerFragment.pager.CurrentItem = 2;
                        }
                    }
                    else
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_error_networkconnection), Resources.GetString(Resource.String.common_label_networkconnection)), true);
                    }
                };
                // Sets strCurrencySymbol, which displayPieChart prefixes to the total, and writes
                // the zero-amount hints.
                SetCountryBasedCurrencySymbol();

                ApplyFonts();


            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }

            // Resets the timer even when building the view threw.
            UtilMethods.ResetTimer(Activity);

            return view;
        }
        /// <summary>
        /// button calculate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalculateSumAmount(object sender, EventArgs e)
        {
            // Hides the custom keyboard before deciding, so it is closed whether a request is sent
            // or the pager just moves on.
            mainActivityContext.HideCustomKeyBoard();
            try
            {
                // isQQInputsChanged is read right after checkQQValuesChanged; when it is false the
                // earlier Quotes are kept and only the page changes.
                QuickQuotePagerFragment.checkQQValuesChanged();
                if (QuickQuoteMdl.isQQInputsChanged)
                {
                    CalculatedAmount();

                }
                else
                {
                    QuickQuotePagerFragment.pager.CurrentItem = 2;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
            }
        }

        /// <summary>
        /// Format Textbox as per culture value
        /// </summary>
        public void FormatTextBoxAsPerCultureValue()
        {
            try
            {
                // An empty or blank field becomes "0", so each parse yields 0 instead of failing.
                strHardWareAmt = string.IsNullOrEmpty(et_hardware.Text.Trim()) ? "0" : et_hardware.Text.Trim();
                strPrinterAmt = string.IsNullOrEmpty(et_printer.Text.Trim()) ? "0" : et_printer.Text.Trim();
                strServicesOtherAmt = string.IsNullOrEmpty(et_servicesOther.Text.Trim()) ? "0" : et_servicesOther.Text.Trim();

                if (CultureValue == ",")
                {
                    // With a comma separator each field is parsed with a comma decimal format;
                    // "1000,50" gives 1000.50. If one parse throws, the fields after it keep their
                    // earlier static values.
                    txtHardwareValue = decimal.Parse(strHardWareAmt, new NumberFormatInfo { NumberDecimalSeparator = "," });
                    txtPrinterValue = decimal.Parse(strPrinterAmt, new NumberFormatInfo { NumberDecimalSeparator = "," });
                    txtServiceValue = decimal.Parse(strServicesOtherAmt, new NumberFormatInfo { NumberDecimalSeparator = "," });
                }
                else
                {
                    // Convert.ToDecimal uses the current culture here.
                    txtHardwareValue = Convert.ToDecimal(strHardWareAmt);
                    txtPrinterValue = Convert.ToDecimal(strPrinterAmt);
                    txtServiceValue = Convert.ToDecimal(strServicesOtherAmt);

                }

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
            }
        }


        public void CalculatedAmount()
        {
            try
            {
                // Compares the raw texts, so a field holding only spaces counts as filled and is
                // later parsed as 0.
                if (string.IsNullOrEmpty(et_hardware.Text) && string.IsNullOrEmpty(et_printer.Text) && string.IsNullOrEmpty(et_servicesOther.Text))
                {
                    string message = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QQFinancedValue), Resources.GetString(Resource.String.QQEnterAnyValue));
                    commonErrorMessages.ShowErrorAlertDialog(Activity, message, true);
                    CommonClass.isQQSecondScreenValid = false;
                }
                else
                {
                    FormatTextBoxAsPerCultureValue();

                    // Total financed amount; e.g. 800 + 150 + 50 gives 1000, which
                    // GetIndicativePricingDetails later checks against the deal-size bounds.
                    txtTotalFinanceAmount = txtHardwareValue + txtPrinterValue + txtServiceValue;

                    // Services may not exceed MaxQQSoftwarePer percent of the total; with 20 and a
                    // total of 1000 the cap is 200, so services of 250 are rejected and no request
                    // is sent.
                    if (!string.IsNullOrEmpty(et_servicesOther.Text))
                    {
                        decimal? MaxQQSoftwarePerPercent = ((decimal)CommonClass.MaxQQSoftwarePer.Value * txtTotalFinanceAmount) / 100;
                        if (txtServiceValue > MaxQQSoftwarePerPercent)
                        {
                            string message = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QQSoftwareTotal), Resources.GetString(Resource.String.QQSoftwareTotalMessage));
                            commonErrorMessages.ShowErrorAlertDialog(Activity, message, true);
                            // Only marks the field focusable; it does not move focus to it.
                            et_servicesOther.Focusable = true;
                            CommonClass.isQQSecondScreenValid = false;
                        }
                        else
                        {
                            GetIndicativePricingDetails(txtTotalFinanceAmount);
                        }
                    }
                    else
                    {
                        GetIndicativePricingDetails(txtTotalFinanceAmount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure marks the second screen invalid so the pager does not treat the step
                // as done.
                CommonClass.isQQSecondScreenValid = false;
                AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
            }

        }

        /// <summary>
        /// Bounds are inclusive: a total equal to MinLocalDealSize or MaxLocalDealSize passes. With
        /// a minimum of 500, 499.99 fails and the message ends with the formatted minimum.
        /// </summary>
        public bool CheckTotalAmountValidation(decimal txtTotalFinanceAmount)
        {
            try
            {
                isValid = true;
                if (txtTotalFinanceAmount < CommonClass.MinLocalDealSize)
                {
                    string message = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.qq_validation_minimum), Resources.GetString(Resource.String.QQMinimumValue)) + UtilMethods.GetFormattedCurrency(CommonClass.MinLocalDealSize.ToString());
                    commonErrorMessages.ShowErrorAlertDialog(Activity, message, true);

                    isValid = false;
                }
                else if (txtTotalFinanceAmount > CommonClass.MaxLocalDealSize)
                {
                    // Above the maximum, the message ends with the formatted maximum.
                    string message = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.qq_validation_maximum), Resources.GetString(Resource.String.QQMaximumValue)) + UtilMethods.GetFormattedCurrency(CommonClass.MaxLocalDealSize.ToString());
                    commonErrorMessages.ShowErrorAlertDialog(Activity, message, true);

                    isValid = false;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            return isValid;
        }


        /// <summary>
        /// Calculates the repayment amount.
        /// </summary>
        public async void calculateForRepayment()
        {
            // errorMessage stays empty on success; any text put in it by the branches below
            // triggers the shared error handling at the end.
            string errorMessage = "";
            decimal BaseFactor = 0;
            decimal FairMarketValue = 0;
            decimal FinanceMargin = 0;
            decimal SubscriptionMargin = 0;
            string LeaseType = "";
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.FAMPService_GetRepayment));

                // An empty repayment field returns before the progress bar is shown, so no
                // dismissal is needed on this path.
                if (string.IsNullOrEmpty(et_repayment_amt.Text.Trim()))
                {
                    string message = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QQFinancedValue), Resources.GetString(Resource.String.QQEnterAnyValue));
                    commonErrorMessages.ShowErrorAlertDialog(Activity, message, true);
                    CommonClass.isQQSecondScreenValid = false;
                    return;
                }
                else
                {

                    ConfigSettingsResponse configSettings = UtilMethods.GetConfigSettingsFromDevice();
                    // Keeps the parsed repayment amount in a static field for other pages.
                    TotalRepaymentAmount = Cal_RepaymentAmount;

                    hpProgressBar.ShowProgress(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_label_progressbar), Resources.GetString(Resource.String.common_label_loading)), false);

                    QuickQuoteService qqService = new QuickQuoteService();
                    RepaymentCalculationService rqService = new RepaymentCalculationService();
                    Pricing pricing = new Pricing();
                    PricingRequest pricingRequest = new PricingRequest();
                    CommonClass.IsSubmitPdf = false;
                    if (configSettings != null)
                    {
                        // BaseFactor comes from the configured FactorBasis, parsed with the
                        // current culture, and stays 0 when that text is empty.
                        if (!string.IsNullOrEmpty(configSettings.ConfigurationDataset.Pricing.FactorBasis))
                        {
                            BaseFactor = Convert.ToDecimal(configSettings.ConfigurationDataset.Pricing.FactorBasis);
                        }

                        // configSettings.ConfigurationDataset and its Pricing and UserProfile are
                        // read without null checks; a failure there lands in the catch and shows
                        // the exception message.
                        pricing.TransactionDetail = configSettings.TransactionDetail;
                        pricing.GetIndicativePricingPartnerRequestDetail.SourceEntryPerson = sourceEntryPerson;
                        pricingRequest.AnonymousQuote = false;
                        pricingRequest.CountryCode = configSettings.ConfigurationDataset.UserProfile.UserCountryCode;
                        // Currency code is looked up only when the country code is non-empty.
                        pricingRequest.CurrencyCode = pricingRequest.CountryCode != "" ? UtilMethods.SetCurrency(pricingRequest.CountryCode) : "";
                        pricingRequest.CustomerName = configSettings.ConfigurationDataset.UserProfile.UserFirstName + " " + configSettings.ConfigurationDataset.UserProfile.UserLastName;
                        // The request prices a hardware amount equal to BaseFactor with printer,
                        // software and services zero; the typed repayment is not sent and is
                        // combined with the returned options and BaseFactor later by
                        // CalculateRepaymentAmount.
                        CommonClass.HardwareValue = Convert.ToDecimal(BaseFactor);
                        CommonClass.PrinterValue = 0;
                        CommonClass.ServiceValue = 0;
                        pricingRequest.HardwareAmount = Convert.ToDecimal(BaseFactor);
                        pricingRequest.SoftwareAmount = 0;
                        pricingRequest.PrinterAmount = 0;
                        pricingRequest.ServiceAndOtherAmount = 0;
                        pricingRequest.OfferPromotionDesc = "NA";
                        pricingRequest.OfferPromotionId = "0";
                        pricingRequest.FairMarketValueMargin = 0;
                        pricingRequest.FinanceMargin = 0;
                        pricingRequest.HirePurchaseMargin = 0;
                        pricingRequest.LoanMargin = 0;
                        pricingRequest.MPSMargin = 0;
                        pricingRequest.PricingRequestDescription = "RepaymentQuote";
                        pricingRequest.PublicSectorIndicator = false;
                        pricingRequest.SavePricingRequest = false;
                        pricingRequest.StateCode = "";
                        pricingRequest.SubscriptionMargin = 0;
                        // Repayment quotes are always requested monthly.
                        pricingRequest.PaymentFrequency = GetString(Resource.String.requestparameter_label_monthly);

                        Uri Url = new Uri(SellaRen.QuickQuoteUri);

                        System.Net.CookieContainer cookieContainer = UtilMethods.GetCookiesFromDevice(Url);

                        // Selected lease terms are sent as one comma-joined string.
                        pricingRequest.LeaseTerm = string.Join(",", CommonClass.leaseTerm);

                        // With more than one selected lease type, all three request labels are
                        // sent and each margin gets the commission.
                        if (CommonClass.leaseType.Count > 1)
                        {
                            pricingRequest.LeaseType = GetString(Resource.String.requestparameter_label_fair_market_value) + "," + GetString(Resource.String.requestparameter_label_finance_value) + "," + GetString(Resource.String.requestparameter_label_subscription_value);
                            pricingRequest.FinanceMargin = pricingRequest.SubscriptionMargin = pricingRequest.FairMarketValueMargin = CommonClass.commision;
                        }
                        else
                        {
                            // With one selected type, the UI label is mapped to its request label
                            // and only that margin gets the commission.
                            pricingRequest.LeaseType = CommonClass.leaseType.First();

                            if (CommonClass.leaseType.First() == GetString(Resource.String.config_filter_lease_SUB))
                            {
                                pricingRequest.SubscriptionMargin = CommonClass.commision;
                                pricingRequest.FairMarketValueMargin = pricingRequest.FinanceMargin = 0;
                                pricingRequest.LeaseType = GetString(Resource.String.requestparameter_label_subscription_value);
                            }
                            else if (CommonClass.leaseType.First() == GetString(Resource.String.requestparameter_label_fair_market_value))
                            {
                                pricingRequest.FairMarketValueMargin = CommonClass.commision;
                                pricingRequest.FinanceMargin = pricingRequest.SubscriptionMargin = 0;
                                pricingRequest.LeaseType = GetString(Resource.String.requestparameter_label_fair_market_value);
                            }
                            else if (CommonClass.leaseType.First() == GetString(Resource.String.config_filter_lease_FINANCE))
                            {
                                pricingRequest.FinanceMargin = CommonClass.commision;
                                pricingRequest.SubscriptionMargin = pricingRequest.FairMarketValueMargin = 0;
                                pricingRequest.LeaseType = GetString(Resource.String.requestparameter_label_finance_value);
                            }
                        }

                        // The LeaseType set above is rebuilt below so finance is always included.
                        // Example: a single fair market value type becomes finance plus fair
                        // market value; the three-label string from several types matches no
                        // single label and falls into the last branch, which sends all three with
                        // their margins.
                        FairMarketValue = CommonClass.commision;
                        FinanceMargin = CommonClass.commision;
                        SubscriptionMargin = CommonClass.commision;

                        if (pricingRequest.LeaseType == GetString(Resource.String.requestparameter_label_fair_market_value))
                        {
                            LeaseType = GetString(Resource.String.requestparameter_label_finance_value) + "," + GetString(Resource.String.requestparameter_label_fair_market_value);
                            pricingRequest.FairMarketValueMargin = FairMarketValue;
                            pricingRequest.FinanceMargin = FinanceMargin;
                        }
                        else if (pricingRequest.LeaseType == GetString(Resource.String.requestparameter_label_subscription_value))
                        {
                            LeaseType = GetString(Resource.String.requestparameter_label_finance_value) + "," + GetString(Resource.String.requestparameter_label_subscription_value);
                            pricingRequest.SubscriptionMargin = SubscriptionMargin;
                            pricingRequest.FinanceMargin = FinanceMargin;
                        }
                        else if (pricingRequest.LeaseType == GetString(Resource.String.requestparameter_label_finance_value))
                        {
                            LeaseType = GetString(Resource.String.requestparameter_label_finance_value);
                            pricingRequest.FinanceMargin = FinanceMargin;
                        }
                        else
                        {
                            LeaseType = GetString(Resource.String.requestparameter_label_finance_value) + "," + GetString(Resource.String.requestparameter_label_fair_market_value) + "," + GetString(Resource.String.requestparameter_label_subscription_value);
                            pricingRequest.FairMarketValueMargin = FairMarketValue;
                            pricingRequest.FinanceMargin = FinanceMargin;
                            pricingRequest.SubscriptionMargin = SubscriptionMargin;
                        }

                        pricingRequest.LeaseType = LeaseType;
                        pricing.GetIndicativePricingPartnerRequestDetail.PricingRequest = pricingRequest;

                        AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.FAMPService_GetRepayment), pricing, Activity);

                        UtilMethods.ResetTimer(Activity);

                        // The device cookies for the quick quote address travel with the request.
                        QuickQuoteResponse response = await qqService.GetQuickQuotes(pricing, cookieContainer);

                        if (response != null)
                        {
                            // ResultSuccess is checked first; the options count is read only when
                            // it is false, so a response with options but a failed result still
                            // counts as usable.
                            if (response.TransactionResult.ResultSuccess || response.GetIndicativePricingPartnerResponseDetail.LeasePaymentOptions.Count > 0)
                            {
                                PricingRequestId = response.GetIndicativePricingPartnerResponseDetail.PricingRequestId;

                                List<LeasePaymentOptions> quickQuoteResponse = response.GetIndicativePricingPartnerResponseDetail.LeasePaymentOptions;

                                // The typed repayment text is parsed here with Convert.ToDecimal
                                // and handed, with the returned options and BaseFactor, to the
                                // repayment service.
                                List<RepaymentFactor> repaymentFactor = rqService.CalculateRepaymentAmount(quickQuoteResponse, Convert.ToDecimal(et_repayment_amt.Text), BaseFactor);

                                // Maps request labels back to UI labels by comparing in upper
                                // case, so "monthly" from the service matches the monthly request
                                // label.
                                repaymentFactor.ForEach(t =>
                                {
                                    if (t.LeaseType.ToUpper() == GetString(Resource.String.requestparameter_label_finance_value))
                                    {
                                        t.LeaseType = GetString(Resource.String.config_filter_lease_FINANCE);
                                    }
                                    if (t.LeaseType.ToUpper() == GetString(Resource.String.requestparameter_label_subscription_value))
                                    {
                                        t.LeaseType = GetString(Resource.String.config_filter_lease_SUB);
                                    }
                                    if (t.PaymentFrequency.ToUpper() == GetString(Resource.String.requestparameter_label_monthly))
                                    {
                                        t.PaymentFrequency = GetString(Resource.String.common_filter1_monthly);
                                    }
                                    if (t.PaymentFrequency.ToUpper() == GetString(Resource.String.requestparameter_label_quarterly))
                                    {
                                        t.PaymentFrequency = GetString(Resource.String.common_filter1_quarterly);
                                    }
                                });

                                // Only rows whose lease type and term were selected are kept; the
                                // repayment's FinanceAmount goes into AmountIncUplift and
                                // PaymentFrequency is left empty.
                                Quotes.Clear();

                                foreach (RepaymentFactor repayment in repaymentFactor)
                                {
                                    if (CommonClass.leaseType.Contains(repayment.LeaseType) && CommonClass.leaseTerm.Contains(repayment.LeaseTerm))
                                    {
                                        Quotes.Add(new LeasePaymentOptions { LeaseTerm = repayment.LeaseTerm, LeaseType = repayment.LeaseType, AmountIncUplift = repayment.FinanceAmount, PaymentFrequency = "" });
                                    }
                                }

                                // Marks the repayment result as current and the financed-value
                                // result as not, then opens pager item 2.
                                CommonClass.isRPCalculated = true;
                                CommonClass.isEQCalculated = false;
                                CommonClass.IsQQCalculate = true;
                                QuickQuoteMdl.isQQInputsChanged = false;
                                CommonClass.isQQSecondScreenValid = true;
                                QuickQuotePagerFragment.pager.CurrentItem = 2;
                            }
                            else
                            {
                                // Joins every validation text, each followed by a newline, into
                                // one message.
                                foreach (Validations validation in response.TransactionResult.Validation)
                                {
                                    errorMessage = errorMessage + validation.ValidationText + "\n";
                                }
                            }
                        }
                        else
                        {
                            // A null response gets the generic error text.
                            errorMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_error_oops), Resources.GetString(Resource.String.common_something_went_wrong));
                        }
                    }
                    else
                    {
                        errorMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_error_oops), Resources.GetString(Resource.String.common_something_went_wrong));
                    }
                }
                // Dismissed on every path that reaches the end of the try; the catch dismisses it
                // too.
                hpProgressBar.DismissProgres();
            }
            catch (Exception ex)
            {
                // The exception message is shown to the user in the dialog below.
                errorMessage = ex.Message;
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

            // Any collected error clears all three success flags before showing the dialog.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                CommonClass.isRPCalculated = false;
                CommonClass.IsQQCalculate = false;
                CommonClass.isQQSecondScreenValid = false;
                commonErrorMessages.ShowErrorAlertDialog(Activity, errorMessage, true);
            }
        }

        /// <summary>
        /// set Localisation.
        /// </summary>
        void setLocalization()
        {
            try
            {
                // Each label is filled from a pair of resource strings passed to
                // GetLocalizationString.
                tv_hardware.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QQAddHardwareText), Resources.GetString(Resource.String.QQAddHardware));
                tv_printers.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QQAddHardwareText1), Resources.GetString(Resource.String.QQAddHardware1));
                tv_services.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QQAddHardwareText2), Resources.GetString(Resource.String.QQAddHardware2));
                btn_calculate.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_label_calculate), Resources.GetString(Resource.String.common_label_calculate_upper));
                text_tfa.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QQAmountCost), Resources.GetString(Resource.String.QQAmountFinance));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// set Button Enabled If any One of the Field Contains Value.
        /// </summary>
        public void isButtonEnabled()
        {
            try
            {
                // Acts only in financed-value mode. totalFinancedAmount adds the CommonClass
                // values that displayPieChart has just set in the calling handler.
                if (CommonClass.QuoteType == GetString(Resource.String.calculate_dynamic_financed_value))
                {
                    CommonClass.totalFinancedAmount = CommonClass.HardwareValue + CommonClass.PrinterValue + CommonClass.ServiceValue;

                    // One non-empty field is enough; e.g. printer "0" alone enables the button,
                    // and CalculatedAmount then sends a total of 0 for the bounds check.
                    if (et_hardware.Text.ToString() != "" || et_printer.Text.ToString() != "" || et_servicesOther.Text.ToString() != "")
                    {
                        btn_calculate.Enabled = true;
                        btn_calculate.Alpha = CommonClass.NoAlpha;
                    }
                    else
                    {
                        btn_calculate.Enabled = false;
                        btn_calculate.Alpha = CommonClass.FadeAlpha;
                    }
                    // Any edit invalidates the current quote for navigation: IsQQCalculate is
                    // cleared and swipes are limited to the left.
                    CommonClass.IsQQCalculate = false;
                    QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.left);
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
        /// <returns>The amount.</returns>
        private async Task<string> CalculateAmount()
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.FAMPService_GetQuote));
                hpProgressBar.ShowProgress(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_label_progressbar), Resources.GetString(Resource.String.common_label_loading)), false);
                MainActivity main = (MainActivity)ctx;

                CommonClass.IsSubmitPdf = false;
                // A request is retried only after a successful re-authentication. A usable result
                // breaks out; a failed result while authenticated breaks out too; a failed result
                // while not authenticated tries ReAuthenticate, and if that returns true the
                // condition below repeats the request, otherwise the loop ends.
                do
                {
                    pricingRequest.LeaseTerm = string.Join(",", CommonClass.leaseTerm);
                    pricingRequest.LeaseType = string.Join(",", CommonClass.leaseType);

                    // The three checks run in this order and each zeroes the other margins, so the
                    // last match wins: with Subscription and Finance both selected, only
                    // FinanceMargin gets the commission.
                    if (CommonClass.leaseType.Contains(Subscription))
                    {
                        pricingRequest.SubscriptionMargin = CommonClass.commision;
                        pricingRequest.FinanceMargin = pricingRequest.FairMarketValueMargin = 0;
                    }
                    if (CommonClass.leaseType.Contains(FMV))
                    {
                        pricingRequest.FairMarketValueMargin = CommonClass.commision;
                        pricingRequest.FinanceMargin = pricingRequest.SubscriptionMargin = 0;
                    }
                    if (CommonClass.leaseType.Contains(Finance))
                    {
                        pricingRequest.FinanceMargin = CommonClass.commision;
                        pricingRequest.FairMarketValueMargin = pricingRequest.SubscriptionMargin = 0;
                    }

                    // UI finance and subscription labels become request labels; FMV already holds
                    // the request label, so it passes through.
                    pricingRequest.LeaseType = pricingRequest.LeaseType.Replace(Finance, GetString(Resource.String.requestparameter_label_finance_value)).Replace(Subscription, SUB);

                    pricingRequest.PaymentFrequency = string.Join(",", CommonClass.frequency);

                    // Maps UI frequency labels to request labels; if both monthly and quarterly
                    // remain, the field becomes the single "both" label.
                    pricingRequest.PaymentFrequency = pricingRequest.PaymentFrequency.Replace(GetString(Resource.String.common_filter1_quarterly), GetString(Resource.String.requestparameter_label_quarterly)).Replace(GetString(Resource.String.common_filter1_monthly), GetString(Resource.String.requestparameter_label_monthly));
                    pricingRequest.PaymentFrequency = pricingRequest.PaymentFrequency.Contains(GetString(Resource.String.requestparameter_label_monthly)) && pricingRequest.PaymentFrequency.Contains(GetString(Resource.String.requestparameter_label_quarterly)) ? GetString(Resource.String.common_label_both) : pricingRequest.PaymentFrequency;

                    // Amounts come from CommonClass values set by displayPieChart on each edit,
                    // not from rereading the fields.
                    pricingRequest.HardwareAmount = CommonClass.HardwareValue;
                    pricingRequest.PrinterAmount = CommonClass.PrinterValue;
                    pricingRequest.ServiceAndOtherAmount = CommonClass.ServiceValue;
                    pricingRequest.AnonymousQuote = false;

                    pricingRequest.StateCode = "";
                    pricingRequest.OfferPromotionId = "0";
                    pricingRequest.OfferPromotionDesc = "";
                    pricingRequest.PublicSectorIndicator = false;
                    // SoftwareAmount is also filled from ServiceValue.
                    pricingRequest.SoftwareAmount = CommonClass.ServiceValue;
                    pricingRequest.HirePurchaseMargin = 0;
                    pricingRequest.LoanMargin = 0;
                    pricingRequest.MPSMargin = 0;
                    pricingRequest.SavePricingRequest = false;
                    pricingRequest.PricingRequestDescription = GetString(Resource.String.FAMPService_PricingRequestDescription);
                    pricingRequest.CustomerName = "String content";
                    pricingRequest.TotalRepaymentAmount = 0;

                    Pricing pricing = new Pricing
                    {
                        TransactionDetail = transactionDetail,
                        GetIndicativePricingPartnerRequestDetail = new GetIndicativePricingPartnerRequestDetail
                        {
                            SourceEntryPerson = sourceEntryPerson,
                            PricingRequest = pricingRequest
                        }
                    };
                    AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.FAMPService_GetQuote), pricing, Activity);

                    UtilMethods.ResetTimer(Activity);

                    Uri Url = new Uri(SellaRen.QuickQuoteUri);
                    CookieContainer cookieContainer = UtilMethods.GetCookiesFromDevice(Url);

                    var response = await quickQuoteService.GetQuickQuotes(pricing, cookieContainer);
                    // GetApiResponse shows its own dialogs and returns null on failure; Quotes is
                    // then set to an empty list rather than null.
                    List<LeasePaymentOptions> apiQuotes = GetApiResponse(response);
                    Quotes = apiQuotes ?? new List<LeasePaymentOptions>();

                    if (apiQuotes != null)
                    {
                        // A successful but empty result shows the no-data dialog and leaves both
                        // calculated flags false.
                        if (Quotes.Count > 0)
                        {
                            CommonClass.IsQQCalculate = true;
                            CommonClass.isEQCalculated = true;
                            CommonClass.isRPCalculated = false;
                            CommonClass.isQQSecondScreenValid = true;
                            QuickQuoteMdl.isQQInputsChanged = false;
                            QuickQuotePagerFragment.pager.CurrentItem = 2;
                        }
                        else
                        {
                            CommonClass.IsQQCalculate = false;
                            CommonClass.isEQCalculated = false;
                            commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_label_nodata_available), Resources.GetString(Resource.String.common_label_no_data_available)), true);
                        }
                        break;
                    }
                    else
                    {
                        // ReAuthenticate's result is written back to SellaRen.isAuthenticated,
                        // which is the loop condition.
                        if (!(SellaRen.isAuthenticated))
                        {
                            UtilMethods Authentication = new UtilMethods();
                            SellaRen.isAuthenticated = await Authentication.ReAuthenticate();

                            if (!SellaRen.isAuthenticated)
                            {
                                CommonClass.isEQCalculated = false;
                                commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_error_oops), Resources.GetString(Resource.String.common_something_went_wrong)), true);
                                CommonClass.IsQQCalculate = false;
                            }
                        }

                        else
                        {
                            CommonClass.isEQCalculated = false;
                            CommonClass.IsQQCalculate = false;
                            break;

                        }

                    }
                }
                while (SellaRen.isAuthenticated == true);
            }

            catch (Exception ex)
            {
                CommonClass.IsQQCalculate = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            // Any path without a quote also marks the second screen invalid.
            if (CommonClass.IsQQCalculate == false) { CommonClass.isQQSecondScreenValid = false; }

            hpProgressBar.DismissProgres();
            return null;
        }

        /// <summary>
        /// Gets the api response.
        /// </summary>
        /// <returns>The api response.</returns>
        /// <param name="response">Response.</param>
        public List<LeasePaymentOptions> GetApiResponse(QuickQuoteResponse response)
        {
            // Returns mapped options only when ResultSuccess is true. A failed result shows the
            // validation text when it is non-empty, a null response shows the generic error, and
            // every failure path returns null.
            try
            {
                if (response != null)
                {
                    if (response.TransactionResult.ResultSuccess)
                    {
                        List<LeasePaymentOptions> leasPayOption = APIResponse.GetLeasePaymentOption_QQ(response);
                        return leasPayOption;
                    }
                    else
                    {
                        string errorMessage = UtilMethods.GetValidationText_ErrorMessages(Activity, response.TransactionResult);
                        if (!string.IsNullOrEmpty(errorMessage))
                            commonErrorMessages.ShowErrorAlertDialog(Activity, errorMessage, true);

                    }

                }
                else
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_error_oops), Resources.GetString(Resource.String.common_something_went_wrong)), true);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            return null;
        }

        /// <summary>
        /// Maps a successful response by hand: request labels in each option are swapped for UI
        /// labels, only options whose type and term were selected are kept, and Quotes is replaced
        /// with the result. Returns null when there are no options or on any failure.
        /// </summary>
        public List<LeasePaymentOptions> GetApiResponse1(QuickQuoteResponse response)
        {
            try
            {
                if (response != null)
                {
                    if (response.TransactionResult.ResultSuccess)
                    {
                        if (response.GetIndicativePricingPartnerResponseDetail != null && response.GetIndicativePricingPartnerResponseDetail.LeasePaymentOptions != null
                            && response.GetIndicativePricingPartnerResponseDetail.LeasePaymentOptions.Count > 0)
                        {
                            List<LeasePaymentOptions> quickQuoteResponse = response.GetIndicativePricingPartnerResponseDetail.LeasePaymentOptions;

                            if (quickQuoteResponse != null && quickQuoteResponse.Count > 0)
                            {
                                // A new list is assigned to the static Quotes, so a list taken
                                // from Quotes earlier is not changed.
                                Quotes = new List<LeasePaymentOptions>();
                                Quotes.Clear();

                                try
                                {
                                    for (int i = 0; i < quickQuoteResponse.Count; i++)
                                    {
                                        // Replace works on substrings, so a label embedded in a
                                        // longer text is swapped too.
                                        quickQuoteResponse[i].LeaseType = quickQuoteResponse[i].LeaseType.Replace(GetString(Resource.String.requestparameter_label_finance_value), GetString(Resource.String.config_filter_lease_FINANCE));
                                        quickQuoteResponse[i].LeaseType = quickQuoteResponse[i].LeaseType.Replace(GetString(Resource.String.requestparameter_label_subscription_value), GetString(Resource.String.config_filter_lease_SUB));

                                        quickQuoteResponse[i].PaymentFrequency = quickQuoteResponse[i].PaymentFrequency.Replace(GetString(Resource.String.requestparameter_label_monthly), GetString(Resource.String.common_filter1_monthly));
                                        quickQuoteResponse[i].PaymentFrequency = quickQuoteResponse[i].PaymentFrequency.Replace(GetString(Resource.String.requestparameter_label_quarterly), GetString(Resource.String.common_filter1_quarterly));

                                        if (CommonClass.leaseType.Contains(quickQuoteResponse[i].LeaseType) && CommonClass.leaseTerm.Contains(quickQuoteResponse[i].LeaseTerm))
                                        {
                                            Quotes.Add(new LeasePaymentOptions
                                            {
                                                LeaseTerm = quickQuoteResponse[i].LeaseTerm,
                                                LeaseType = quickQuoteResponse[i].LeaseType,
                                                AmountIncUplift = quickQuoteResponse[i].AmountIncUplift,
                                                PaymentFrequency = quickQuoteResponse[i].PaymentFrequency
                                            });
                                        }
                                    }
                                    // Stores the response's pricing request id before returning
                                    // the filtered list.
                                    CommonClass.QuickQuoteId = response.GetIndicativePricingPartnerResponseDetail.PricingRequestId;
                                    return Quotes;
                                }
                                catch (Exception ex)
                                {
                                    AppLoggerDroid.TrackErrorWithException(Activity, ex);
                                }
                            }
                        }
                    }
                    else
                    {
                        string errorMessage = UtilMethods.GetValidationText_ErrorMessages(Activity, response.TransactionResult);
                        if (!string.IsNullOrEmpty(errorMessage))
                            commonErrorMessages.ShowErrorAlertDialog(Activity, errorMessage, true);

                    }

                }
                else
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_error_oops), Resources.GetString(Resource.String.common_something_went_wrong)), true);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            return null;
        }

        /// <summary>
        /// Displaies the pie chart.
        /// </summary>
        /// <param name="border">Border.</param>
        /// <param name="Defaultdisplay">Display mode.</param>
        public void displayPieChart(DifferentColorCircularBorder border, string Defaultdisplay)
        {
            try
            {
                // The default mode resets the ring to solid grey and reads no fields.
                if (Defaultdisplay == Resources.GetString(Resource.String.QCCalculateDefaultdisplay))
                {
                    border.addBorderPortion(Context, System.Drawing.Color.Gray.ToArgb(), 0, 360);
                }
                else
                {
                    // Any other mode reparses all three fields and publishes them to CommonClass,
                    // which the request and isButtonEnabled read.
                    FormatTextBoxAsPerCultureValue();


                    CommonClass.HardwareValue = txtHardwareValue;
                    CommonClass.PrinterValue = txtPrinterValue;
                    CommonClass.ServiceValue = txtServiceValue;

                    txtTotalFinanceAmount = txtHardwareValue + txtPrinterValue + txtServiceValue;

                    // The total is turned into text with the current culture, then shown with the
                    // currency symbol; repaymentAmount keeps the symbol with the unformatted
                    // number.
                    TotalFinanceAmount = txtTotalFinanceAmount.ToString();
                    tv_total_cost.Text = strCurrencySymbol + UtilMethods.GetFormattedCurrency(TotalFinanceAmount);
                    CommonClass.repaymentAmount = strCurrencySymbol + TotalFinanceAmount;

                    int Hardware = 0, Printers = 0, Services = 0;

                    // Each share becomes degrees of a 360-degree ring. For 500, 300 and 200 out of
                    // 1000 the segments are 180, 108 and 72. Rounding can leave a small gap or
                    // overlap: 3, 3 and 1 give 154, 154 and 51, ending at 359.
                    if (txtTotalFinanceAmount != 0)
                    {
                        Hardware = (int)System.Math.Round(txtHardwareValue * 360 / txtTotalFinanceAmount);
                        Printers = (int)System.Math.Round(txtPrinterValue * 360 / txtTotalFinanceAmount);
                        Services = (int)System.Math.Round(txtServiceValue * 360 / txtTotalFinanceAmount);
                    }

                    // With a total of zero all three stay 0, so a full grey ring is drawn and the
                    // coloured calls below add zero-width portions.
                    if (Hardware == 0 && Printers == 0 && Services == 0)
                    {
                        border.addBorderPortion(Context, System.Drawing.Color.Gray.ToArgb(), 0, 360);

                    }

                    // Segments are contiguous: green from 0 to Hardware, purple up to Hardware
                    // plus Printers, orange up to the sum of all three.
                    border.addBorderPortion(Context, (int)Green, 0, Hardware);
                    border.addBorderPortion(Context, (int)Purple, Hardware, Hardware + Printers);
                    border.addBorderPortion(Context, (int)Orange, Hardware + Printers, Hardware + Printers + Services);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        public string getTimeStamp()
        {
            // Local clock time as 17 digits: four for the year, two each for month, day, hour,
            // minute and second, then three for milliseconds.
            string nowUTC = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            return nowUTC;
        }

        public string getDeviceID()
        {
            try
            {
                // Reads the telephony device id; any exception is logged and null returned.
                TelephonyManager tm = (TelephonyManager)Context.GetSystemService(Context.TelephonyService);
                string returnString = tm.DeviceId.ToString();
                return returnString;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                return null;
            }
        }

        public override bool UserVisibleHint
        {
            get { return base.UserVisibleHint; }
            set
            {
                // The base value is set first; the rest runs only when the page becomes visible.
                base.UserVisibleHint = value;
                try
                {
                    if (value.Equals(true))
                    {
                        UtilMethods.ResetTimer(Activity);

                        // Forward swipes are allowed only once a quote has been calculated.
                        if (CommonClass.IsQQCalculate) { QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.all); }
                        else
                            QuickQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.left);

                        // Repayment mode shows the repayment group and clears the three amount
                        // fields. Clearing fires their text handlers, which redraw the ring at
                        // zero; isButtonEnabled does nothing outside financed-value mode.
                        if (CommonClass.QuoteType == GetString(Resource.String.calculate_dynamic_repayment))
                        {
                            btn_calculate.Enabled = false;
                            btn_calculate.Alpha = CommonClass.FadeAlpha;
                            mainLinLayout.Visibility = ViewStates.Gone;
                            mainLinLayout_repayment.Visibility = ViewStates.Visible;
                            tv_repayment_amt.Visibility = ViewStates.Visible;
                            btn_Repay_Calculate.Visibility = ViewStates.Visible;
                            // With an empty repayment field the button stays unclickable until its
                            // handler sees a positive amount.
                            if (string.IsNullOrEmpty(et_repayment_amt.Text))
                            {
                                btn_Repay_Calculate.Enabled = false;
                                btn_Repay_Calculate.Clickable = false;

                            }
                            btn_calculate.Visibility = ViewStates.Gone;
                            btn_Repay_Calculate.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_label_calculate), Resources.GetString(Resource.String.common_label_calculate_upper));
                            tv_repayment_amt.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QQRepaymentAmountText), Resources.GetString(Resource.String.QQEnterRepaymentAmount1));

                            et_hardware.Text = "";
                            et_printer.Text = "";
                            et_servicesOther.Text = "";
                        }
                        else if (CommonClass.QuoteType == GetString(Resource.String.calculate_dynamic_financed_value))
                        {
                            // Financed-value mode clears the repayment field, which fires its
                            // handler; the text parses as "0" and the repay button is disabled
                            // again.
                            btn_Repay_Calculate.Enabled = false;
                            btn_Repay_Calculate.SetTextColor(DavyGrey);
                            et_repayment_amt.Text = "";
                            mainLinLayout.Visibility = ViewStates.Visible;
                            mainLinLayout_repayment.Visibility = ViewStates.Gone;
                            btn_Repay_Calculate.Visibility = ViewStates.Gone;
                            btn_calculate.Visibility = ViewStates.Visible;
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(Activity, ex);
                }
            }

        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public void GetId()
        {
            // Must run before any other setup in OnCreateView, since it assigns every view field,
            // the lease and frequency labels and the colours.
            try
            {
                et_hardware = view.FindViewById<EditText>(Resource.Id.qc_et_hardware);
                et_printer = view.FindViewById<EditText>(Resource.Id.qc_et_printer);
                et_servicesOther = view.FindViewById<EditText>(Resource.Id.qc_et_services);
                btn_calculate = view.FindViewById<TextView>(Resource.Id.qc_btn_Calculate);
                tv_total_cost = view.FindViewById<TextView>(Resource.Id.qc_sum_amt);

                FIN = GetString(Resource.String.common_label_finance);
                MON = GetString(Resource.String.requestparameter_label_monthly);
                QUA = GetString(Resource.String.requestparameter_label_quarterly);
                SUB = GetString(Resource.String.requestparameter_label_subscription_value);
                FMV = GetString(Resource.String.requestparameter_label_fair_market_value);
                Finance = GetString(Resource.String.config_filter_lease_FINANCE);
                Monthly = GetString(Resource.String.common_filter1_monthly);
                Quarterly = GetString(Resource.String.common_filter1_quarterly);
                Subscription = GetString(Resource.String.config_filter_lease_SUB);
                // GetColor returns a packed ARGB int, wrapped here in an Android Color for
                // SetTextColor and the ring portions.
                getColorGreen = ContextCompat.GetColor(Context, Resource.Color.greencolor);
                Green = new Android.Graphics.Color(getColorGreen);
                getColorPurple = ContextCompat.GetColor(Context, Resource.Color.purple);
                Purple = new Android.Graphics.Color(getColorPurple);
                getColorOrange = ContextCompat.GetColor(Context, Resource.Color.orange);
                Orange = new Android.Graphics.Color(getColorOrange);
                getColorBlack = ContextCompat.GetColor(Context, Resource.Color.black);
                Black = new Android.Graphics.Color(getColorBlack);
                getColorWhite = ContextCompat.GetColor(Context, Resource.Color.white);
                White = new Android.Graphics.Color(getColorWhite);
                getColorDavyGrey = ContextCompat.GetColor(Context, Resource.Color.davygrey);
                DavyGrey = new Android.Graphics.Color(getColorDavyGrey);
                tv_hardware = view.FindViewById<TextView>(Resource.Id.qc_tv_hardware);
                tv_printers = view.FindViewById<TextView>(Resource.Id.qc_tv_printers);
                tv_services = view.FindViewById<TextView>(Resource.Id.qc_tv_services);
                text_tfa = view.FindViewById<TextView>(Resource.Id.text_tfa);
                tv_repayment_amt = view.FindViewById<TextView>(Resource.Id.tv_repayment_amt);
                et_repayment_amt = view.FindViewById<EditText>(Resource.Id.et_repayment_amt);
                btn_Repay_Calculate = view.FindViewById<TextView>(Resource.Id.btn_Repay_Calculate);

                // These assignments overwrite the static layout references, so the most recently
                // created view is the one UserVisibleHint toggles.
                mainLinLayout = (LinearLayout)view.FindViewById(Resource.Id.mainLinLayout);
                mainLinLayout_repayment = (LinearLayout)view.FindViewById(Resource.Id.mainLinLayout_repayment);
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
                // Loads the typeface from assets for the three amount inputs; ApplyFonts runs
                // later in OnCreateView over the same inputs and the repayment field.
                Android.Graphics.Typeface type = Android.Graphics.Typeface.CreateFromAsset(Context.Assets, "fonts/MetricDRARORO-App-Regular.ttf");
                et_hardware.Typeface = type;
                et_printer.Typeface = type;
                et_servicesOther.Typeface = type;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
            }
        }


        /// <summary>
        /// after fragment creating instance this method is called
        /// </summary>
        public static QuickQuoteCalCulateFragment NewInstance()
        {
            // Creates the fragment with an empty arguments bundle.
            QuickQuoteCalCulateFragment fragment = new QuickQuoteCalCulateFragment { Arguments = new Bundle() };

            return fragment;
        }
        /// <summary>
        /// Gets the config response.
        /// </summary>
        public void getConfigResponse()
        {
            try
            {
                // Each section of the stored configuration is null-checked, so a missing section
                // leaves the earlier defaults in place.
                ConfigSettingsResponse configSettings = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettings != null)
                {
                    if (configSettings.TransactionDetail != null)
                    {
                        transactionDetail = configSettings.TransactionDetail;
                    }

                    if (configSettings.ConfigurationDataset != null)
                    {
                        if (configSettings.ConfigurationDataset.UserProfile != null)
                        {
                            UserProfile userProfileData = configSettings.ConfigurationDataset.UserProfile;
                            if (userProfileData != null)
                            {
                                pricingRequest.CountryCode = userProfileData.UserCountryCode;
                                // The partner supplier id is written onto the transactionDetail
                                // that every financed-value request carries.
                                transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerId_forFAM(Activity, userProfileData, "0000000000");
                            }
                        }

                        if (configSettings.ConfigurationDataset.Pricing != null)
                        {
                            // Deal-size limits are parsed with the culture-aware helper and read
                            // by CheckTotalAmountValidation.
                            CommonClass.MinLocalDealSize = UtilMethods.Convert_ToDecimal_CultureValue(configSettings.ConfigurationDataset.Pricing.MinLocalDealSize);
                            CommonClass.MaxLocalDealSize = UtilMethods.Convert_ToDecimal_CultureValue(configSettings.ConfigurationDataset.Pricing.MaxLocalDealSize);
                            pricingRequest.CurrencyCode = configSettings.ConfigurationDataset.Pricing.UserCurrencyCode;
                        }
                        // The source entry person is refreshed only when the configuration dataset
                        // is present.
                        sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
                    }


                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Sets the country based currency symbol.
        /// </summary>
        public void SetCountryBasedCurrencySymbol()
        {
            try
            {
                // Parses "0.00" with the culture-aware helper so the hints and starting total show
                // zero with the currency symbol.
                decimal defaultValue = UtilMethods.Convert_ToDecimal_CultureValue("0.00");
                strCurrencySymbol = UtilMethods.GetCountryBasedCurrencySymbol();
                et_hardware.Hint = strCurrencySymbol + (defaultValue).ToString();
                et_printer.Hint = strCurrencySymbol + (defaultValue).ToString();
                et_servicesOther.Hint = strCurrencySymbol + (defaultValue).ToString();
                tv_total_cost.Text = strCurrencySymbol + (defaultValue).ToString();
                et_repayment_amt.Hint = strCurrencySymbol + (defaultValue).ToString();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        public void GetIndicativePricingDetails(decimal txtTotalFinanceAmount)
        {
            try
            {
                // Without a network the second screen is marked invalid and no bounds check runs.
                if (UtilMethods.IsNetworkAvailable(Activity))
                {
                    // CalculateAmount is not awaited, so this method returns before the request
                    // finishes and the success flags are set later.
                    isValid = CheckTotalAmountValidation(txtTotalFinanceAmount);
                    if (isValid)
                        CalculateAmount();
                }
                else
                {
                    CommonClass.isQQSecondScreenValid = false;
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.common_error_networkconnection), Resources.GetString(Resource.String.common_label_networkconnection)), true);
                }
            }
            catch (Exception ex)
            {
                CommonClass.isQQSecondScreenValid = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        public void CalculateQuickQuote()
        {
            // The flag is cleared first, so a caller reading it right away sees false until an
            // async path sets it true. Any QuoteType other than financed value goes to the
            // repayment path.
            CommonClass.isQQSecondScreenValid = false;
            if (CommonClass.QuoteType == GetString(Resource.String.calculate_dynamic_financed_value))
            {
                CalculatedAmount();
            }
            else
            {
                calculateForRepayment();
            }
        }


        #region custom font
        /// <summary>
        /// Applies the type of the font.
        /// </summary>
        public void ApplyFonts()
        {
            try
            {

                // Four font paths are read, and the semibold one is applied to the labels, both
                // buttons and all four inputs.
                var fontPath_Bold = Resources.GetString(Resource.String.HPApp_FontPath_Bold);
                var fontPath_Medium = Resources.GetString(Resource.String.HPApp_FontPath_Medium);
                var fontPath_Regular = Resources.GetString(Resource.String.HPApp_FontPath_Regular);
                var fontPath_Semibold = Resources.GetString(Resource.String.HPApp_FontPath_Semibold);

                TextView[] TextView = new TextView[] { tv_total_cost, tv_hardware, tv_printers, tv_services, text_tfa, tv_repayment_amt, btn_calculate, btn_Repay_Calculate };
                CustomFontMethods.ApplyFonts_TextView(fontPath_Semibold, TextView);

                EditText[] EditText = new EditText[] { et_printer, et_hardware, et_servicesOther, et_repayment_amt };
                CustomFontMethods.ApplyFonts_EditText(fontPath_Semibold, EditText);


            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        #endregion

    }
}
