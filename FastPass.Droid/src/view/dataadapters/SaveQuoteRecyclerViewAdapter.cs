/*
 * Lists saved detail quotes in a RecyclerView and runs three row actions: PDF download, edit and
 * delete. Each row switches between a summary panel and an action panel, and the adapter remembers
 * the one open action panel in Prev_holder. Before each server call, getConfigResponse refreshes
 * the shared request state (transactionDetail, sourceEntryPerson and countrycode) from the device
 * configuration. Each call is awaited behind one shared progress bar, and a public busy flag per
 * action makes further taps of that action do nothing until the call ends. Edit writes the row's
 * lease choices and commission to preferences, rebuilds the product list into
 * CommonClass_DetailQuote and opens the detail-quote pager fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Preferences;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.fragments;
using FastPass.Models;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;
using static FastPass.Droid.androidutils.CommonErrorMessages;

namespace FastPass.Droid.view.dataadapters
{
    public class SaveQuoteRecyclerViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Backing list, held by reference: a successful delete removes its entry in place, so the
        /// list the caller passed in shrinks too.
        /// </summary>
        List<SaveQuoteLeasePaymentOption> items;

        Context ctx;


        string QuickQuote;

        /// <summary>
        /// Row whose action panel was opened last; the show handler closes this row's panel before
        /// opening a new one.
        /// </summary>
        private SaveQuoteRecyclerViewAdapterViewHolder Prev_holder;

        private TextView tv_MonthTerm_new, tv_FMVLeaseType_new, tv_amount_new, tv_freq_new;
        private TextView tv_MonthTerm_old, tv_FMVLeaseType_old, tv_amount_old, tv_freq_old, createPDFBtn, editBtn, deleteBtn;

        /// <summary>
        /// Resource strings that GetStrings loads in the constructor.
        /// </summary>
        string Subscription, SUB, FMV, FIN, MON, QUA, Finance, Monthly, Quarterly;

        public static string TAG = "Saved Detail Quote List";
        /// <summary>
        /// Request state sent with every API call; getConfigResponse replaces or updates both from
        /// the device configuration before each call.
        /// </summary>
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();

        /// <summary>
        /// Rebuilt by Returnresponse on each edit and then handed to
        /// CommonClass_DetailQuote.SavedProductDetails.
        /// </summary>
        List<AddProductDetails> addproductarraylist = new List<AddProductDetails>();

        /// <summary>
        /// Country code from the user profile, set by getConfigResponse and sent with the
        /// product-list request; it is empty when the profile has none.
        /// </summary>
        public string countrycode = "";

        private TextView tv_LeaseType, tv_LeaseTerm, tv_Frequency, tv_Date, tv_DealAmount, tv_CustomerName, tv_QuoteId;

        /// <summary>
        /// Title passed to the PDF download call, read once in the constructor.
        /// </summary>
        public string DQ_SaveDownloadPDF;

        /// <summary>
        /// General configuration store; the Edit handler falls back to it when the quick-quote
        /// store has no configuration dataset.
        /// </summary>
        private ISharedPreferences configSettingPrefs;
        /// <summary>
        /// Busy flags for delete, edit and PDF. Each tap handler does nothing while its flag is
        /// set, and the matching async method clears it on its success, error and exception paths.
        /// </summary>
        public bool IsDeleted = false;
        public bool IsEdited = false;
        public bool IsPDFCreated = false;
        APIResponse APIResponse = new APIResponse();
        /// <summary>
        /// One progress bar shared by all three actions; callers cast ctx to MainActivity when
        /// showing it, so the adapter's context must be that activity.
        /// </summary>
        HPProgressBar hPProgressBar;

        CommonErrorMessages commonErrorMessages;

        public SaveQuoteRecyclerViewAdapter(List<SaveQuoteLeasePaymentOption> data, Context context)
        {
            items = data;
            // ctx has to be assigned first, because the resource reads below and GetStrings go
            // through it.
            this.ctx = context;

            hPProgressBar = new HPProgressBar(context);
            commonErrorMessages = CommonErrorMessages.Instance;
            DQ_SaveDownloadPDF = this.ctx.Resources.GetString(Resource.String.SAVE_QUOTE_DOWNLOAD_PDF);
          
            // Opened once here and reused by the Edit handler as its fallback source.
            configSettingPrefs = Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
            GetStrings(this.ctx);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                View itemView = null;
                var id = Resource.Layout.SaveQuoteRVLayout;

                itemView = LayoutInflater.From(parent.Context).Inflate(id, parent, false);

                // The holder sends item taps to these two callbacks, which raise ItemClick and
                // ItemLongClick with the tapped position.
                var vh = new SaveQuoteRecyclerViewAdapterViewHolder(itemView, OnClick, OnLongClick);
                return vh;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
                // On failure the error is logged and null goes back to the RecyclerView in place
                // of a holder.
                return null;
            }
        }

        /// <summary>
        /// Click handlers are added once per holder. They read the holder's position at the tap,
        /// so a recycled holder bound again keeps its single set.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            try
            {
                SaveQuoteLeasePaymentOption newSaveQuoteLeasePayment = items[position];
                var holder = viewHolder as SaveQuoteRecyclerViewAdapterViewHolder;
                // The combined lease type is matched against this literal, not a resource string;
                // a match shows the localized FMV and Finance names joined by a comma.
                string FMV_FIN_Type = "Finance, FMV";
                if (!string.IsNullOrEmpty(items[position].LeaseType))
                {
                    if (items[position].LeaseType.Equals(FMV_FIN_Type))
                    {
                       string _FMV = UtilMethods.GetLocalization(ctx.GetString(Resource.String.COMMON_FMV_STRING));
                       string _FIN = UtilMethods.GetLocalization(ctx.GetString(Resource.String.COMMON_FINANCE));
                        holder.tv_LeaseType.Text = _FMV + "," + _FIN;
                    }
                   
                    // This is a separate if chain, so it runs after the combined check as well; a
                    // LeaseType that matches none of the cases leaves the label untouched by this
                    // bind.
                    if (items[position].LeaseType.Equals(ctx.GetString(Resource.String.COMMON_FINANCE)))
                    {
                        holder.tv_LeaseType.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.COMMON_FINANCE));
                    }
                    else if (items[position].LeaseType.Equals(ctx.GetString(Resource.String.COMMON_FMV_STRING)))
                    {
                        holder.tv_LeaseType.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.COMMON_FMV_STRING));
                    }
                    else if (items[position].LeaseType.Equals(ctx.GetString(Resource.String.COMMON_SUBSCRIPTION)))
                    {
                        holder.tv_LeaseType.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.COMMON_SUBSCRIPTION));
                    }

             
                }

                // Frequency follows the same pattern, but here the combined literal is the first
                // branch of a single chain.
                string Monthly_Quartely_Type = "Monthly, Quarterly";
                if (!string.IsNullOrEmpty(items[position].PaymentFrequency))
                {
                    if (items[position].PaymentFrequency.Equals(Monthly_Quartely_Type))
                    {
                        string _Monthly = UtilMethods.GetLocalization(ctx.GetString(Resource.String.COMMON_MONTHLY));
                        string _Quarterly = UtilMethods.GetLocalization(ctx.GetString(Resource.String.COMMON_QUARTERLY));
                        holder.tv_Frequency.Text = _Monthly + "," + _Quarterly;
                    }
                    else if (items[position].PaymentFrequency.Equals(ctx.GetString(Resource.String.COMMON_MONTHLY)))
                    {
                        holder.tv_Frequency.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.COMMON_MONTHLY));
                    }
                    else if (items[position].PaymentFrequency.Equals(ctx.GetString(Resource.String.COMMON_QUARTERLY)))
                    {
                        holder.tv_Frequency.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.COMMON_QUARTERLY));
                    }
                }

                holder.tv_CustomerName.Text = newSaveQuoteLeasePayment.CustomerName;
                holder.tv_QuoteId.Text = items[position].QuoteID.ToString();
                // Whole amounts get no decimals and other amounts get two, after the country
                // currency symbol. For example, 1500 gives "1,500" and 1500.5 gives "1,500.50"
                // under a culture that groups with commas.
                holder.tv_DealAmount.Text = UtilMethods.GetCountryBasedCurrencySymbol() + items[position].DealAmount.ToString(items[position].DealAmount % 1 == 0 ? "N0" : "N2");
                holder.tv_LeaseTerm.Text = items[position].LeaseTerm;

                holder.tv_CreatePDF.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.DQ_SAVE_DOWNLOAD_PDF), ctx.GetString(Resource.String.COMMON_PDF));
                holder.tv_Edit.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.SAVED_DETAIL_QUOTE_EDIT), ctx.GetString(Resource.String.COMMON_EDIT));
                holder.tv_Delete.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.SAVED_DETAIL_QUOTE_DELETE), ctx.GetString(Resource.String.COMMON_DELETE));


                // The creation date is shown as the string stored on the quote, with no formatting
                // here.
                holder.tv_Date.Text = items[position].QuoteCreationDate;

                if (!holder.clicksAttached)
                {
                holder.clicksAttached = true;
                holder.ShowEditDeteleTemplate.Click += (s, e) =>
                {
                    try
                    {
                        // Closes the action panel of the row opened last, then opens this row's
                        // panel, so opening one row's actions closes the previous one.
                        if (Prev_holder != null)
                        {
                            Prev_holder.ll_ShowEditDelete_Layout.Visibility = ViewStates.Gone;
                            Prev_holder.ll_ShowList_Layout.Visibility = ViewStates.Visible;
                        }

                        holder.ll_ShowEditDelete_Layout.Visibility = ViewStates.Visible;
                        holder.ll_ShowList_Layout.Visibility = ViewStates.Gone;

                        // Remembered so the next show tap can close this row's panel.
                        Prev_holder = holder;
                    }
                    catch (Exception exp)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, exp);
                    }
                };

                holder.HideEditDeteleTemplate.Click += (s, e) =>
                {
                    try
                    {
                        // Returns this row to its summary panel; Prev_holder is left pointing at
                        // it, and closing it again later has no visible effect.
                        holder.ll_ShowEditDelete_Layout.Visibility = ViewStates.Gone;
                        holder.ll_ShowList_Layout.Visibility = ViewStates.Visible;

                    }
                    catch (Exception exp)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, exp);
                    }
                };

                holder.tv_CreatePDF.Click += (s, e) =>
                {
                    try
                    {
                        // Taps are ignored while a PDF download is still running.
                        if (!IsPDFCreated)
                        {
                            if (UtilMethods.IsNetworkAvailable(ctx))
                            {
                                // When CheckPermission returns true, storage permissions are
                                // requested instead, and this tap creates no PDF.
                                if (UtilMethods.CheckPermission(ctx))
                                {
                                    ActivityCompat.RequestPermissions((Activity)ctx, new String[] { Android.Manifest.Permission.ReadExternalStorage,
                                                                            Android.Manifest.Permission.WriteExternalStorage},
                                                                            DashboardRecyclerViewAdapter.WriteExternalStorage);
                                }
                                else
                                {
                                    // The position is read at tap time because the handler lives
                                    // as long as the holder, which is reused for other rows. A
                                    // QuoteID of 0 downloads nothing.
                                    int position1 = holder.Position;
                                    if (items[position1].QuoteID != 0)
                                    {
                                        AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.EVENT_LOG_DOWNLOAD_PDF_SAVED_DETAIL_QUOTE));
                                        CreateDetailQuotePDF(Convert.ToInt64(items[position1].QuoteID));
                                    }
                                }
                            }
                            else
                                commonErrorMessages.ShowErrorAlertDialog(ctx,
                                    UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.TOAST_MESSAGE_NETWORK_ERROR), ctx.Resources.GetString(Resource.String.COMMON_NETWORK_ERROR)), false);

                        }
                    }
                    catch (Exception exp)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, exp);
                    }
                };


                holder.tv_Edit.Click += (s, e) =>
                {
                    try
                    {
                        // IsEdited is set inside Returnresponse and stays set until that method
                        // finishes, so repeated Edit taps are ignored.
                        if (!IsEdited)
                        {
                            // The event is logged before the network check, so taps made offline
                            // are logged too.
                            AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.EVENT_LOG_EDIT_SAVED_DETAIL_QUOTE));

                            if (UtilMethods.IsNetworkAvailable(ctx))
                            {
                                ConfigSettingCommonCode mConfigSettingCommonCode = new ConfigSettingCommonCode();
                                ISharedPreferences sharedPreferences = Application.Context.GetSharedPreferences(SellaRen.QQDataPref, FileCreationMode.Private);
                                // Reads the quick-quote configuration first. When it exists but
                                // has no configuration dataset, the general configuration from
                                // configSettingPrefs is used instead.
                                ConfigSettingsResponse configSettingsData = mConfigSettingCommonCode.GettSharedPreferanceConfigData(sharedPreferences, SellaRen.GetQQDataPref);
                                if (configSettingsData != null) {
                                    if (configSettingsData.ConfigurationDataset == null) {
                                        configSettingsData = mConfigSettingCommonCode.GettSharedPreferanceConfigData(configSettingPrefs, SellaRen.getConfigData);
                                    }
                                }
                                int position1 = holder.Position;
                                UserPreferences userPreferences = configSettingsData.ConfigurationDataset.UserPreferences;
                                // The row's lease type, term and frequency overwrite the user
                                // preferences. The result is written back to the quick-quote
                                // store, even when it was read from the general store.
                                userPreferences.QQLeaseTypes = items[position1].LeaseType;
                                userPreferences.QQLeaseTerms = items[position1].LeaseTerm;
                                userPreferences.QQFrequencies = items[position1].PaymentFrequency;
                                configSettingsData.ConfigurationDataset.UserPreferences = userPreferences;

                                mConfigSettingCommonCode.SetSharedPreferanceConfigData(configSettingsData, sharedPreferences, SellaRen.GetQQDataPref);

                                ISharedPreferences sharedPreferenceSaveQuoteCommission = Application.Context.GetSharedPreferences(SellaRen.QQCommission, FileCreationMode.Private);
                                ISharedPreferencesEditor preferenceEditor = sharedPreferenceSaveQuoteCommission.Edit();
                                // The commission is saved as its ToString text in its own
                                // preference file; Apply writes it asynchronously.
                                preferenceEditor.PutString(SellaRen.GetQQCommission, items[position1].Commission.ToString());
                                preferenceEditor.Apply();
                                // The editor reads these preferences, not the configuration's defaults.
                                CommonClass_DetailQuote.ShowConfigDataOnDetailQuoteClick = false;

                                // Loads the product catalogue and turns the row's saved products
                                // into the detail-quote list before navigating.
                                Returnresponse(items[position1].SingleProduct);

                            }
                            else
                                commonErrorMessages.ShowErrorAlertDialog(ctx,
                                     UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.TOAST_MESSAGE_NETWORK_ERROR), ctx.Resources.GetString(Resource.String.COMMON_NETWORK_ERROR)), false);

                        }
                    }
                    catch (Exception exp)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, exp);
                    }
                };

                holder.tv_Delete.Click += (s, e) =>
                {
                    try
                    {
                        // While a delete is running, further Delete taps on any row do nothing.
                        if (!IsDeleted)
                        {
                            AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.EVENT_LOG_DELETE_SAVED_DETAIL_QUOTE));

                            if (UtilMethods.IsNetworkAvailable(ctx))
                            {

                                int position1 = holder.Position;
                                // The position and the holder are passed on so the success path
                                // can remove that index and close this row's action panel.
                                DeleteSavedDetailQuote(items[position1].QuoteID, position1, holder);
                            }
                            else
                                commonErrorMessages.ShowErrorAlertDialog(ctx,
                                     UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.TOAST_MESSAGE_NETWORK_ERROR), ctx.Resources.GetString(Resource.String.COMMON_NETWORK_ERROR)), false);


                        }
                    }
                    catch (Exception exp)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, exp);
                    }
                };
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }

        /// <summary>
        /// Deletes one saved quote on the server and, on success, removes it from items at the
        /// given index. Because the method is async void, the tap handler does not wait for it;
        /// IsDeleted is what blocks repeated taps. Exceptions thrown inside the try are logged
        /// here.
        /// </summary>
        public async void DeleteSavedDetailQuote(long QuoteID, int position, SaveQuoteRecyclerViewAdapterViewHolder holder)
        {
            string ErrorMessage = "";
            try
            {

                IsDeleted = true;
                hPProgressBar.ShowProgress((MainActivity)ctx, "", false);

                // Refreshes transactionDetail and sourceEntryPerson before they are sent with the
                // request.
                getConfigResponse();

                var deleteSavedFirmQuoteResponse =
                    await APIResponse.DeleteQuote(transactionDetail, sourceEntryPerson, QuoteID, QuoteID, ctx,ctx.GetString(Resource.String.ERROR_MESSSAGE_SSD));

                if (deleteSavedFirmQuoteResponse != null)
                {
                    if (deleteSavedFirmQuoteResponse.TransactionResult.ResultSuccess)
                    {
                        // The removal is announced before the entry leaves items.
                        // NotifyDataSetChanged then refreshes every row, so the remaining rows
                        // show their new positions in the shorter list.
                        NotifyItemRemoved(position);
                        items.RemoveAt(position);
                        NotifyDataSetChanged();
                        hPProgressBar.DismissProgres();

                        // The tapped holder goes back to its summary panel and the flag is
                        // cleared, so Delete can be used again.
                        holder.ll_ShowEditDelete_Layout.Visibility = ViewStates.Gone;
                        holder.ll_ShowList_Layout.Visibility = ViewStates.Visible;
                        IsDeleted = false;
                    }
                    else
                    {
                        // When the server refuses and gives no validation text, no message is
                        // shown, but the progress bar is closed and IsDeleted is cleared.
                        string ValidationMessage = UtilMethods.GetValidationText_ErrorMessages(ctx, deleteSavedFirmQuoteResponse.TransactionResult);
                        if (!string.IsNullOrEmpty(ValidationMessage))
                        {
                            // The server's validation text is kept and shown by the shared exit
                            // block below.
                            ErrorMessage = ValidationMessage;
                        }
                        else
                        {
                            IsDeleted = false;
                            hPProgressBar.DismissProgres();
                        }
                    }
                }
                else
                    ErrorMessage = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.TOAST_MESSAGE_API_ERROR), ctx.GetString(Resource.String.COMMON_API_ERROR));
            }
            catch (Exception exp)
            {
                IsDeleted = false;
                hPProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(ctx, exp);
            }

            // Shared exit for the validation-text and null-response paths: it clears the flag,
            // closes the progress bar and shows the message.
            if (!string.IsNullOrEmpty(ErrorMessage))
            {
                IsDeleted = false;
                hPProgressBar.DismissProgres();
                commonErrorMessages.ShowErrorAlertDialog(ctx, ErrorMessage, false);
            }
        }

        /// <summary>
        /// Downloads the PDF for one saved quote. IsPDFCreated blocks further PDF taps until the
        /// await ends. The progress bar is closed after the try/catch, so it closes whether the
        /// call returns or throws.
        /// </summary>
        public async void CreateDetailQuotePDF(long SavedDetailQuoteId)
        {

            bool downloadStatus = false;
            try
            {


                IsPDFCreated = true;
                // Must run before CreatePDF so transactionDetail and sourceEntryPerson hold the
                // current configuration.
                getConfigResponse();



                hPProgressBar.ShowProgress((MainActivity)ctx, ctx.Resources.GetString(Resource.String.DQ_SAVE_DOWNLOAD_PDF), false);

              
                downloadStatus =
                  await APIResponse.CreatePDF(ctx, TAG, DQ_SaveDownloadPDF,
                  0, 0, 0, SavedDetailQuoteId, transactionDetail, sourceEntryPerson, ctx.Resources.GetString(Resource.String.ERROR_MESSSAGE_PDF));

                IsPDFCreated = false;
            }
            catch (Exception exp)
            {
                // Clearing the flag here as well means a failed download does not block later PDF
                // taps.
                IsPDFCreated = false;
                AppLoggerDroid.TrackErrorWithException(ctx, exp);
            }
            hPProgressBar.DismissProgres();
        }


        /// <summary>
        /// Fetches the product catalogue for countrycode and matches each saved product to a
        /// catalogue group by code. The rebuilt list and totals go into CommonClass_DetailQuote,
        /// and DetailQuotePagerFragment is opened. Every failure path clears IsEdited and closes
        /// the progress bar.
        /// </summary>
        public async void Returnresponse(List<SingleProduct> equipment)
        {
            string ErrorMessage = "";
            try
            {
                UtilMethods.ResetTimer(ctx);
                
                hPProgressBar.ShowProgress((MainActivity)ctx, "", false);
                IsEdited = true;

                decimal amt; amt = 0;
                // The detail-quote total, SavedQuoteTotalAmout and addproductarraylist are
                // reset, so a second edit starts from an empty list.
                CommonClass_DetailQuote.DQ_TotalAmount = 0;
                CommonClass_DetailQuote.SavedQuoteTotalAmout = 0;
                addproductarraylist = new List<AddProductDetails>();

                List<ProductListDetail> productDetails = new List<ProductListDetail>();

                // This sets countrycode, which the request below reads, so it has to come first.
                getConfigResponse();
                var firmQuoteProductResponse =
                    await APIResponse.Returnresponse(transactionDetail, sourceEntryPerson, countrycode, ctx, ctx.GetString(Resource.String.ERROR_MESSSAGE_RP));

                if (firmQuoteProductResponse != null)
                {
                    // The catalogue is stored in CommonClass.Addproducts_response for any non-null
                    // response, even one whose result reports failure.
                    productDetails = firmQuoteProductResponse.ProductListDetails;
                    CommonClass.Addproducts_response = productDetails;
                    if (firmQuoteProductResponse.TransactionResult.ResultSuccess)
                    {
                        // A null or empty product list ends with the no-products message and no
                        // navigation.
                        if (equipment != null && equipment.Count > 0)
                        {
                            for (int j = 0; j < equipment.Count; j++)
                            {
                                // Picks the first catalogue group whose ProductGroupCode equals
                                // the product's PCTCategory. A product with no match is skipped
                                // and adds nothing to either total.
                                var selectedValue1 = CommonClass.Addproducts_response.Where(p => p.ProductGroupCode == equipment[j].PCTCategory).FirstOrDefault();

                                if (selectedValue1 != null)
                                {
                                    // Line total: for example, Quantity 3 at UnitPrice 250 gives
                                    // 750, and 750 is added to both running totals below.
                                    amt = equipment[j].Quantity * equipment[j].UnitPrice;
                                    addproductarraylist.Add(new AddProductDetails
                                    {
                                        Quantity = equipment[j].Quantity.ToString(),
                                        Title = selectedValue1.ProductGroupName.ToString(),
                                        Price = equipment[j].UnitPrice.ToString(),
                                        ProductGroupCode = equipment[j].PCTCategory.ToString(),
                                        Total = CommonClass.StrTotal + UtilMethods.GetFormattedCurrency(amt.ToString()),
                                        ProductGroupType = selectedValue1.ProductGroupType,
                                        CalculateTotal = amt
                                    });
                                    CommonClass_DetailQuote.DQ_TotalAmount += amt;
                                    CommonClass_DetailQuote.SavedQuoteTotalAmout += amt;
                                }

                            }
                            // Navigation still happens when no product matched, with an empty list
                            // and totals of 0.
                            CommonClass_DetailQuote.SavedProductDetails = addproductarraylist;
                            hPProgressBar.DismissProgres();
                            IsEdited = false;
                            var ui = (MainActivity)ctx;
                            DetailQuotePagerFragment fragInfo = new DetailQuotePagerFragment();
                            // Makes menu group 0 of the bottom navigation non-checkable, puts the
                            // pager fragment in the frame on the back stack, and checks the
                            // drawer's third item.
                            ui.bottom_navigation.Menu.SetGroupCheckable(0, false, true);
                            ui.SupportFragmentManager.BeginTransaction()
                            .Replace(Resource.Id.frame, fragInfo).AddToBackStack(null).Commit();
                            ui.navigationView.Menu.GetItem(2).SetChecked(true);
                        }
                        else
                        {
                            ErrorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.DETAIL_QUOTE_NO_PRODUCTS_ERROR), ctx.Resources.GetString(Resource.String.COMMON_NO_PRODUCTS));
                        }
                    }
                    else
                    {
                        // As with delete, a refusal with no validation text shows no message but
                        // still clears the flag and closes the progress bar.
                        string ValidationMessage = UtilMethods.GetValidationText_ErrorMessages(ctx, firmQuoteProductResponse.TransactionResult);
                        if (!string.IsNullOrEmpty(ValidationMessage))
                        {
                            ErrorMessage = ValidationMessage;
                        }
                        else
                        {
                            IsEdited = false;
                            hPProgressBar.DismissProgres();
                        }
                    }
                }
                else
                    ErrorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.TOAST_MESSAGE_API_ERROR), ctx.Resources.GetString(Resource.String.COMMON_API_ERROR));
            }
            catch (Exception exp)
            {
                IsEdited = false;
                hPProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(ctx, exp);
            }

            // Shared exit for the no-products, validation-text and null-response paths.
            if (!string.IsNullOrEmpty(ErrorMessage))
            {
                IsEdited = false;
                hPProgressBar.DismissProgres();
                commonErrorMessages.ShowErrorAlertDialog(ctx, ErrorMessage, false);
            }
        }

        /// <summary>
        /// Copies request state from the device configuration into transactionDetail, countrycode
        /// and sourceEntryPerson. Each part is replaced only when its source is present, so a
        /// missing part keeps its earlier value, and a null configuration changes nothing. Errors
        /// are logged with the application context.
        /// </summary>
        public void getConfigResponse()
        {
            try
            {
                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if(configSettingsResponse != null)
                {
                    if (configSettingsResponse.TransactionDetail != null)
                    {
                        // The adapter's object is replaced by the configuration's own
                        // TransactionDetail, not copied field by field.
                        this.transactionDetail = configSettingsResponse.TransactionDetail;
                    }
                    if (configSettingsResponse.ConfigurationDataset != null)
                    {
                        if (configSettingsResponse.ConfigurationDataset.UserProfile != null)
                        {
                            UserProfile userProfile = configSettingsResponse.ConfigurationDataset.UserProfile;
                            // PartnerSupplierId is set on whichever transactionDetail is current:
                            // the one just taken from the configuration, or the earlier one when
                            // the configuration had none.
                            this.transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerId_forFAM(Application.Context, userProfile, "4767774861");
                            this.countrycode = string.IsNullOrEmpty(userProfile.UserCountryCode) ? "" : userProfile.UserCountryCode;
                        }
                        // Refreshed whenever the configuration dataset exists, even when it has no
                        // user profile.
                        this.sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
                    }
                }
              
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }
        /// <summary>
        /// The count is read live from items, so it drops as soon as a delete removes an entry.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                return items.Count;
            }
        }

        // raise the item click event
        void OnClick(SaveQuoteRecyclerViewAdapterClickEventArgs args) => ItemClick?.Invoke(this, args);

        // raise the item long click event
        void OnLongClick(SaveQuoteRecyclerViewAdapterClickEventArgs args) => ItemLongClick?.Invoke(this, args);

        // long click event
        public event EventHandler<SaveQuoteRecyclerViewAdapterClickEventArgs> ItemLongClick;

        // single click event
        public event EventHandler<SaveQuoteRecyclerViewAdapterClickEventArgs> ItemClick;

        /// <summary>
        /// Reads four font names from resources and applies them to groups of this adapter's own
        /// TextView fields; any error is logged.
        /// </summary>
        public void setFonts()
        {
            try {

                var RL = ctx.Resources.GetString(Resource.String.RL);
                var LB = ctx.Resources.GetString(Resource.String.LB);
                var SB = ctx.Resources.GetString(Resource.String.SB);
                var R = ctx.Resources.GetString(Resource.String.R);


                CustomFontMethods.ApplyFonts_TextView(RL, tv_CustomerName, tv_MonthTerm_new);

                CustomFontMethods.ApplyFonts_TextView(SB, createPDFBtn, editBtn, deleteBtn);

               

                CustomFontMethods.ApplyFonts_TextView(R, tv_DealAmount, tv_LeaseTerm, tv_Frequency,tv_Date);

                CustomFontMethods.ApplyFonts_TextView(LB, tv_QuoteId, tv_LeaseType);
            }
            catch (Exception exp)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, exp);
            }

        }
        /// <summary>
        /// Loads the lease-type and frequency resource strings into fields; the constructor calls
        /// it once.
        /// </summary>
        public void GetStrings(Context ctx)
        {

            FIN = ctx.Resources.GetString(Resource.String.COMMON_FIN_STRING);
            MON = ctx.Resources.GetString(Resource.String.COMMON_MON_STRING);
            QUA = ctx.Resources.GetString(Resource.String.COMMON_QUA_STRING);
            SUB = ctx.Resources.GetString(Resource.String.COMMON_SUB_STRING);
            FMV = ctx.Resources.GetString(Resource.String.COMMON_FMV_STRING);
            Finance =ctx.Resources.GetString(Resource.String.COMMON_FINANCE);
            Monthly = ctx.Resources.GetString(Resource.String.COMMON_MONTHLY);
            Quarterly = ctx.Resources.GetString(Resource.String.COMMON_QUARTERLY);
            Subscription = ctx.Resources.GetString(Resource.String.COMMON_SUBSCRIPTION);
        }

    }


    /// <summary>
    /// Holds one saved-quote row: a summary panel and an action panel switched by two images, plus
    /// the PDF, Edit and Delete labels the adapter wires up.
    /// </summary>
    public class SaveQuoteRecyclerViewAdapterViewHolder : RecyclerView.ViewHolder
    {
        public TextView tv_CustomerName { get; set; }
        public TextView tv_QuoteId { get; set; }
        public TextView tv_DealAmount { get; set; }
        public TextView tv_Date { get; set; }
        public TextView tv_CreatePDF { get; set; }
        public TextView tv_Edit { get; set; }
        public TextView tv_Delete { get; set; }
        public TextView tv_LeaseType { get; set; }
        public TextView tv_Frequency { get; set; }
        public TextView tv_LeaseTerm { get; set; }
        public ImageView HideEditDeteleTemplate, ShowEditDeteleTemplate;
        public LinearLayout ll_ShowEditDelete_Layout, ll_ShowList_Layout;
        /// <summary>
        /// False for a new holder; the adapter sets it the first time it binds the holder.
        /// </summary>
        public bool clicksAttached { get; set; }

        /// <summary>
        /// Looks up every view once and forwards item taps and long taps to the adapter's
        /// callbacks.
        /// </summary>
        public SaveQuoteRecyclerViewAdapterViewHolder(View itemView, Action<SaveQuoteRecyclerViewAdapterClickEventArgs> clickListener,
                            Action<SaveQuoteRecyclerViewAdapterClickEventArgs> longClickListener) : base(itemView)
        {
            try {


                tv_CustomerName = itemView.FindViewById<TextView>(Resource.Id.tv_CustomerName);
                tv_QuoteId = itemView.FindViewById<TextView>(Resource.Id.tv_QuoteId);
                tv_DealAmount = itemView.FindViewById<TextView>(Resource.Id.tv_DealAmount);
                tv_Date = itemView.FindViewById<TextView>(Resource.Id.tv_Date);
                tv_CreatePDF = itemView.FindViewById<TextView>(Resource.Id.tv_CreatePDF);
                tv_LeaseType = itemView.FindViewById<TextView>(Resource.Id.tv_LeaseType);
                tv_Frequency = itemView.FindViewById<TextView>(Resource.Id.tv_Frequency);
                tv_LeaseTerm = itemView.FindViewById<TextView>(Resource.Id.tv_LeaseTerm);

                HideEditDeteleTemplate = itemView.FindViewById<ImageView>(Resource.Id.img_HideEditDealteTemplate);
                ShowEditDeteleTemplate = itemView.FindViewById<ImageView>(Resource.Id.img_ShowEditDealteTemplate);

                ll_ShowList_Layout = itemView.FindViewById<LinearLayout>(Resource.Id.ll_ShowList_Layout);
                ll_ShowEditDelete_Layout = itemView.FindViewById<LinearLayout>(Resource.Id.ll_ShowEditDelete_Layout);

                tv_Edit = itemView.FindViewById<TextView>(Resource.Id.tv_Edit);
                tv_Delete = itemView.FindViewById<TextView>(Resource.Id.tv_Delete);

                // AdapterPosition is read when the tap happens, giving the row's current index
                // rather than its index when the holder was created.
                itemView.Click += (sender, e) => clickListener(new SaveQuoteRecyclerViewAdapterClickEventArgs
                {
                    View = itemView,
                    Position = base.AdapterPosition
                });
                itemView.LongClick += (sender, e) => longClickListener(new SaveQuoteRecyclerViewAdapterClickEventArgs
                {
                    View = itemView,
                    Position = base.AdapterPosition
                });

                // The PDF label gets the Semibold font once, for each new holder.
                CustomFontMethods.ApplyFonts_TextView("Semibold", tv_CreatePDF);
            }
            catch (Exception ex)
            {
                // A holder keeps no adapter context, so errors are logged with the application
                // context.
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }
    }

    /// <summary>
    /// Payload for ItemClick and ItemLongClick: the tapped row view and its adapter position at tap
    /// time.
    /// </summary>
    public class SaveQuoteRecyclerViewAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }
        public int Position { get; set; }
    }
}
