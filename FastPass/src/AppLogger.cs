/*
 * Static wrappers over App Center: initializeLogger starts the Analytics and Crashes services with
 * the given key, and the other two methods send named events and handled exceptions through those
 * services.
 */
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;

namespace FastPass
{
	public class AppLogger
	{
		public AppLogger()
		{
		}

		public static void initializeLogger(String appcenterKey) {
			AppCenter.Start(appcenterKey,
				   typeof(Analytics), typeof(Crashes));
		}

		public static void TrackEventWithDetails(String eventName, IDictionary<string, string> dictionary) {

			Analytics.TrackEvent(eventName, dictionary);
		}

		public static void TrackErrorWithException(Exception ex)
		{

			Crashes.TrackError(ex, null);
		}
	}
}
