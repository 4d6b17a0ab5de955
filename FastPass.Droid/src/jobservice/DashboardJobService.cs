/*
 * A scheduled background job checks the dashboard service for deal status changes and keeps the
 * dashboard list current. OnStartJob loads the stored last-seen time into lastSeen and, when a
 * network is present, starts GetDashBoardData, which fetches through ReturnresponseAsync and
 * compares each deal timestamp against lastSeen. When any deal is newer, the user is told: by a
 * system notification if the app is in the background, or by a broadcast if it is in the
 * foreground. The returned deals are then merged into DashboardFragment's static list, which the
 * job shares with the UI, and closed or non-actionable deals are filtered out. JobFinished is
 * called at the end whether the fetch succeeded or failed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.App.Job;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Support.V4.App;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.fragments;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.jobservice
{
	[Service(Label = "FastPass.Droid.jobservice.DashBoardService", Permission = "android.permission.BIND_JOB_SERVICE")]
	public class DashBoardJobService : JobService
	{
		/// <summary>
		/// The channel is registered and notifications are built under this same ID; on Android O
		/// and later a notification posted to an unregistered channel is not shown.
		/// </summary>
		public static string CHANNEL_ID = "1";
		/// <summary>
		/// Epoch milliseconds read from preferences under "lastseen". The default of 0 makes any
		/// deal stamped after 1970 count as updated.
		/// </summary>
		private long lastSeen;

		/// <summary>
		/// Returning true tells the scheduler work continues after this method returns; the fetch
		/// runs asynchronously and calls JobFinished when it ends.
		/// </summary>
		public override bool OnStartJob(JobParameters jobParams)
		{
			CreateNotificationChannel();
			var pref = Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private);
			// This must be loaded before GetDashBoardData runs, because IsDealsUpdated compares
			// against it.
			lastSeen = pref.GetLong("lastseen", 0);
			// With no network the job does nothing and reports itself as finished.
			if (UtilMethods.IsNetworkAvailable(this))
			{
				// This is a fire-and-forget async void call; it reports completion itself through
				// JobFinished.
				GetDashBoardData(jobParams);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returning false tells the scheduler not to reschedule the job if it is stopped early.
		/// </summary>
		public override bool OnStopJob(JobParameters jobParams)
		{
			return false;
		}

		/// <summary>
		/// The notification opens MainActivity with extra "from"="login" and a parent back stack.
		/// It is posted under fixed ID 0, so a newer notification replaces an older one instead of
		/// stacking.
		/// </summary>
		private void ShowNotification()
		{
			var bundle = new Bundle();
			bundle.PutString("from", "login");
			var intent = new Intent(this, typeof(FastPass.Droid.view.activities.MainActivity));
			intent.PutExtras(bundle);
			var stackbuilder = Android.App.TaskStackBuilder.Create(this);
			stackbuilder.AddParentStack(Java.Lang.Class.FromType(typeof(FastPass.Droid.view.activities.MainActivity)));
			stackbuilder.AddNextIntent(intent);
			// Request code 0 with UpdateCurrent reuses one PendingIntent across calls and
			// refreshes its extras.
			var resulPendingIntent = stackbuilder.GetPendingIntent(0, PendingIntentFlags.UpdateCurrent);

			var builder = new NotificationCompat.Builder(this, CHANNEL_ID)
				.SetContentTitle("Belrorio")
				.SetContentIntent(resulPendingIntent)
				.SetContentText("Quote status updated")
				.SetSmallIcon(Resource.Drawable.push_notification_new);
			// The sound set here applies before Android O; from O on, the channel's settings
			// decide the sound.
			builder.SetSound((Android.Net.Uri)RingtoneManager.GetDefaultUri(RingtoneType.Notification));

			var notification = builder.Build();
			var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
			notificationManager.Notify(0, notification);

		}

		void CreateNotificationChannel()
		{
			if (Build.VERSION.SdkInt < BuildVersionCodes.O)
			{
				// Notification channels are new in API 26 (and not a part of the
				// support library). There is no need to create a notification
				// channel on older versions of Android.
				return;
			}

			var channelName = Resources.GetString(Resource.String.channel_name);
			var channelDescription = GetString(Resource.String.channel_description);
			var channel = new NotificationChannel(CHANNEL_ID, channelName, NotificationImportance.Default)
			{
				Description = channelDescription
			};

			var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
			notificationManager.CreateNotificationChannel(channel);
		}

		/// <summary>
		/// Exceptions cannot reach a caller of an async void method, so everything is caught here.
		/// JobFinished sits after the catch so the job is closed on success and on failure, with no
		/// reschedule requested.
		/// </summary>
		async void GetDashBoardData(JobParameters jobParams)
		{
			try
			{
				DashboardResponse objDash = await ReturnresponseAsync();

				if (objDash != null)
				{
					bool isItemupdated = IsDealsUpdated(objDash);
					if (isItemupdated)
					{
						// In the background the user gets a notification; in the foreground a
						// broadcast has MainActivity badge the Dashboard tab.
						if (isApplicationInTheBackground())
						{
							ShowNotification();
						}
						else
						{
							var intent = new Intent(CommonClass.BroadCastID);
							intent.PutExtra("notify", "1");
							SendBroadcast(intent);
						}
					}

					if (objDash.GetDealStatusList.Count > 0)
					{
						// In the five-minute mode, fresh deals replace entries with the same
						// ApplicationRef and go to the top in server order. For example, [A,B,C]
						// with response [D,B] becomes [A,C], then [B,A,C], then [D,B,A,C].
						if (!CommonClass.load3MonthsData)
						{
							foreach (var item in objDash.GetDealStatusList)
							{
								var found =
									DashboardFragment.dashboararraylist.Where(dm => dm.ApplicationRef == item.ApplicationRef)
										.FirstOrDefault();
								if (found != null)
									DashboardFragment.dashboararraylist.Remove(found);
							}
							for (var i = objDash.GetDealStatusList.Count - 1; i >= 0; i--)
							{
								DashboardFragment.dashboararraylist.Insert(0, objDash.GetDealStatusList[i]);
							}
						}
						else DashboardFragment.dashboararraylist = objDash.GetDealStatusList;

						// Iterating over a ToList snapshot lets items be removed from the real
						// list inside the loop.
						foreach (var item in DashboardFragment.dashboararraylist.ToList())
						{
							// Deals whose trimmed, upper-cased status contains an expired or
							// withdrawn marker are dropped, as are those whose next action
							// contains the edit-request marker.
							if (item.Status.Trim().ToUpper().Contains(DashBoardCommon.Expired)
								|| item.Status.Trim().ToUpper().Contains(DashBoardCommon.ExpiredES.ToUpper()) || item.Status.Trim().ToUpper().Contains(DashBoardCommon.ExpiredMX.ToUpper())
								|| item.Status.Trim().ToUpper().Contains(DashBoardCommon.WithDrawn)
								|| item.Status.Trim().ToUpper().Contains(DashBoardCommon.WithDrawnES.ToUpper()) || item.Status.Trim().ToUpper().Contains(DashBoardCommon.WithDrawnMX.ToUpper())
								|| item.NextAction.Trim().ToUpper().Contains(DashBoardCommon.EditRequest.ToUpper()))
							{
								DashboardFragment.dashboararraylist.Remove(item);
							}
							// Only deals whose next action matches one of four localized statuses
							// (case-insensitively) or is empty are kept.
							if (!(item.NextAction.ToUpper() == UtilMethods.GetLocalValueDashboard(GetString(Resource.String.next_status_doc)).ToUpper()
							|| item.NextAction.ToUpper() == UtilMethods.GetLocalValueDashboard(GetString(Resource.String.next_status_sign)).ToUpper()
							|| item.NextAction.ToUpper() == UtilMethods.GetLocalValueDashboard(GetString(Resource.String.next_status_operation)).ToUpper()
								|| item.NextAction.ToUpper() == UtilMethods.GetLocalValueDashboard(GetString(Resource.String.next_status_decision)).ToUpper()
								|| item.NextAction == string.Empty))
							{
								DashboardFragment.dashboararraylist.Remove(item);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this, ex);
			}
			JobFinished(jobParams, false);
		}

		/// <summary>
		/// Each timestamp is parsed with the server format, and its universal time is converted to
		/// epoch milliseconds. The method returns true at the first deal newer than lastSeen. For
		/// example, lastSeen 5,000 and a deal at 6,000 gives true. An empty list gives false.
		/// </summary>
		private bool IsDealsUpdated(DashboardResponse objDash)
		{
			bool response = false;
			foreach (GetDealStatusList item in objDash.GetDealStatusList)
			{
				// ParseExact gives an unspecified-kind value, which ToUniversalTime treats as
				// local time. A format mismatch throws and is caught by GetDashBoardData, which
				// then skips both the notification and the merge.
				DateTime timestamp = DateTime.ParseExact(item.StatusUpdateTimestamp, HPUtilMethods.ServerDateFormat, CultureInfo.InvariantCulture);

				var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
				var time2 = (long)(timestamp.ToUniversalTime() - epoch).TotalMilliseconds;


				if (time2 > lastSeen)
				{
					response = true;
					break;
				}
				else
					response = false;
			}
			return response;
		}


		/// <summary>
		/// Each pass rebuilds the request and reads the cookies again. A pass stops when a response
		/// arrives or the authenticated flag is already set. Otherwise the method re-authenticates
		/// and loops only if that succeeded, so at most two requests are made. On an exception, it
		/// returns whatever was last assigned.
		/// </summary>
		public async Task<DashboardResponse> ReturnresponseAsync()
		{
			DashboardResponse returresponseobjDash = new DashboardResponse();

			try
			{
				do
				{
					DashboardServiceBackground service = new DashboardServiceBackground();

					Uri apiUri = new Uri(SellaRen.DashboardUri);

					CookieContainer cookieContainer = UtilMethods.GetCookiesFromDevice(apiUri);

					string sessionToken = Application.Context.GetSharedPreferences(SellaRen.CookieData, FileCreationMode.Private).GetString("sessionTk", "");

					// The window runs backwards from now. For example, at 10:00 UTC the
					// five-minute mode sends 09:55 as ToDate. Values use the 12-hour clock with
					// AM/PM in the invariant culture.
					string fromDate = DateTime.Now.ToUniversalTime().ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
					string toDate;

					if (CommonClass.load3MonthsData) toDate = DateTime.UtcNow.AddMonths(-3).ToUniversalTime().ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
					else toDate = DateTime.UtcNow.AddMinutes(-5).ToUniversalTime().ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);

					ConfigSettingsResponse objConfigData = UtilMethods.GetConfigSettingsFromDevice();
					TransactionDetail td_objConfig = objConfigData.TransactionDetail;
					string AccessLevel = UtilMethods.GetUserAccessLevelId_fromConfig();

					// For a user whose access level appears in the configured role string, the
					// partner supplier ID is cleared and the distributor ID is taken from the
					// profile.
					if (this.Resources.GetString(Resource.String.role_hpdealer_configdata).CaseInsensitiveContains(AccessLevel))
					{
						td_objConfig.PartnerSupplierId = 0;
						td_objConfig.DistributorId = objConfigData.ConfigurationDataset.UserProfile.PhxSupplierId.Value;
					}

					DashboardRequest requestvalue_dash = new DashboardRequest()
					{
						TransactionDetail = td_objConfig,
						CreditApplicationInfo = new CreditApplicationInfo() { CreditApplicationId = 0 },
						SourceEntryPerson = new SourceEntryPerson()
						{
							FirstName = objConfigData.ConfigurationDataset.UserProfile.UserFirstName,
							LastName = objConfigData.ConfigurationDataset.UserProfile.UserLastName,
							Email = objConfigData.ConfigurationDataset.UserProfile.Email,
							Phone = objConfigData.ConfigurationDataset.UserProfile.UserPhoneNumber
						},
						FromDate = fromDate,
						ToDate = toDate
					};

					returresponseobjDash = await service.loadDashboardAsync(requestvalue_dash, cookieContainer);

					// A null response while already authenticated stops the loop too, and null is
					// returned.
					if (returresponseobjDash != null || SellaRen.isAuthenticated)
						break;

					else
					{
						UtilMethods dm = new UtilMethods();
						// The re-authentication result also drives the loop condition; a failure
						// ends the loop with a null response.
						SellaRen.isAuthenticated = await dm.ReAuthenticate();
					}
				} while (SellaRen.isAuthenticated);
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this, ex);
			}
			return returresponseobjDash;
		}

		/// <summary>
		/// GetMyMemoryState fills in this process's importance. Anything below Foreground,
		/// including merely visible, counts as background.
		/// </summary>
		private bool isApplicationInTheBackground()
		{
			bool resultValue = false;
			var myProcess = new ActivityManager.RunningAppProcessInfo();
			ActivityManager.GetMyMemoryState(myProcess);
			resultValue = myProcess.Importance != Importance.Foreground;

			return resultValue;
		}
	}

	public class AlarmTriggerService
	{
		public static int MILLIS_PER_SECOND = 1000;
		public static int SECONDS_PER_MINUTE = 60;
		public static int MILLIS_PER_MINUTE = MILLIS_PER_SECOND * SECONDS_PER_MINUTE; // 60,000
		public static int SYNC_START_DELAY = 2 * MILLIS_PER_SECOND;
		/// <summary>
		/// 5 × 60,000 = 300,000 ms; the start delay above is 2 × 1,000 = 2,000 ms.
		/// </summary>
		public static int SYNC_INTERVAL = 5 * MILLIS_PER_MINUTE;

		public AlarmTriggerService()
		{
		}

		public static void start(Context context)
		{
			System.Threading.Timer timer = new System.Threading.Timer((e) =>
			{
			}, null, SYNC_START_DELAY, SYNC_INTERVAL);

		}
	}
}
