// Stands in for Microsoft.AppCenter (AppCenter, Analytics, Crashes): that package is not served on NuGet
// here. It sends nothing anywhere; it keeps what it is sent so a run or a test can read it back.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <summary>
        /// The app secret of the last Start, or null before it.
        /// </summary>
        public static string AppSecret { get; private set; }

        /// <summary>
        /// The services named by the last Start.
        /// </summary>
        public static List<Type> Services { get; } = new List<Type>();

        public static void Start(string appSecret, params Type[] services)
        {
            lock (Services)
            {
                AppSecret = appSecret;
                Services.Clear();
                Services.AddRange(services ?? new Type[0]);
            }
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Every tracked event, oldest first: its name and its properties (null when none were given).
        /// </summary>
        public static List<KeyValuePair<string, IDictionary<string, string>>> Events { get; } = new List<KeyValuePair<string, IDictionary<string, string>>>();

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            lock (Events)
            {
                Events.Add(new KeyValuePair<string, IDictionary<string, string>>(name, properties));
            }
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        /// <summary>
        /// Every tracked error, oldest first: the exception and its properties (null when none were given).
        /// </summary>
        public static List<KeyValuePair<Exception, IDictionary<string, string>>> Errors { get; } = new List<KeyValuePair<Exception, IDictionary<string, string>>>();

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            lock (Errors)
            {
                Errors.Add(new KeyValuePair<Exception, IDictionary<string, string>>(exception, properties));
            }
        }
    }
}
