/*
 * Holds the views of one dashboard list row for a RecyclerView, looking them up once from the
 * inflated row layout so binding code can reuse them. Taps and long presses on the whole row are
 * passed to caller-supplied callbacks, along with the row view and its adapter position at the
 * time of the event.
 */
using Android.Views;
using Android.Widget;
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using FastPass.Droid.view.dataadapters;
using Android.OS;
using Android.Content;
using Android.Webkit;
using Android.Text.Style;
using Android.Text;
using Android.Text.Method;
using Android.Support.V4.Content.Res;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using Android.Support.V4.Content;

namespace FastPass.Droid.view.dataadapters
{
    // ViewHolder class
    public class DashboardRecyclerViewAdapterViewHolder : RecyclerView.ViewHolder
    {
        public TextView tv_action { get; set; }
        public ImageView iv_radio { get; set; }
        public TextView tv_title { get; set; }
        public TextView tv_firmquote { get; set; }
        public TextView tv_description { get; set; }
        public View deviderView { get; set; }

        /// <summary>
        /// Both listeners are invoked directly without a null check, so passing null causes a
        /// NullReferenceException on the first matching gesture.
        /// </summary>
        public DashboardRecyclerViewAdapterViewHolder(View itemView, Action<DashboardRecyclerViewAdapterClickEventArgs> clickListener,
                             Action<DashboardRecyclerViewAdapterClickEventArgs> longClickListener) : base(itemView)
        {
            //TextView
            tv_action = itemView.FindViewById<TextView>(Resource.Id.tv_action);
            tv_title = itemView.FindViewById<TextView>(Resource.Id.tv_title);
            tv_firmquote = itemView.FindViewById<TextView>(Resource.Id.tv_firmquote);
            tv_description = itemView.FindViewById<TextView>(Resource.Id.tv_description);

            //ImageView
            iv_radio = itemView.FindViewById<ImageView>(Resource.Id.iv_radio);

            // FindViewById returns null when the layout lacks this id, so callers must handle a
            // missing divider.
            deviderView = itemView.FindViewById<View>(Resource.Id.view_devider);

            Handler handler = new Handler();
            // AdapterPosition is read when the tap happens, not at construction, so a recycled
            // holder reports its current row; it can be -1 while the item is being removed.
            itemView.Click += (sender, e) => clickListener(new DashboardRecyclerViewAdapterClickEventArgs { View = itemView, Position = AdapterPosition });
            itemView.LongClick += (sender, e) => longClickListener(new DashboardRecyclerViewAdapterClickEventArgs { View = itemView, Position = AdapterPosition });
        }
    }

    /// <summary>
    /// Pairs the touched row view with its adapter position for the click and long-click callbacks.
    /// </summary>
    public class DashboardRecyclerViewAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }
        public int Position { get; set; }
    }

}
