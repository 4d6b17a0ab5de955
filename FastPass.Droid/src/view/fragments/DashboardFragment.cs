using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.dataadapters;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// Lists the user's deals of the last three months with each row's next action. The list is
    /// static so that DashBoardJobService can merge its later polls into it.
    /// </summary>
    public class DashboardFragment : Android.Support.V4.App.Fragment
    {
        public static List<GetDealStatusList> dashboararraylist = new List<GetDealStatusList>();
        View view;
        RecyclerView rv_dashboard;
        TextView tv_msgNoResults;
        MainActivity mainActivity;
        HPProgressBar hpProgressBar;
        CommonErrorMessages commonErrorMessages;

        public static DashboardFragment NewInstance(MainActivity mainActivity)
        {
            var dashboardFragment = new DashboardFragment { Arguments = new Bundle() };
            dashboardFragment.mainActivity = mainActivity;
            return dashboardFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.dashboard_fragment_layout, container, false);
            try
            {
                // A fragment the system recreated has no activity passed in.
                if (mainActivity == null)
                {
                    mainActivity = (MainActivity)Activity;
                }
                hpProgressBar = new HPProgressBar(Activity);
                commonErrorMessages = CommonErrorMessages.Instance;
                rv_dashboard = view.FindViewById<RecyclerView>(Resource.Id.rv_dashboard);
                tv_msgNoResults = view.FindViewById<TextView>(Resource.Id.tv_msgNoResults);
                rv_dashboard.SetLayoutManager(new LinearLayoutManager(Activity));
                mainActivity.tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.dashboard), Resources.GetString(Resource.String.Key_dashboard));

                // Once loaded in this session, the deals held (and merged by the background job)
                // show at once, and the server's list replaces them when it arrives.
                if (!CommonClass.load3MonthsData)
                {
                    ShowDeals();
                }
                GetDashBoardData();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            UtilMethods.ResetTimer(Activity);
            return view;
        }

        /// <summary>
        /// async void: exceptions are caught and logged here, server and network failures shown.
        /// Loads three months of deals, the request DashBoardJobService sends on its first poll.
        /// </summary>
        async void GetDashBoardData()
        {
            string errorMessage = "";
            try
            {
                if (UtilMethods.IsNetworkAvailable(Activity))
                {
                    hpProgressBar.ShowProgress(Activity, "", true);
                    DashboardResponse response = null;
                    // Retries only after a null response led to a successful re-authentication.
                    do
                    {
                        DashboardServiceBackground service = new DashboardServiceBackground();
                        DashboardRequest request = GetDashboardRequest();
                        AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.API_GetDealStatus), request, Activity);
                        CookieContainer cookieContainer = UtilMethods.GetCookiesFromDevice(new Uri(SellaRen.DashboardUri));
                        response = await service.loadDashboardAsync(request, cookieContainer);
                        if (response != null || SellaRen.isAuthenticated)
                        {
                            break;
                        }
                        UtilMethods utilMethods = new UtilMethods();
                        SellaRen.isAuthenticated = await utilMethods.ReAuthenticate();
                    } while (SellaRen.isAuthenticated);
                    hpProgressBar.DismissProgres();

                    if (response == null)
                    {
                        errorMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.hp_common_generic_error), Resources.GetString(Resource.String.hp_common_serverErrorMessage));
                    }
                    else if (!response.TransactionResult.ResultSuccess)
                    {
                        errorMessage = UtilMethods.GetValidationText_ErrorMessages(Activity, response.TransactionResult);
                    }
                    else
                    {
                        dashboararraylist = GetShownDeals(response.GetDealStatusList ?? new List<GetDealStatusList>());
                        // From now on the background job asks only for the last minutes and merges.
                        CommonClass.load3MonthsData = false;
                        ShowDeals();
                        // The adapter has read the previous visit's time to mark newer deals; this
                        // visit's time is kept for the next one and for the job's notification.
                        var editor = Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private).Edit();
                        editor.PutLong("lastseen", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
                        editor.Apply();
                    }
                }
                else
                {
                    errorMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.hp_global_network_error), Resources.GetString(Resource.String.hp_network_error_text));
                }
            }
            catch (Exception ex)
            {
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            if (!string.IsNullOrEmpty(errorMessage))
            {
                commonErrorMessages.ShowErrorAlertDialog(Activity, errorMessage, false);
            }
        }

        /// <summary>
        /// Built as DashBoardJobService builds it: dates in UTC with FromDate now and ToDate three
        /// months back, and dealers asking by distributor.
        /// </summary>
        DashboardRequest GetDashboardRequest()
        {
            ConfigSettingsResponse configSettings = UtilMethods.GetConfigSettingsFromDevice();
            TransactionDetail transactionDetail = configSettings.TransactionDetail;
            if (Resources.GetString(Resource.String.role_hpdealer_configdata).CaseInsensitiveContains(UtilMethods.GetUserAccessLevelId_fromConfig()))
            {
                transactionDetail.PartnerSupplierId = 0;
                transactionDetail.DistributorId = configSettings.ConfigurationDataset.UserProfile.PhxSupplierId.Value;
            }
            return new DashboardRequest
            {
                TransactionDetail = transactionDetail,
                CreditApplicationInfo = new CreditApplicationInfo { CreditApplicationId = 0 },
                SourceEntryPerson = UtilMethods.GetSourceEntryPerson(),
                FromDate = DateTime.UtcNow.ToString(CommonClass.DashboardTimeFormat, CultureInfo.InvariantCulture),
                ToDate = DateTime.UtcNow.AddMonths(-3).ToString(CommonClass.DashboardTimeFormat, CultureInfo.InvariantCulture)
            };
        }

        /// <summary>
        /// Keeps the deals DashBoardJobService keeps: expired, withdrawn and edit-request deals are
        /// dropped, and of the rest only those whose next action is one of the four dashboard
        /// actions, or none, stay.
        /// </summary>
        List<GetDealStatusList> GetShownDeals(List<GetDealStatusList> deals)
        {
            string[] hiddenStatuses = { DashBoardCommon.Expired, DashBoardCommon.ExpiredES.ToUpper(), DashBoardCommon.ExpiredMX.ToUpper(),
                DashBoardCommon.WithDrawn, DashBoardCommon.WithDrawnES.ToUpper(), DashBoardCommon.WithDrawnMX.ToUpper() };
            string[] shownActions = new[] { Resource.String.next_status_doc, Resource.String.next_status_sign, Resource.String.next_status_operation, Resource.String.next_status_decision }
                .Select(id => UtilMethods.GetLocalValueDashboard(GetString(id)).ToUpper()).ToArray();
            return deals.Where(item => !hiddenStatuses.Any(status => item.Status.Trim().ToUpper().Contains(status))
                && !item.NextAction.Trim().ToUpper().Contains(DashBoardCommon.EditRequest.ToUpper())
                && (item.NextAction == string.Empty || shownActions.Contains(item.NextAction.ToUpper()))).ToList();
        }

        void ShowDeals()
        {
            rv_dashboard.SetAdapter(new DashboardRecyclerViewAdapter(dashboararraylist, Activity));
            tv_msgNoResults.Visibility = dashboararraylist.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
