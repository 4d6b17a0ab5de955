/*
 * Shows a list of LeasePaymentOptions as quickquoteview rows: term, lease type, payment frequency,
 * amount and an Apply link. Row taps travel from the holder through OnClick and OnLongClick to the
 * public ItemClick and ItemLongClick events. A tap on Apply works differently. It writes the
 * financed amount into the static CreditAppCommon state, then switches the hosting MainActivity to
 * the credit apps fragment. The adapter keeps the Context it is given, and the Apply handler casts
 * it to MainActivity, so navigation only happens when the adapter is built with that activity.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FastPass.Models;
using System;
using FastPass.Droid.androidutils;
using ALRITRO.Droid.Utility;
using FastPass.Droid.view.activities;
using Android.Content;
using Android.Support.V4.Content;
using Android.Graphics.Drawables;
using FastPass.Droid.view.customviews;
using Object = Java.Lang.Object;
using Android.App;
using FastPass.Droid.view.fragments;
using Android.Support.V4.App;

namespace FastPass.Droid.view.dataadapters
{
    public class QuickQuoteRecyclerViewAdapter : RecyclerView.Adapter
    {
        public static string TAG = "QuickQuote List";
        /// <summary>
        /// Kept by reference, so edits to the caller's list appear on the next bind or ItemCount
        /// call.
        /// </summary>
        List<LeasePaymentOptions> items;
        string totalRepaymentFinaceAmount;
        int getColorGray;
        Color Gray;

        Context ctx;
        string QuickQuote;

        public event EventHandler<QuickQuoteRecyclerViewAdapterClickEventArgs> ItemClick;
        public event EventHandler<QuickQuoteRecyclerViewAdapterClickEventArgs> ItemLongClick;

        public QuickQuoteRecyclerViewAdapter(List<LeasePaymentOptions> data, Context context)
        {
            items = data;

            ctx = context;

            // Resolved once here and reused for every Apply link that gets disabled, instead of on
            // each bind.
            getColorGray = ContextCompat.GetColor(ctx, Resource.Color.gray);
            Gray = new Color(getColorGray);

            QuickQuote = ctx.GetString(Resource.String.QuickQuote);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                View itemView = null;
                var id = Resource.Layout.quickquoteview;
                // attachToRoot is false because RecyclerView attaches the row view itself; the
                // parent is passed only so the layout params resolve.
                itemView = LayoutInflater.From(parent.Context).Inflate(id, parent, false);

                var vh = new QuickQuoteRecyclerViewAdapterViewHolder(itemView, OnClick, OnLongClick);
                return vh;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
                return null;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            try
            {
                var itemReasons = items[position];

                // A holder of another type gives null here; the next line then throws, and the
                // outer catch logs it and abandons this bind.
                QuickQuoteRecyclerViewAdapterViewHolder holder = viewHolder as QuickQuoteRecyclerViewAdapterViewHolder;

                holder.tv_MonthTerm.Text = items[position].LeaseTerm + " " + UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.mnth), ctx.GetString(Resource.String.mnths));
                // Exact, case-sensitive comparison against three resource strings. If none
                // matches, the text is left unchanged, which on a recycled holder is the previous
                // row's value. A null LeaseType throws and ends the bind through the outer catch.
                if (items[position].LeaseType.Equals(ctx.GetString(Resource.String.fmv_draroro)))
                {
                    holder.tv_FMVLeaseType.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.fmv_draroro));

                }
                else if (items[position].LeaseType.Equals(ctx.GetString(Resource.String.ffmv)))
                {
                    holder.tv_FMVLeaseType.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.ffmv));

                }
                else if (items[position].LeaseType.Equals(ctx.GetString(Resource.String.rpo)))
                {
                    holder.tv_FMVLeaseType.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.rpo));

                }

                // Only two frequency values get text here. As with lease type, an unmatched value
                // leaves whatever tv_freq already showed.
                if (items[position].PaymentFrequency.Equals(ctx.GetString(Resource.String.ma)))
                {
                    holder.tv_freq.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.ma));

                }
                else if (items[position].PaymentFrequency.Equals(ctx.GetString(Resource.String.mo)))
                {
                    holder.tv_freq.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.mo));

                }

                // The amount ends with a slash. The empty-frequency branch below replaces this
                // text with a version that has no slash.
                holder.tv_amount.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(items[position].AmountIncUplift.ToString()) + "/";

                // A separate try, so a failure while setting up the Apply label is logged without
                // skipping the empty-frequency handling and the click wiring that follow.
                try
                {
                    holder.tv_apply.Text = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.apply), ctx.Resources.GetString(Resource.String.submitnow));

                    string userlevelid = UtilMethods.GetUserAccessLevelId_fromConfig();

                    // Apply is disabled when the user's access-level id appears, ignoring case, as
                    // a substring of the str_fieldrepuserslevelid resource. No id means Apply
                    // keeps its enabled state.
                    if (!string.IsNullOrEmpty(userlevelid))
                    {
                        if (ctx.Resources.GetString(Resource.String.str_fieldrepuserslevelid).CaseInsensitiveContains(userlevelid))
                        {
                            holder.tv_apply.Enabled = false;
                            holder.tv_apply.SetTextColor(Gray);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(ctx, ex);
                }

                // When there is no frequency, the amount is shown as a plain total. For example,
                // with en-US formatting, 1500 shows as "1,500" (N0 for whole numbers) and 1500.25
                // shows as "1,500.25" (N2).
                if (string.IsNullOrEmpty(items[position].PaymentFrequency))
                {
                    try
                    {
                        holder.tv_freq.Text = "";

                        holder.tv_amount.Text = UtilMethods.GetCountryBasedCurrencySymbol() + items[position].AmountIncUplift.ToString(items[position].AmountIncUplift % 1 == 0 ? "N0" : "N2");

                        // Format "0" gives a whole number with no group separators; for example,
                        // 1500.4 becomes "1500". The field is overwritten on each such bind, so it
                        // holds the value from the last row bound this way.
                        totalRepaymentFinaceAmount = string.Format("{0:0}", items[position].AmountIncUplift);
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                }

                // OnBindViewHolder runs again every time a holder is reused. Without this flag,
                // each rebind would add another delegate, and a single tap would run the apply
                // logic several times.
                if (!holder.applyClickAttached)
                {
                holder.applyClickAttached = true;
                // The handler captures the holder, not the position parameter, and reads
                // holder.Position at tap time. This way a recycled holder applies the row it
                // currently shows.
                holder.tv_apply.Click += delegate
                {
                    try
                    {
                        AppLoggerDroid.GetEvent(ctx, TAG, ctx.Resources.GetString(Resource.String.ANA_QUICKQUOTEAPPLY));

                        decimal financeAmount = 0;
                        decimal totalRepaymentsFinanceAmt = 0;

                        // The flag and the amount are both set before LoadFragment, so they are
                        // already in place when the credit apps fragment is loaded.
                        CreditAppCommon.SetQQApplyCredit = true;

                        // Rounds to two places only for a positive amount, otherwise leaving 0.
                        // Math.Round on a decimal rounds midpoints to even, so 10.125 becomes
                        // 10.12 and 1234.567 becomes 1234.57.
                        if (items[holder.Position].AmountIncUplift > 0)
                        {
                            totalRepaymentsFinanceAmt = System.Math.Round(items[holder.Position].AmountIncUplift, 2);
                        }

                        // For a Baseline quote, the shared CommonClass.totalFinancedAmount is used
                        // regardless of which row was tapped. For a FirmQuote, this row's rounded
                        // amount is used. Any other quote type gives 0.
                        financeAmount = CommonClass.QuoteType == ctx.Resources.GetString(Resource.String.Baseline) ? CommonClass.totalFinancedAmount : CommonClass.QuoteType == ctx.Resources.GetString(Resource.String.FirmQuote) ? totalRepaymentsFinanceAmt : default(decimal);
                        CreditAppCommon.QQApplyCredit_TotalFinanceAmount = financeAmount.ToString();

                        // If the context is not a MainActivity, the cast throws and the catch logs
                        // it. The static credit values set above stay set, but no navigation
                        // happens.
                        MainActivity mainActivity = (MainActivity)ctx;
                        mainActivity.LoadFragment(Resource.Id.bottom_creditApps);
                        // Index 2 is zero-based, meaning the third bottom navigation item; it is
                        // checked alongside the direct fragment load.
                        mainActivity.bottom_navigation.Menu.GetItem(2).SetChecked(true);
                    }
                    catch (System.Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }

        /// <summary>
        /// Reads the live list count on each call, so rows added to or removed from the list show
        /// up after the adapter is notified.
        /// </summary>
        public override int ItemCount => items.Count;

        /// <summary>
        /// Null-conditional invoke, so a row tap with no subscriber does nothing.
        /// </summary>
        void OnClick(QuickQuoteRecyclerViewAdapterClickEventArgs args) { ItemClick?.Invoke(this, args); }
        void OnLongClick(QuickQuoteRecyclerViewAdapterClickEventArgs args) { ItemLongClick?.Invoke(this, args); }

    }
    public class QuickQuoteRecyclerViewAdapterViewHolder : RecyclerView.ViewHolder
    {
        public TextView tv_MonthTerm { get; set; }
        public TextView tv_FMVLeaseType { get; set; }
        public TextView tv_amount { get; set; }
        public TextView tv_freq { get; set; }
        public TextView tv_apply { get; set; }
        /// <summary>
        /// Starts false for every new holder; the adapter sets it the first time it attaches the
        /// Apply handler.
        /// </summary>
        public bool applyClickAttached { get; set; }

        public QuickQuoteRecyclerViewAdapterViewHolder(View itemView, Action<QuickQuoteRecyclerViewAdapterClickEventArgs> clickListener, Action<QuickQuoteRecyclerViewAdapterClickEventArgs> longClickListener) : base(itemView)
        {
            try
            {
                tv_MonthTerm = itemView.FindViewById<TextView>(Resource.Id.tv_MonthTerm);
                tv_FMVLeaseType = itemView.FindViewById<TextView>(Resource.Id.tv_FMVLeaseType);
                tv_amount = itemView.FindViewById<TextView>(Resource.Id.tv_amount);
                tv_freq = itemView.FindViewById<TextView>(Resource.Id.tv_freq);
                tv_apply = itemView.FindViewById<TextView>(Resource.Id.tv_apply);

                itemView.Click += (sender, e) => clickListener(new QuickQuoteRecyclerViewAdapterClickEventArgs { View = itemView, Position = base.AdapterPosition });
                itemView.LongClick += (sender, e) => longClickListener(new QuickQuoteRecyclerViewAdapterClickEventArgs { View = itemView, Position = base.AdapterPosition });
                // The font is applied once at creation, since it is the same for every row the
                // holder later shows.
                CustomFontMethods.ApplyFonts_TextView("Semibold", tv_apply);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }
    }

    /// <summary>
    /// Payload for row tap events: the row's root view and the adapter position read at tap time.
    /// </summary>
    public class QuickQuoteRecyclerViewAdapterClickEventArgs : EventArgs
    {
        public Android.Views.View View { get; set; }
        public int Position { get; set; }
    }
}
