/*
 * Holds the widgets of one firm quote list row so a RecyclerView adapter can fill and reuse the
 * row without searching its layout again. It also defines the arguments passed with a row click.
 * Each widget is looked up once by resource id in the constructor and kept in a public field. The
 * fields come as matching new and old sets of term, lease type, amount and frequency views, plus
 * action labels, show and hide icons and two linear layouts.
 */
using System;
using Android.Support.V7.Widget;
using Android.Widget;
using Android.Views;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.dataadapters
{
    public class FirmQuoteItemAdapterViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Views for the newer quote values and the row actions; a field is null if the layout has
        /// no view with its id.
        /// </summary>
        public TextView tv_MonthTerm_new;
        public TextView tv_FMVLeaseType_new;
        public TextView tv_amount_new;
        public TextView tv_freq_new;
        public TextView tv_Accept;
        public TextView tv_createPDF;
        public TextView tv_edit;
        public TextView tv_delete;

        /// <summary>
        /// The matching views for the older values, plus the icons and layouts the adapter works
        /// with.
        /// </summary>
        public TextView tv_MonthTerm_old;
        public TextView tv_FMVLeaseType_old;
        public TextView tv_amount_old;
        public TextView tv_freq_old;
        public ImageView iv_hide;
        public ImageView iv_show;
        public LinearLayout ll_second;
        public LinearLayout ll_first;


        public FirmQuoteItemAdapterViewHolder(View itemView, Action<FirmQuoteItemAdapterClickEventArgs> clickListener,
                            Action<FirmQuoteItemAdapterClickEventArgs> longClickListener) : base(itemView)
        {
            // All lookups share one try block. If one throws, the exception is logged with the
            // application context, fields assigned after it stay null, and the holder is still
            // built, so adapter code must not assume every field is set.
            try
            {
                tv_MonthTerm_new = itemView.FindViewById<TextView>(Resource.Id.tv_MonthTerm_new);
                tv_FMVLeaseType_new = itemView.FindViewById<TextView>(Resource.Id.tv_FMVLeaseType_new);
                tv_amount_new = itemView.FindViewById<TextView>(Resource.Id.tv_amount_new);
                tv_freq_new = itemView.FindViewById<TextView>(Resource.Id.tv_freq_new);
                tv_Accept = itemView.FindViewById<TextView>(Resource.Id.tv_Accept);
                iv_hide = itemView.FindViewById<ImageView>(Resource.Id.iv_hide);
                tv_MonthTerm_old = itemView.FindViewById<TextView>(Resource.Id.tv_MonthTerm_old);
                tv_FMVLeaseType_old = itemView.FindViewById<TextView>(Resource.Id.tv_FMVLeaseType_old);
                tv_amount_old = itemView.FindViewById<TextView>(Resource.Id.tv_amount_old);
                tv_freq_old = itemView.FindViewById<TextView>(Resource.Id.tv_freq_old);
                tv_edit = itemView.FindViewById<TextView>(Resource.Id.tv_edit);
                tv_createPDF = itemView.FindViewById<TextView>(Resource.Id.tv_createPDF);
                tv_delete = itemView.FindViewById<TextView>(Resource.Id.tv_delete);
                iv_show = itemView.FindViewById<ImageView>(Resource.Id.iv_show);
                ll_first = itemView.FindViewById<LinearLayout>(Resource.Id.ll_first);
                ll_second = itemView.FindViewById<LinearLayout>(Resource.Id.ll_second);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(global::Android.App.Application.Context, ex);
            }
        }
    }

    /// <summary>
    /// Carries the clicked row's view and its integer position to a click or long-click listener.
    /// </summary>
    public class FirmQuoteItemAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }

        public int Position { get; set; }

    }


}
