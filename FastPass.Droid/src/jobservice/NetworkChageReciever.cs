/*
 * A receiver registered for the connectivity-change broadcast shows a short "Received intent!"
 * toast on each delivery and does nothing else.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Support.V4.App;
using FastPass.Droid.androidutils;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.jobservice
{
	[BroadcastReceiver]
	[IntentFilter(new[] { "android.net.conn.CONNECTIVITY_CHANGE" })]
	public class NetworkChageReciever : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			Android.Widget.Toast.MakeText(context, "Received intent!", Android.Widget.ToastLength.Short).Show();
		}
}
}
