/*
 * Binds deal-status records to dashboard rows and turns each row's action text into one of four
 * flows, chosen by comparing that text with localized labels: request payoff, additional
 * documents, quote list and print document. Payoff calls Returnresponse, which fetches the product
 * list and then navigates through GenerateFirmQuoteValues. Quote list calls QuoteListClicked,
 * which loads saved quotes and either opens the quote screens or falls back to Returnresponse.
 * Print document calls getViewBLADocument, which saves the returned file to external storage and
 * opens a viewer chooser. Before each request, getConfigResponse refreshes the shared
 * transactionDetail, sourceEntryPerson and countrycode fields, and each flow resets static flags
 * that the firm-quote screens read.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.fragments;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;
using Java.IO;
using Android.Webkit;
using System.Globalization;

namespace FastPass.Droid.view.dataadapters
{
    /// <summary>
    /// The context passed in is cast to MainActivity and Android.App.Activity in several places, so
    /// it must be a MainActivity.
    /// </summary>
    class DashboardRecyclerViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Holds the caller's list by reference. ItemCount and every bind and click index into it,
        /// so changes made by the caller show up after the adapter is notified.
        /// </summary>
        List<GetDealStatusList> items;
        public event EventHandler<DashboardRecyclerViewAdapterClickEventArgs> ItemClick;
        public event EventHandler<DashboardRecyclerViewAdapterClickEventArgs> ItemLongClick;
        /// <summary>
        /// Static, so it is shared by every adapter instance. It is filled with the saved lease
        /// options before navigating to the quote list, and set to null whenever a flow falls back
        /// to fetching products.
        /// </summary>
        public static List<LeasePaymentOption> quoteList = new List<LeasePaymentOption>();
        Context ctx;
        public int ReadExternalStorage = 1;
        /// <summary>
        /// Request code passed with the storage permission request in the print-document flow;
        /// CameraPermission is the code used for the camera request.
        /// </summary>
        public static int WriteExternalStorage = 2;
        public static int CameraPermission = 3;
        /// <summary>
        /// Only ever cleared here, and only when a bound row is not newer than lastSeen; nothing in
        /// this class sets it back to true.
        /// </summary>
        public static bool ShowBadge=true;

        /// <summary>
        /// Milliseconds since 1970, compared against each row's update time to decide whether the
        /// row's dot is shown.
        /// </summary>
        long lastSeen;

        /// <summary>
        /// Resolved in OnCreateViewHolder. RecyclerView creates a holder before binding it, so
        /// these are set by the time OnBindViewHolder uses them.
        /// </summary>
        Android.Graphics.Color green;
        Android.Graphics.Color red;

        int getColorGreen;
        int getColorRed;

        /// <summary>
        /// False for users whose access level matches the FAM portal value; OnBindViewHolder then
        /// hides the print-document action.
        /// </summary>
        public bool isPrintLeaseDocumentVisible = true;

        #region Variables
        /// <summary>
        /// Replaced by the config object in getConfigResponse and then sent as the
        /// TransactionDetail of every request this adapter makes.
        /// </summary>
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        GetSavedPricingRequest getSavedPricingRequest = new GetSavedPricingRequest();
        HPProgressBar hpProgressBar;
        CommonErrorMessages commonErrorMessage;
        /// <summary>
        /// Filled from the user profile by getConfigResponse; left empty when the profile has no
        /// country code.
        /// </summary>
        public string countrycode = "";
        public static string TAG = "Dashboardfragment";
        #endregion

        public DashboardRecyclerViewAdapter(List<GetDealStatusList> data, Context context)
        {
            // The fallback for "lastseen" is now minus seven days in UTC milliseconds. With no
            // stored value, only rows updated within the last week get the unread dot.
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime s = DateTime.UtcNow.AddDays(-7);
            long d = (long)(s.ToUniversalTime() - epoch).TotalMilliseconds;
            lastSeen = Android.App.Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private)
                .GetLong("lastseen", d);
            items = data;
            ctx = context;
            hpProgressBar = new HPProgressBar(context);
            commonErrorMessage = CommonErrorMessages.Instance;

            try
            {
                var configRes = UtilMethods.GetConfigSettingsFromDevice();
                // If the config or any nested part is null, the exception is caught and logged,
                // and the flag keeps its default of true.
                if (configRes.ConfigurationDataset.UserProfile.UserContactAccessLevelCd == ctx.Resources.GetString(Resource.String.hp_FAMPortal))
                {
                    isPrintLeaseDocumentVisible = false;
                }
                else
                {
                    isPrintLeaseDocumentVisible = true;
                }
            }
            catch (Exception ex) { AppLoggerDroid.TrackErrorWithException(ctx, ex); }
            StrictMode.VmPolicy.Builder builder = new StrictMode.VmPolicy.Builder();
            StrictMode.SetVmPolicy(builder.Build());

        }

        /// <summary>
        /// Every view type inflates the same row layout. The theme colours are re-read on every
        /// call.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = null;

            int resourceLayout = Resource.Layout.DashboardList;

            itemView = LayoutInflater.From(parent.Context).Inflate(resourceLayout, parent, false);

            getColorGreen = ContextCompat.GetColor(ctx, Resource.Color.hp_green);
            green = new Android.Graphics.Color(getColorGreen);

            getColorRed = ContextCompat.GetColor(ctx, Resource.Color.hp_red);
            red = new Android.Graphics.Color(getColorRed);

            // The holder gets the two callbacks, which raise ItemClick and ItemLongClick.
            DashboardRecyclerViewAdapterViewHolder vh = new DashboardRecyclerViewAdapterViewHolder(itemView,
                OnClick,
                OnLongClick);
            return vh;
        }

        /// <summary>
        /// All binding runs inside one try, so an exception such as an unparseable timestamp is
        /// logged and the rest of that row is left as it was.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            try
            {
                var item = items[position];
                var holder = viewHolder as DashboardRecyclerViewAdapterViewHolder;
                holder.tv_action.Text = items[position].NextAction;

                // Invisible rather than Gone, so the row keeps the same layout when the action is
                // hidden.
                if ((items[position].NextAction == DashBoardCommon.PrintDocument) && !isPrintLeaseDocumentVisible)
                {
                    holder.tv_action.Visibility = ViewStates.Invisible;
                }
                else
                {
                    holder.tv_action.Visibility = ViewStates.Visible;
                }

                // A static switch that shows or removes the partner-name line for every row.
                if (DashBoardCommon.ShowThirdRow)
                {
                    holder.tv_description.Text = items[position].PartnerName;
                    holder.tv_description.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.tv_description.Visibility = ViewStates.Gone;
                }

                holder.tv_title.Text = items[position].CustomerName;
                
                holder.tv_firmquote.Text = items[position].Status + " " + UtilMethods.GetAmountWithCurrencySymbolandComma(items[position].RequestedDealAmount.ToString());

                // Both colours are set on every bind because holders are recycled. Text is red
                // when the action matches the localized "additional documents needed" label or the
                // status matches "declined", compared case-insensitively in the current culture;
                // otherwise it is green.
                if (items[position].NextAction.Equals
                    (UtilMethods.GetLocalValueDashboard(ctx.GetString(Resource.String.hp_additional_documents_needed)), StringComparison.CurrentCultureIgnoreCase)
                    || items[position].Status.Equals(UtilMethods.GetLocalValueDashboard(ctx.GetString(Resource.String.hp_declined)),StringComparison.CurrentCultureIgnoreCase))
                {
                    holder.tv_firmquote.SetTextColor(red);
                    holder.tv_action.SetTextColor(red);
                }
                else
                {
                    holder.tv_firmquote.SetTextColor(green);
                    holder.tv_action.SetTextColor(green);
                }

                // The divider is shown only when there is action text to separate.
                if (items[position].NextAction.Length>0)
                {
                    holder.deviderView.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.deviderView.Visibility = ViewStates.Invisible;
                }

                // The server timestamp is parsed with the fixed server format, treated as
                // device-local time, converted to an instant, and measured in milliseconds from
                // local midnight on 1 Jan 1970 so it can be compared with lastSeen.
                string timestamp = items[position].StatusUpdateTimestamp;

                var updatedtime = DateTime.ParseExact(timestamp,HPUtilMethods.ServerDateFormat, System.Globalization.CultureInfo.InvariantCulture);;
                DateTimeOffset updatedOffset = (DateTimeOffset)DateTime.SpecifyKind(updatedtime, DateTimeKind.Local);

                DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
                long updatedts = (long)(updatedOffset.ToUniversalTime() - (DateTimeOffset)origin).TotalMilliseconds;

                // Rows updated after lastSeen show the dot. Any row that is not newer also clears
                // the static ShowBadge flag.
                if(updatedts > lastSeen)
                {
                    holder.iv_radio.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.iv_radio.Visibility = ViewStates.Invisible;
                    ShowBadge = false;
                }

                var height = holder.ItemView.Height;

                #region PayOff onclick
                // Holders are reused, so the handler is attached only once per holder. It reads
                // AdapterPosition and the current action text at click time, which keeps it acting
                // on whichever row the holder shows now.
                if (!holder.tv_action.HasOnClickListeners)
                {
                    holder.tv_action.Click += (sender, e) =>
                    {
                        CommonClass.CustomerName = items[viewHolder.AdapterPosition].CustomerName;
                        GetDealStatusList deal = items[viewHolder.AdapterPosition];
                        MainActivity activity = (MainActivity)ctx;

                        // Chooses the flow by comparing the displayed action text with each
                        // localized label, case-insensitively.
                        if (holder.tv_action.Text.Equals
                           (UtilMethods.GetLocalValueDashboard(ctx.GetString(Resource.String.hp_request_payoff)), StringComparison.CurrentCultureIgnoreCase))
                        {
                            AppLoggerDroid.GetEvent(ctx, TAG, ctx.Resources.GetString(Resource.String.hp_GetEvent_Request_Payoff));
                            Returnresponse(deal.RequestedDealAmount, deal.ApplicationRef, deal.PartnerId);
                        }
                        else if (holder.tv_action.Text.Equals
                             (UtilMethods.GetLocalValueDashboard(ctx.GetString(Resource.String.hp_additional_documents_needed)), StringComparison.CurrentCultureIgnoreCase))
                        {
                            // CheckPermissionCamera returns true when the camera permission is not
                            // granted. In that case this tap only requests the permission and does
                            // not open the documents screen.
                            if (CheckPermissionCamera())
                            {
                                ActivityCompat.RequestPermissions((Android.App.Activity)ctx, new String[] { Android.Manifest.Permission.Camera },
                                CameraPermission);
                            }
                            else
                            {
                                AppLoggerDroid.GetEvent(ctx, TAG, ctx.Resources.GetString(Resource.String.hp_GetEvent_Additional_documents_needed));
                                AdditionalDocPagerFragment pagerFragment = new AdditionalDocPagerFragment(deal.ApplicationRef,deal.PartnerId);
                                // Replaces the main container and pushes the transaction on the
                                // back stack under the MoreInfo name, so Back returns to the
                                // dashboard.
                                activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frame_container, pagerFragment).AddToBackStack(DashBoardCommon.MoreInfo).Commit();
                                // Resets the shared firm-quote flags and product lists so later
                                // quote screens do not start from a previous deal's state.
                                CommonClass.ShowConfigDataOnGenerateFirmQuote = false;
                                CommonClass.IsQuoteList = false;
                                CommonClass.IsFirmQuoteInEditState = false;
                                CommonClass.FAMPartnerId = deal.PartnerId;
                                CommonClass.Addproducts_response = null;
                                FirmQuoteAddproductFragment.addproductarraylist = new List<AddProductDetails>();
                                CommonClass.IsGenerateFirmquote = false;
                                CommonClass.IsFirmQuoteTwoApiCall = false;
                                CreditAppCommon.SetQQApplyCredit = false;
                            }
                        }
                        else if (holder.tv_action.Text.Equals
                             (UtilMethods.GetLocalValueDashboard(ctx.GetString(Resource.String.hp_quote_list)), StringComparison.CurrentCultureIgnoreCase))
                        {
                            CommonClass.FAMPartnerId = deal.PartnerId;
                            // Not awaited: the click returns at once, and QuoteListClicked catches
                            // its own exceptions.
                            QuoteListClicked(deal.ApplicationRef, activity, deal);
                        }
                        else if (holder.tv_action.Text.Equals
                             (UtilMethods.GetLocalValueDashboard(ctx.GetString(Resource.String.hp_print_Document)), StringComparison.CurrentCultureIgnoreCase))
                        {
                            string AppId = deal.ApplicationRef.ToString();
                            long Quoteid = 0;
                            // When UtilMethods.CheckPermission returns true, both storage
                            // permissions are requested under code WriteExternalStorage (2).
                            // Otherwise the document is fetched straight away. The flag resets
                            // below run in either case.
                            if (UtilMethods.CheckPermission(ctx))
                            {
                                ActivityCompat.RequestPermissions((Android.App.Activity)ctx, new String[] { Android.Manifest.Permission.ReadExternalStorage,
                                    Android.Manifest.Permission.WriteExternalStorage }, WriteExternalStorage);
                            }
                            else
                            {
                                AppLoggerDroid.GetEvent(ctx, TAG, ctx.Resources.GetString(Resource.String.hp_GetEvent_PrintDocument));
                                CommonClass.FAMPartnerId = deal.PartnerId;
                                getViewBLADocument(Quoteid, AppId);
                            }
                            CommonClass.ShowConfigDataOnGenerateFirmQuote = false;
                            CommonClass.IsQuoteList = false;
                            CommonClass.IsFirmQuoteInEditState = false;
                            CommonClass.FAMPartnerId = deal.PartnerId;
                            CommonClass.Addproducts_response = null;
                            FirmQuoteAddproductFragment.addproductarraylist = new List<AddProductDetails>();
                            CommonClass.IsGenerateFirmquote = false;
                            CommonClass.IsFirmQuoteTwoApiCall = false;
                            CreditAppCommon.SetQQApplyCredit = false;
                        }
                    };
                }
                #endregion
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }

        /// <summary>
        /// Inverted sense: true means the camera permission is missing.
        /// </summary>
        private bool CheckPermissionCamera()
        {
            bool result = ContextCompat.CheckSelfPermission(ctx, Android.Manifest.Permission.Camera) != Android.Content.PM.Permission.Granted;
            return result;
        }

        /// <summary>
        /// Goto quote list
        /// </summary>
        /// <param name="crediAppID"></param>
        /// <returns></returns>
        private async Task<string> QuoteListClicked(long crediAppID, MainActivity mainActivity, GetDealStatusList deal)
        {
            try
            {
                AppLoggerDroid.GetEvent(ctx, TAG, ctx.Resources.GetString(Resource.String.hp_GetEvent_Quote_List));
                UtilMethods.ResetTimer(ctx);
                hpProgressBar.ShowProgress((MainActivity)ctx, UtilMethods.GetLocalizationString(ctx.GetString
                    (Resource.String.hp_loading), ctx.GetString(Resource.String.hp_common_please_wait)), false);
                //A retry loop, incase re authentication fails
                do
                {
                    FirmQuotePricingRequest getQuoteRequest = new FirmQuotePricingRequest();
                    ConfigSettingsResponse configRes = UtilMethods.GetConfigSettingsFromDevice();

                    // Refreshes transactionDetail from stored config before it is placed in the
                    // request.
                    getConfigResponse();
                    getQuoteRequest = new FirmQuotePricingRequest
                    {
                        TransactionDetail = transactionDetail,
                        GetSavedPricingRequest = new GetSavedPricingRequest
                        {
                            CreditApplicationID = crediAppID,
                            SourceEntryPerson = UtilMethods.GetSourceEntryPerson()
                        }
                    };
                    Uri uri = new Uri(SellaRen.GetSavedFirmQuotesUri);
                    var cookieContainer = UtilMethods.GetCookiesFromDevice(uri);
                    var service = new FirmQuoteService();
                    AppLoggerDroid.ServicePayload(ctx.Resources.GetString(Resource.String.hp_postCreditApplication), getQuoteRequest, ctx);
                    FirmQuotePricingResponse getQuoteResponse = await service.GetSavedFirmQuotesPricing(getQuoteRequest, cookieContainer);
                    if (getQuoteResponse != null)
                    {
                        // On a failed result, the error text built from TransactionResult decides
                        // the outcome. If it is empty, the method stops quietly. If it is not, it
                        // falls back to fetching products.
                        if (!getQuoteResponse.TransactionResult.ResultSuccess)
                        {

                            hpProgressBar.DismissProgres();
                            string message = UtilMethods.GetValidationText_ErrorMessages(ctx, getQuoteResponse.TransactionResult);

                            if (string.IsNullOrEmpty(message))
                            { break; }
                            quoteList = null;
                            AppLoggerDroid.GetEvent(ctx, TAG, ctx.Resources.GetString(Resource.String.hp_GetEvent_Request_Payoff_Calling));
                            Returnresponse(deal.RequestedDealAmount, deal.ApplicationRef, deal.PartnerId);
                        }
                        else
                        {
                            hpProgressBar.DismissProgres();
                            // Kept in a static on FirmQuoteItemAdapter so the quote screens can
                            // refer to this pricing request.
                            FirmQuoteItemAdapter.pricingRequestID = (long)getQuoteResponse.GetSavedPricingResponseDetail.PricingRequestId;
                            quoteList = getQuoteResponse.GetSavedPricingResponseDetail.LeasePaymentOptions;
                            if (quoteList.Count > 0)
                            {
                                NavigaetToQuoteList(mainActivity, deal);

                            }
                            else
                            {
                                quoteList = null;
                                AppLoggerDroid.GetEvent(ctx, TAG, ctx.Resources.GetString(Resource.String.hp_GetEvent_Request_Payoff_Calling));
                                Returnresponse(deal.RequestedDealAmount, deal.ApplicationRef, deal.PartnerId);
                            }
                        }
                        // Any non-null response ends the loop, whatever its result.
                        break;
                    }
                    else
                    {
                        hpProgressBar.DismissProgres();
                        // A null response while already authenticated is treated as a server error
                        // and ends the loop. Otherwise one re-authentication is tried. If it
                        // succeeds, isAuthenticated becomes true and the loop retries once, and a
                        // second null response then hits the branch above. So there is at most one
                        // retry.
                        if (SellaRen.isAuthenticated)
                        {
                            commonErrorMessage.ShowErrorAlertDialog(ctx, UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.hp_common_generic_error), ctx.Resources.GetString(Resource.String.hp_common_serverErrorMessage)), false);
                            break;
                        }

                        UtilMethods utilMethods = new UtilMethods();
                        SellaRen.isAuthenticated = await utilMethods.ReAuthenticate();
                        if (!SellaRen.isAuthenticated)
                        {
                            commonErrorMessage.ShowErrorAlertDialog(ctx, UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.hp_common_generic_error), ctx.Resources.GetString(Resource.String.hp_common_serverErrorMessage)), false);
                        }
                    }

                } while (SellaRen.isAuthenticated);
            }
            catch (Exception ex)
            {
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
            return "";
        }

        /// <summary>
        /// async void, so callers cannot await it and all failures are handled inside. Error text
        /// from validation, server failures or exceptions is collected in ErrorMessage and shown in
        /// one dialog at the end.
        /// </summary>
        public async void getViewBLADocument(long QuoteId, string AppId)
        {
            try
            {
                UtilMethods.ResetTimer(ctx);
                string ErrorMessage = "";
                ViewBLADocumentService viewBLADocumentService = new ViewBLADocumentService();
                ViewBLADocumentRequest viewBLADocumentRequest = new ViewBLADocumentRequest();
                // Refreshes both transactionDetail and sourceEntryPerson, which the next two lines
                // copy into the request.
                getConfigResponse();
                viewBLADocumentRequest.TransactionDetail = transactionDetail;
                viewBLADocumentRequest.RequestDetails.SourceEntryPerson = sourceEntryPerson;
                viewBLADocumentRequest.RequestDetails.CreditAppID = AppId;
                Uri uri = new Uri(SellaRen.ViewBLADocumentUri);
                try
                {
                    hpProgressBar.ShowProgress((MainActivity)ctx, "", false);
                    do
                    {
                        var cookieContainer = UtilMethods.GetCookiesFromDevice(uri);
                        AppLoggerDroid.ServicePayload(ctx.Resources.GetString(Resource.String.hp_getViewBLADocumentRequest), viewBLADocumentRequest, ctx);
                        ViewBLADocumentResponse response = await viewBLADocumentService.getViewBLADocument(viewBLADocumentRequest, cookieContainer);
                        if (response != null)
                        {
                            if (response.TransactionResult.ResultSuccess)
                            {
                                byte[] documentByte = response.FileDetails.FileContent;
                                String fileName = response.FileDetails.FileName;
                                string extStorageDirectory = global::Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                                // The base directory gets exactly one trailing slash so the prefix
                                // check below cannot match a sibling folder that shares the same
                                // name prefix.
                                string baseDirectory = System.IO.Path.GetFullPath(extStorageDirectory).TrimEnd('/') + "/";
                                // GetFullPath resolves "." and ".." segments. For example,
                                // "a/../doc.pdf" resolves to base/doc.pdf and passes, while
                                // "../doc.pdf" resolves outside the base and is rejected. The
                                // exception becomes ErrorMessage through the inner catch.
                                string filepath = System.IO.Path.GetFullPath(extStorageDirectory + "/" + fileName);
                                if (!filepath.StartsWith(baseDirectory, StringComparison.Ordinal))
                                {
                                    throw new System.IO.IOException("Invalid file name: " + fileName);
                                }
                                // WriteAllBytes replaces any existing file with the same name.
                                System.IO.File.WriteAllBytes(filepath, documentByte);
                                var file = new Java.IO.File(filepath);
                                file.SetReadable(true);

                                var pdfpath = Android.Net.Uri.FromFile(file);
                                var docExtension = MimeTypeMap.GetFileExtensionFromUrl(Android.Net.Uri.FromFile(file).ToString());
                                var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(docExtension);
                                Intent i;
                                i = new Intent(Intent.ActionView);
                                i.AddFlags(ActivityFlags.NewTask);
                                i.AddFlags(ActivityFlags.GrantReadUriPermission);
                                i.AddFlags(ActivityFlags.GrantWriteUriPermission);
                                // The data type is always set to application/pdf. The chooser lets
                                // the user pick a viewer, and the grant flags pass URI access to
                                // it.
                                i.SetDataAndType(pdfpath, "application/pdf");

                                Intent chooser = Intent.CreateChooser(i, "Open File");
                                ctx.StartActivity(chooser);
                            }
                            else
                            {
                                // Each validation text is appended followed by a newline, so the
                                // dialog lists one message per line.
                                foreach (var validation in response.TransactionResult.Validation)
                                    ErrorMessage = ErrorMessage + validation.ValidationText + "\n";
                            }
                            // Any non-null response ends the retry loop; null responses follow the
                            // same single re-authentication retry used in QuoteListClicked.
                            break;
                        }
                        else
                        {
                            if (SellaRen.isAuthenticated)
                            {
                                ErrorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.hp_common_generic_error), ctx.Resources.GetString(Resource.String.hp_common_serverErrorMessage));
                                break;
                            }

                            UtilMethods utilMethods = new UtilMethods();
                            SellaRen.isAuthenticated = await utilMethods.ReAuthenticate();
                            if (!SellaRen.isAuthenticated)
                            {
                                ErrorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.hp_common_generic_error), ctx.Resources.GetString(Resource.String.hp_common_serverErrorMessage));
                            }
                        }

                    } while (SellaRen.isAuthenticated);
                    // Reached after success, an error break, or a failed re-authentication. The
                    // progress dialog is closed before any error dialog is shown.
                    hpProgressBar.DismissProgres();
                }
                catch (Exception ex)
                {
                    ErrorMessage = ex.Message;
                    AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    hpProgressBar.DismissProgres();
                }
                if (!string.IsNullOrEmpty(ErrorMessage))
                {
                    commonErrorMessage.ShowErrorAlertDialog(ctx, ErrorMessage, false);
                }
            }

            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
                hpProgressBar.DismissProgres();
            }
        }


        /// <summary>
        /// To get config response
        /// </summary>
        public void getConfigResponse()
        {
            try
            {
                ConfigSettingsResponse configRes = UtilMethods.GetConfigSettingsFromDevice();

                if (configRes != null)
                {
                    if (configRes.TransactionDetail != null)
                    {
                        // This assigns the config's own TransactionDetail object by reference, so
                        // the PartnerSupplierId set below is written onto that same object.
                        transactionDetail = configRes.TransactionDetail;
                    }

                    if (configRes.ConfigurationDataset != null && configRes.ConfigurationDataset.UserProfile != null)
                    {
                        UserProfile userProfile = configRes.ConfigurationDataset.UserProfile;
                        if (userProfile != null)
                        {
                            // The partner supplier ID is recomputed from the user profile on every
                            // refresh.
                            transactionDetail.PartnerSupplierId = UtilMethods.GetFamPartnerId_forFAM(Android.App.Application.Context, userProfile, null);
                            countrycode = string.IsNullOrEmpty(userProfile.UserCountryCode) ? "" : userProfile.UserCountryCode;
                        }
                    }
                    sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }

        /// <summary>
        /// Raises the event only when something has subscribed.
        /// </summary>
        void OnClick(DashboardRecyclerViewAdapterClickEventArgs args)
        {
            ItemClick?.Invoke(this, args);
        }
        void OnLongClick(DashboardRecyclerViewAdapterClickEventArgs args)
        {
            ItemLongClick?.Invoke(this, args);
        }

        /// <summary>
        /// Sets the statics the firm-quote pager reads, then opens it. Commit only schedules the
        /// transaction on the main thread, so the flags set after it are already in place when the
        /// fragment starts.
        /// </summary>
        public void GenerateFirmQuoteValues(decimal RequestedDealAmount, int ApplicationRef, string PartnerId)
        {
            MainActivity activity = (MainActivity)ctx;
            CommonClass.RequestedDealAmount = RequestedDealAmount;//for setting the customer credit profile's TotalAmountRequest
            // Making menu group 0 non-checkable leaves no bottom-navigation item highlighted while
            // the firm-quote screens are shown.
            activity.bottom_navigation.Menu.SetGroupCheckable(0, false, true);
            FirmQuoteAddproductFragment.creditAppId = ApplicationRef;
            FirmquoteFragment.CreditApplicationId = ApplicationRef;
            FirmquoteFragment.PartenerSuppliedId = PartnerId;
            FirmquotepagerFragment pagerFragment = new FirmquotepagerFragment();
            activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frame_container, pagerFragment).AddToBackStack(DashBoardCommon.GenerateFirmQuote).Commit();
            CommonClass.ShowConfigDataOnGenerateFirmQuote = true;
            CommonClass.IsQuoteList = false;
            CommonClass.IsFirmQuoteInEditState = false;
            CommonClass.FAMPartnerId = PartnerId;
            CommonClass.IsFQCalculate = false;
            FirmQuoteAddproductFragment.addproductarraylist = new List<AddProductDetails>();
            CommonClass.IsGenerateFirmquote = true;
            CommonClass.IsFirmQuoteTwoApiCall = false;
            CreditAppCommon.SetQQApplyCredit = false;
        }

        /// <summary>
        /// To get the products’ details from the dot net api
        /// </summary>
        /// <param name="RequestedDealAmount"></param>
        /// <param name="ApplicationRef"></param>
        /// <returns></returns>
        public async Task<string> Returnresponse(decimal RequestedDealAmount, int ApplicationRef, string PartnerId)
        {
            try
            {
                UtilMethods.ResetTimer(ctx);
                hpProgressBar.ShowProgress((MainActivity)ctx, "", false);
                CommonClass.FAMPartnerId = PartnerId;
                if (UtilMethods.IsNetworkAvailable(ctx))
                {
                    var service = new FirmQuoteService();
                    List<ProductListDetail> productListDetail = new List<ProductListDetail>();

                    getConfigResponse();

                    FirmQuoteProductRequest firmQuoteProductRequest = new FirmQuoteProductRequest
                    {
                        TransactionDetail = transactionDetail,
                        UserName = "",
                        CountryCodeIso2 = countrycode,
                        SourceEntryPerson = sourceEntryPerson
                    };
                    Uri uri = new Uri(SellaRen.firmquoteProductListUri);
                    var cookieContainer = UtilMethods.GetCookiesFromDevice(uri);
                    FirmQuoteProductResponse firmQuoteProductResponse = new FirmQuoteProductResponse();
                    AppLoggerDroid.ServicePayload(ctx.Resources.GetString(Resource.String.hp_calculateFirmQuote), firmQuoteProductRequest, ctx);
                    firmQuoteProductResponse = await service.GetProducts(firmQuoteProductRequest, cookieContainer);
                    if (firmQuoteProductResponse != null)
                    {
                        // A successful result with a null or empty product list is treated as a
                        // product error, not a success.
                        if (firmQuoteProductResponse.TransactionResult.ResultSuccess && firmQuoteProductResponse.ProductListDetails != null && firmQuoteProductResponse.ProductListDetails.Count > 0)
                        {
                            // Clears any saved quote options so the screens that follow see that
                            // no quote list is in use.
                            quoteList = null;
                            productListDetail = firmQuoteProductResponse.ProductListDetails;
                            CommonClass.Addproducts_response = productListDetail;
                            GenerateFirmQuoteValues(RequestedDealAmount, ApplicationRef, PartnerId);
                        }
                        else
                        {
                            commonErrorMessage.ShowErrorAlertDialog(ctx, UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.hp_add_products_generic_error), ctx.Resources.GetString(Resource.String.hp_add_products_validation_error)), false);
                        }
                    }
                    else
                    {
                        commonErrorMessage.ShowErrorAlertDialog(ctx, UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.hp_common_generic_error), ctx.Resources.GetString(Resource.String.hp_common_serverErrorMessage)), false);
                    }
                }
                else
                {
                    commonErrorMessage.ShowErrorAlertDialog(ctx, UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.hp_global_network_error), ctx.Resources.GetString(Resource.String.hp_network_error_text)), false);
                }
                hpProgressBar.DismissProgres();
                return null;
            }
            catch (Exception ex)
            {
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
                return null;
            }
        }

        /// <summary>
        /// Counts the caller's list; ItemCount is 0 for an empty list.
        /// </summary>
        public override int ItemCount
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Sets the quote-list flags, which differ from GenerateFirmQuoteValues mainly in
        /// IsQuoteList, IsFQCalculate and IsFirmQuoteTwoApiCall being true. It then opens the
        /// firm-quote pager with a "from" argument of "quotelist". Exceptions are logged, and
        /// navigation does not happen.
        /// </summary>
        private void NavigaetToQuoteList(MainActivity mainActivity, GetDealStatusList deal)
        {
            try
            {
                FirmQuoteAddproductFragment.creditAppId = deal.ApplicationRef;
                Firmquotethird.FirmtotalAmountThird = deal.RequestedDealAmount;//for refreshing with Amount entered at first screen 
                FirmquoteFragment.PartenerSuppliedId = deal.PartnerId;
                CommonClass.IsFQCalculate = true;
                CommonClass.RequestedDealAmount = deal.RequestedDealAmount;//for setting the customer credit profile's TotalAmountRequest
                CommonClass.FAMPartnerId = deal.PartnerId;
                CommonClass.ShowConfigDataOnGenerateFirmQuote = false;//to suppress the prepopulated data while frefreshing  data(Amount,Products)
                CommonClass.IsQuoteList = true;//to enable wizard in product
                CommonClass.IsFirmQuoteInEditState = false;
                CommonClass.Addproducts_response = null;
                FirmQuoteAddproductFragment.addproductarraylist = new List<AddProductDetails>();
                CommonClass.IsGenerateFirmquote = false;
                CommonClass.IsFirmQuoteTwoApiCall = true;//to know wether product changes refreshed from quote list
                CreditAppCommon.SetQQApplyCredit = false;
                CommonClass.isFQEdit = true;
                FirmquotepagerFragment firmquotepagerfragment = new FirmquotepagerFragment();
                mainActivity.bottom_navigation.Menu.SetGroupCheckable(0, false, true);
                Bundle bundle = new Bundle();
                bundle.PutString("from", "quotelist");
                firmquotepagerfragment.Arguments = bundle;
                mainActivity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frame_container, firmquotepagerfragment).AddToBackStack(DashBoardCommon.GenerateFirmQuote).Commit();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }
    }





}
