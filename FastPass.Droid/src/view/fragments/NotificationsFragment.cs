/*
 * Loads stored notifications and shows them in a vertical RecyclerView. OnCreateView inflates the
 * layout, finds the list, tunes its caching and scrolling, reads the rows from PelvovelDatabase
 * and binds them through NotificationsAdapter. NewInstance is how callers create the fragment.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using FastPass.Models;
using Android.App;
using FastPass.Droid.Database;
using FastPass.Droid.view.activities;
using FastPass.Services;
using FastPass.Utilities;
using FastPass.Droid.androidutils;

using FastPass.Localizations;
using FastPass.Droid.view.fragments;
using FastPass.Droid.view.dataadapters;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// Lists notifications read from the local database once, when the view is created; later
    /// changes need a new view.
    /// </summary>
    public class NotificationsFragment : Android.Support.V4.App.Fragment
    {
        private View view;
        private RecyclerView lv_notifications;
        PelvovelDatabase db;
        NotificationsAdapter notificationsAdapter;
        /// <summary>
        /// Starts as an empty list; OnCreateView replaces it with whatever db.GetNotifications
        /// returns.
        /// </summary>
        List<MessageDetail> listnotifications = new List<MessageDetail>();
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.view = inflater.Inflate(Resource.Layout.fragment_notifications, container, false);
            // Must run after the inflate above, since FindIds searches this.view; every
            // lv_notifications call below depends on it.
            FindIds();

            // Items vary in height, so fixed size is off.
            lv_notifications.HasFixedSize = false;
            lv_notifications.NestedScrollingEnabled = true;
            // Keeps up to CommonClass.RecycleCacheItem off-screen rows attached, so scrolling back
            // to them needs no re-bind.
            lv_notifications.SetItemViewCacheSize(CommonClass.RecycleCacheItem);
            lv_notifications.DrawingCacheEnabled = true;
            lv_notifications.DrawingCacheQuality = Android.Views.DrawingCacheQuality.High;

            // A RecyclerView lays out no rows until it has a layout manager.
            lv_notifications.SetLayoutManager(new LinearLayoutManager(Activity));

            // A new database object is created on every OnCreateView call, so each rebuilt view
            // reads the rows afresh.
            db = new PelvovelDatabase(this.Activity);
            listnotifications = db.GetNotifications();

            notificationsAdapter = new NotificationsAdapter(listnotifications, this.Activity);
            // Called before SetAdapter, so it has no visible effect; attaching the adapter
            // triggers the first layout.
            notificationsAdapter.NotifyDataSetChanged();
            lv_notifications.SetAdapter(notificationsAdapter);

            return view;
        }

        private void FindIds()
        {
            lv_notifications = view.FindViewById<RecyclerView>(Resource.Id.lv_notifications);
        }

        public static NotificationsFragment NewInstance()
        {
            // The bundle stays empty; this fragment reads no arguments.
            var notificationsfrag = new NotificationsFragment { Arguments = new Bundle() };
            return notificationsfrag;
        }
    }
}
