/*
 * Holds the views of one firm quote list row and turns taps on that row into click events. The
 * constructor looks up every child view once, by id, from the inflated item layout, so bind code
 * can use the properties directly. Click and long click on the row's root view call the listeners
 * the creator passes in. Each call carries the row view and the adapter position read at the
 * moment of the tap.
 */
using System;
using Android.Graphics;
using ALRITRO.Droid.Utility;
using Android.Support.V7.Widget;
using Newtonsoft.Json.Linq;
using Android.Views;
using Android.Widget;
using FastPass.Models;
using FastPass.Droid.androidutils;


namespace FastPass.Droid.view.dataadapters
{
    public class FirmquoteRecyclerViewAdapterViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// The buttons are declared as TextView and act as tap targets; priceEdit and quantityEdit
        /// are the only editable inputs in the row.
        /// </summary>
        public TextView tv_Amt { get; set; }
        public TextView tv_title { get; set; }
        public TextView tv_total { get; set; }
        public TextView amtVal1 { get; set; }
        public TextView printerTxt1 { get; set; }
        public TextView printerDscTxt1 { get; set; }
        public TextView printerEditTxt { get; set; }
        public TextView printerDscEditTxt { get; set; }
        public TextView editBtn { get; set; }
        public TextView deleteBtn { get; set; }
        public TextView submitBtn { get; set; }
        public TextView cancelBtn { get; set; }
        public ImageView rightIcon { get; set; }
        public ImageView rightIcon1 { get; set; }
        public ImageView arrowIcon { get; set; }
        public Android.Support.V7.Widget.CardView card1 { get; set; }
        public LinearLayout relativelay { get; set; }
        public LinearLayout mainLayout { get; set; }
        public RelativeLayout editLayout { get; set; }
        public EditText priceEdit { get; set; }
        public EditText quantityEdit { get; set; }

        /// <summary>
        /// ProductGroupCode is the only property that is not a view, and the constructor never
        /// assigns it, so it stays null until something sets it.
        /// </summary>
        public string ProductGroupCode { get; set; }
        public TextView tv_Price { get; set; }
        public TextView tv_Quantity { get; set; }
        public TextView amtTitle { get; set; }


        /// <summary>
        /// Both listener delegates are called with no null check, so both must be supplied or the
        /// first tap throws.
        /// </summary>
        public FirmquoteRecyclerViewAdapterViewHolder(View itemView, Action<FirmquoteRecyclerViewAdapterClickEventArgs> clickListener, Action<FirmquoteRecyclerViewAdapterClickEventArgs> longClickListener) : base(itemView)
        {
            // If any lookup or subscription throws, the error is logged and construction still
            // finishes, with every property after the failing line left null.
            try
            {
                // FindViewById returns null for an id that the inflated layout does not contain,
                // so a layout missing one of these ids leaves that property null instead of
                // failing here.
                tv_Amt = itemView.FindViewById<TextView>(Resource.Id.tv_amt);
                tv_title = itemView.FindViewById<TextView>(Resource.Id.titleTxt);
                tv_total = itemView.FindViewById<TextView>(Resource.Id.tv_total);
                amtVal1 = itemView.FindViewById<TextView>(Resource.Id.amtVal1);
                printerTxt1 = itemView.FindViewById<TextView>(Resource.Id.printerTxt1);
                printerDscTxt1 = itemView.FindViewById<TextView>(Resource.Id.printerDscTxt1);
                // The property names do not match the ids one to one: printerEditTxt is bound to
                // printerTxt, while printerTxt1 is bound to printerTxt1.
                printerEditTxt = itemView.FindViewById<TextView>(Resource.Id.printerTxt);
                printerDscEditTxt = itemView.FindViewById<TextView>(Resource.Id.printerDscTxt);
                rightIcon = itemView.FindViewById<ImageView>(Resource.Id.rightIcon);
                rightIcon1 = itemView.FindViewById<ImageView>(Resource.Id.rightIcon1);
                arrowIcon = itemView.FindViewById<ImageView>(Resource.Id.arrowrightIcon);
                editBtn = itemView.FindViewById<TextView>(Resource.Id.editBtn);
                deleteBtn = itemView.FindViewById<TextView>(Resource.Id.deleteBtn);
                submitBtn = itemView.FindViewById<TextView>(Resource.Id.submitBtn);
                cancelBtn = itemView.FindViewById<TextView>(Resource.Id.cancelBtn);
                card1 = itemView.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.card1);
                relativelay = itemView.FindViewById<LinearLayout>(Resource.Id.relativelay);
                mainLayout = itemView.FindViewById<LinearLayout>(Resource.Id.mainLayout);
                editLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.editLayout);
                priceEdit = itemView.FindViewById<EditText>(Resource.Id.priceEdit);
                quantityEdit = itemView.FindViewById<EditText>(Resource.Id.quantityEdit);
                tv_Price = itemView.FindViewById<TextView>(Resource.Id.tv_price);
                tv_Quantity = itemView.FindViewById<TextView>(Resource.Id.tv_quantity);
                amtTitle = itemView.FindViewById<TextView>(Resource.Id.amtTitle);
                // AdapterPosition is read inside the handler, at tap time, so a recycled holder
                // reports its current row. It is RecyclerView.NoPosition (-1) while the holder is
                // not bound to a position.
                itemView.Click += (sender, e) => clickListener(new FirmquoteRecyclerViewAdapterClickEventArgs { View = itemView, Position = base.AdapterPosition});
                itemView.LongClick += (sender, e) => longClickListener(new FirmquoteRecyclerViewAdapterClickEventArgs { View = itemView, Position = base.AdapterPosition});

            }
            catch (Exception ex)
            {
                // Uses the application-wide context for logging, since the holder keeps no context
                // of its own.
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }
    }

    /// <summary>
    /// Payload for the row events: the row's root view and its adapter position at the time of the
    /// tap.
    /// </summary>
    public class FirmquoteRecyclerViewAdapterClickEventArgs : EventArgs
    {
        public Android.Views.View View { get; set; }
        public int Position { get; set; }
    }
}
