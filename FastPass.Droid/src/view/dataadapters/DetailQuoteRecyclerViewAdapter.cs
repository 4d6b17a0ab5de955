/*
 * Shows a list of lease payment options as RecyclerView rows and lets the user start a credit
 * application from a row's Apply button. DetailQuoteItemAdapter inflates one row layout and hands
 * its own OnClick and OnLongClick to DetailQuoteItemAdapterViewHolder. The holder turns row taps
 * into the adapter's ItemClick and ItemLongClick events, tagged with the tapped position.
 * OnBindViewHolder fills term, lease type, frequency and amount, and greys out Apply for
 * restricted access levels. The Apply handler sets static CreditAppCommon values from
 * CommonClass_DetailQuote and switches MainActivity to the credit apps tab.
 * DetailQuoteRecyclerViewAdapterViewHolder caches a wider set of row views and reports clicks
 * through its own args type.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.fragments;
using FastPass.Models;
using ALRITRO.Droid.Utility;
using System;
using System.Collections.Generic;

namespace FastPass.Droid.view.dataadapters
{
    /// <summary>
    /// Caches view lookups for a row with amount and printer texts, edit, delete, submit and cancel
    /// buttons, and price and quantity editors, so binding code does not repeat FindViewById.
    /// </summary>
    public class DetailQuoteRecyclerViewAdapterViewHolder : RecyclerView.ViewHolder
    {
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
        public string ProductGroupCode { get; set; }
        public TextView tv_Price { get; set; }
        public TextView tv_Quantity { get; set; }

        /// <summary>
        /// Any id missing from the inflated layout leaves its property null rather than failing
        /// here. A failed lookup is logged and leaves the remaining properties unset.
        /// </summary>
        public DetailQuoteRecyclerViewAdapterViewHolder(View itemView, Action<DetailQuoteuoteRecyclerViewAdapterClickEventArgs> clickListener,
                                Action<DetailQuoteuoteRecyclerViewAdapterClickEventArgs> longClickListener) : base(itemView)
        {
            try
            {
                tv_Amt = itemView.FindViewById<TextView>(Resource.Id.amtVal);
                tv_title = itemView.FindViewById<TextView>(Resource.Id.title);
                tv_total = itemView.FindViewById<TextView>(Resource.Id.totalamt);
                amtVal1 = itemView.FindViewById<TextView>(Resource.Id.amtVal1);
                printerTxt1 = itemView.FindViewById<TextView>(Resource.Id.printerTxt1);
                printerDscTxt1 = itemView.FindViewById<TextView>(Resource.Id.printerDscTxt1);
                printerEditTxt = itemView.FindViewById<TextView>(Resource.Id.printerEditTxt);
                printerDscEditTxt = itemView.FindViewById<TextView>(Resource.Id.printerDscEditTxt);

                rightIcon = itemView.FindViewById<ImageView>(Resource.Id.rightImg);
                rightIcon1 = itemView.FindViewById<ImageView>(Resource.Id.rightImg2);
                arrowIcon = itemView.FindViewById<ImageView>(Resource.Id.arrowImg);

                editBtn = itemView.FindViewById<TextView>(Resource.Id.editBtn);
                deleteBtn = itemView.FindViewById<TextView>(Resource.Id.deleteBtn);

                //Edit Fileds
                submitBtn = itemView.FindViewById<TextView>(Resource.Id.submitBtn);
                cancelBtn = itemView.FindViewById<TextView>(Resource.Id.cancelBtn);

                card1 = itemView.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.cardview);
                relativelay = itemView.FindViewById<LinearLayout>(Resource.Id.relativelay);
                mainLayout = itemView.FindViewById<LinearLayout>(Resource.Id.mainLayout);
                editLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.editLayout);


                priceEdit = itemView.FindViewById<EditText>(Resource.Id.priceEdit);
                quantityEdit = itemView.FindViewById<EditText>(Resource.Id.quantityEdit);

                tv_Price = itemView.FindViewById<TextView>(Resource.Id.priceTxt);
                tv_Quantity = itemView.FindViewById<TextView>(Resource.Id.quantityTxt);

                // AdapterPosition is read when the tap happens, not at construction, so a recycled
                // holder reports the row it currently shows.
                itemView.Click += (sender, e) => clickListener(new DetailQuoteuoteRecyclerViewAdapterClickEventArgs { View = itemView, Position = AdapterPosition });
                itemView.LongClick += (sender, e) => longClickListener(new DetailQuoteuoteRecyclerViewAdapterClickEventArgs { View = itemView, Position = AdapterPosition });


            }
            catch (Exception EX)
            {
                // Uses the application context for logging because a holder has no context of its
                // own.
                AppLoggerDroid.TrackErrorWithException(Application.Context, EX);
            }
        }

    }

    /// <summary>
    /// Click payload for DetailQuoteRecyclerViewAdapterViewHolder: the tapped row view and its
    /// adapter position.
    /// </summary>
    public class DetailQuoteuoteRecyclerViewAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }
        public int Position { get; set; }
    }

    /// <summary>
    /// Binds LeasePaymentOption_DQ entries to item_quotepaymentlist rows, one row per list entry.
    /// </summary>
    public class DetailQuoteItemAdapter : RecyclerView.Adapter
    {
        List<LeasePaymentOption_DQ> items;
        string totalRepaymentFinaceAmount;
        int getColorGray;
        Android.Graphics.Color Gray;
        /// <summary>
        /// Must be a MainActivity at runtime, because the Apply handler casts it to navigate.
        /// </summary>
        Context ctx;
        string QuickQuote;
        /// <summary>
        /// Resolves the dark gray colour once, so every restricted row reuses it. The list is held
        /// by reference, so later edits to it show after a notify call.
        /// </summary>
        public DetailQuoteItemAdapter(List<LeasePaymentOption_DQ> data, Context context)
        {
            items = data;
            ctx = context;
            getColorGray = Android.Support.V4.Content.ContextCompat.GetColor(ctx, Resource.Color.darkGray);
            Gray = new Color(getColorGray);
            QuickQuote = ctx.GetString(Resource.String.QuickQuote);
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                View itemView = null;
                // Every view type uses this one layout; viewType is ignored.
                int layoutId = Resource.Layout.item_quotepaymentlist;

                itemView = LayoutInflater.From(parent.Context).
                      Inflate(layoutId, parent, false);

                // Passes the adapter's OnClick and OnLongClick, so holder taps surface as the
                // adapter's public events.
                var vh = new DetailQuoteItemAdapterViewHolder(itemView, OnClick, OnLongClick);
                return vh;
            }
            catch (Exception EX)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, EX);

            }
            // Reached only when inflation or holder creation threw; the error has already been
            // logged.
            return null;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            try
            {
                var item = items[position];

                // The as cast gives null for any other holder type; the next access then throws
                // into the outer catch, which logs it.
                var holder = viewHolder as DetailQuoteItemAdapterViewHolder;



                // For example, a LeaseTerm of 36 shows "36 " followed by the localized months
                // label.
                holder.tv_MonthTerm.Text = items[position].LeaseTerm + " " + UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.TitleMonths), ctx.GetString(Resource.String.Month));



                //FMV LeaseType
                if (items[position].LeaseType.Equals(ctx.GetString(Resource.String.Finance)))
                {

                    // LeaseType is compared with the raw Finance, Operating and FairMarket
                    // resource strings and shown localized. Any other value leaves the view's
                    // previous text, and a null LeaseType throws into the outer catch.
                    holder.tv_FMVLeaseType.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.Finance));
                }
                else if (items[position].LeaseType.Equals(ctx.GetString(Resource.String.Operating)))
                {

                    holder.tv_FMVLeaseType.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.Operating));
                }
                else if (items[position].LeaseType.Equals(ctx.GetString(Resource.String.FairMarket)))
                {
                    holder.tv_FMVLeaseType.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.FairMarket));
                }

                // The static string.Equals accepts a null PaymentFrequency without throwing. If
                // neither Monthly nor Quarterly matches, tv_freq keeps its earlier text until the
                // empty-frequency branch below.
                if (string.Equals(items[position].PaymentFrequency, ctx.GetString(Resource.String.Monthly)))
                {

                    holder.tv_freq.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.Monthly));
                }
                else if (string.Equals(items[position].PaymentFrequency, ctx.GetString(Resource.String.Quarterly)))
                {
                    holder.tv_freq.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.Quarterly));
                }
                // The trailing slash lets the frequency text read on from the amount.
                holder.tv_amount.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(items[position].Amount.ToString()) + "/";

                try
                {
                    holder.tv_apply.Text = UtilMethods.GetLocalizationString((ctx.Resources.GetString(Resource.String.QQbutton)), (ctx.Resources.GetString(Resource.String.Apply)));
                    //disable apply when the user's access level is a restricted one
                    var check = UtilMethods.GetUserAccessLevelId_fromConfig();

                    // The configured access level id is searched for inside the restricted-level
                    // resource string, ignoring case. A null or empty id skips the check, so Apply
                    // stays enabled.
                    if (!string.IsNullOrEmpty(check) && ctx.Resources.GetString(Resource.String.UserLevelId_R).CaseInsensitiveContains(check, StringComparison.OrdinalIgnoreCase))
                    {
                        holder.tv_apply.Enabled = false;
                        holder.tv_apply.SetTextColor(Gray);
                    }
                }
                catch (Exception EX)
                {
                    AppLoggerDroid.TrackErrorWithException(ctx, EX);
                }


                // A row without frequency is a one-off amount: no slash and no frequency text.
                if (string.IsNullOrEmpty(items[position].PaymentFrequency))
                {
                    try
                    {
                        holder.tv_freq.Text = "";
                        // The format depends on whether the amount is whole. 1500 gives "N0" and
                        // 1500.5 gives "N2"; in a culture with comma grouping these print as 1,500
                        // and 1,500.50 after the currency symbol.
                        holder.tv_amount.Text = UtilMethods.GetCountryBasedCurrencySymbol() + (items[position].Amount).ToString((items[position].Amount % 1) == 0 ? "N0" : "N2");
                        totalRepaymentFinaceAmount = String.Format("{0:0}", items[position].Amount);
                    }
                    catch (Exception EX)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, EX);
                    }
                }

                // Click is subscribed once per holder. The handler does not depend on the row, so
                // a recycled holder keeps its single handler.
                if (!holder.applyClickBound)
                {
                holder.applyClickBound = true;
                // Tapping any row's Apply has the same effect, because the handler reads only
                // static values.
                holder.tv_apply.Click += (s, e) =>
                {
                    try
                    {
                        AppLoggerDroid.GetEvent(ctx, DetailQuoteItemAdapter.TAG, ctx.Resources.GetString(Resource.String.QuickQuoteErr_ApplyCreditStart));
                        // Set before LoadFragment, so the values are in place when the credit apps
                        // fragment loads.
                        CreditAppCommon.SetQQApplyCredit = true;
                        // The total comes from the shared detail quote amount, not from this row's
                        // Amount.
                        CreditAppCommon.QQApplyCredit_TotalFinanceAmount = CommonClass_DetailQuote.DQ_FinalDisplayAmount.ToString();


                        // If the context is not a MainActivity, the cast throws, the error is
                        // logged and no navigation happens.
                        MainActivity context = (MainActivity)ctx;
                        context.LoadFragment(Resource.Id.bottom_creditApps);
                        // The menu index 2 and the id passed to LoadFragment must name the same
                        // tab, or the bar highlights a different item than the one shown.
                        context.bottom_navigation.Menu.GetItem(2).SetChecked(true);

                    }
                    catch (Exception EX) { AppLoggerDroid.TrackErrorWithException(ctx, EX); }
                };
                }
            }
            catch (Exception ex)
            {
                // Any failure while binding is logged, and the row keeps whatever it showed
                // before.
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }

        public override int ItemCount
        {
            // Matches the list length; rows are bound by indexing the same list.
            get { return items.Count; }
        }

        /// <summary>
        /// With no subscribers the null-conditional call does nothing, so taps are silently
        /// dropped.
        /// </summary>
        void OnClick(DetailQuoteRecyclerViewAdapterClickEventArgs args) => ItemClick?.Invoke(this, args);
        void OnLongClick(DetailQuoteRecyclerViewAdapterClickEventArgs args) => ItemLongClick?.Invoke(this, args);

        public event EventHandler<DetailQuoteRecyclerViewAdapterClickEventArgs> ItemClick;
        public event EventHandler<DetailQuoteRecyclerViewAdapterClickEventArgs> ItemLongClick;
        /// <summary>
        /// Category label passed to AppLoggerDroid.GetEvent when Apply is tapped.
        /// </summary>
        public static string TAG = "DetailQuote List";
    }

    /// <summary>
    /// Caches the payment-row views and records whether Apply's click handler is already attached.
    /// </summary>
    public class DetailQuoteItemAdapterViewHolder : RecyclerView.ViewHolder
    {
        public TextView tv_MonthTerm { get; set; }
        public TextView tv_FMVLeaseType { get; set; }
        public TextView tv_amount { get; set; }
        public TextView tv_freq { get; set; }

        public TextView tv_apply { get; set; }
        /// <summary>
        /// False on a new holder; the first bind sets it, which keeps a recycled holder from
        /// stacking Apply handlers.
        /// </summary>
        public bool applyClickBound { get; set; }

        /// <summary>
        /// Fails soft: a lookup error is logged and the holder is still created, with the unset
        /// views left null.
        /// </summary>
        public DetailQuoteItemAdapterViewHolder(View itemView, Action<DetailQuoteRecyclerViewAdapterClickEventArgs> clickListener,
                                   Action<DetailQuoteRecyclerViewAdapterClickEventArgs> longClickListener) : base(itemView)
        {
            try
            {
                tv_MonthTerm = itemView.FindViewById<TextView>(Resource.Id.tv_MonthTerm);
                tv_FMVLeaseType = itemView.FindViewById<TextView>(Resource.Id.tv_FMVLeaseType);
                tv_amount = itemView.FindViewById<TextView>(Resource.Id.tv_amount);
                tv_freq = itemView.FindViewById<TextView>(Resource.Id.tv_freq);

                //Credit Apllication
                tv_apply = itemView.FindViewById<TextView>(Resource.Id.apply);

                // Position is read at tap time, so it follows the row currently bound to this
                // holder.
                itemView.Click += (sender, e) => clickListener(new DetailQuoteRecyclerViewAdapterClickEventArgs { View = itemView, Position = AdapterPosition });
                itemView.LongClick += (sender, e) => longClickListener(new DetailQuoteRecyclerViewAdapterClickEventArgs { View = itemView, Position = AdapterPosition });
                // The font is applied once per holder, not on each bind.
                CustomFontMethods.ApplyFonts_TextView("Semibold", tv_apply);
            }
            catch (Exception EX)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, EX);
            }


        }
    }

    /// <summary>
    /// Payload for ItemClick and ItemLongClick: the tapped row view and its adapter position.
    /// </summary>
    public class DetailQuoteRecyclerViewAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }
        public int Position { get; set; }
    }
}
