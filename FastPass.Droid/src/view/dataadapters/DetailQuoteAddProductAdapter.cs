/*
 * Binds the quote's added-product rows to a RecyclerView and lets the user expand, edit, delete
 * and re-price each row while keeping the quote's totals in step. OnCreateViewHolder inflates a
 * row and resets the running totals from CommonClass_DetailQuote.DQ_TotalAmount. OnBindViewHolder
 * fills the row from the static items list and wires its click and text handlers. A price or
 * quantity change calls ClearAddProductValues and then, unless the text is a lone 0,
 * TextValueChanges, which moves DQ_GrandTotal and shows it in
 * DetailQuoteAddproductFragment.text_tfa_val. Submit commits that total into DQ_FinalTotal and
 * DQ_TotalAmount, and Cancel rolls it back. Much of the state is static and shared with the
 * fragment: the item list, both totals, the last seen price and quantity, the expanded row and the
 * edit-open flag.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;

using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.fragments;
using FastPass.Models;

using ALRITRO.Droid.Utility;
using FastPass.Droid.view.activities;

namespace FastPass.Droid.view.dataadapters
{
    /// <summary>
    /// RecyclerView adapter with one AddProductDetails per row. Each row's views are held by its
    /// DetailQuoteRecyclerViewAdapterViewHolder, while the view fields below are reassigned in each
    /// OnCreateViewHolder and so point at the most recently inflated row.
    /// </summary>
    public class DetailQuoteAddProductAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Static, so every adapter instance and any code reading
        /// DetailQuoteAddProductAdapter.items share one list. The constructor replaces it, and
        /// delete and submit change it in place.
        /// </summary>
        public static List<AddProductDetails> items;
        public Context ctx;
        ImageView rightIcon;
        ImageView arrowIcon;
        ImageView rightIcon1;
        public static LinearLayout mainLayout;
        LinearLayout relativelay;
        public static RelativeLayout editLayout;
        TextView editBtn;
        TextView deleteBtn;
        TextView submitBtn;
        TextView cancelBtn;
        TextView tv_Amt;
        TextView tv_title;
        TextView amtVal1;
        TextView printerTxt1;
        TextView printerEditTxt;
        public static CardView card1;

        EditText priceEdit;
        EditText quantityEdit;
        CommonErrorMessages commonErrorMessages;
        /// <summary>
        /// Last price and quantity text seen by the text handlers, shared by all rows. A change
        /// handler only recalculates when the field text differs from these, and the edit button
        /// sets them before filling the fields so that the fill does not count as a change.
        /// </summary>
        public static string prevQuantity;
        public static string prevPrice;
        /// <summary>
        /// Line total from the current price and quantity, computed in TextValueChanges.
        /// </summary>
        decimal calculateTotal;
        /// <summary>
        /// Line total already counted in DQ_GrandTotal for the row being edited. TextValueChanges
        /// subtracts it before adding the new line total, then replaces it.
        /// </summary>
        decimal PreviouscalculateTotal;
        public View itemView;
        /// <summary>
        /// The row whose detail panel was last opened with rightIcon; opening another row first
        /// collapses this one.
        /// </summary>
        public static DetailQuoteRecyclerViewAdapterViewHolder Prev_holder;
        TextView txtPrice;
        TextView txtQuantity;
        public static string TAG = "DetailQuote Addproduct List";
        /// <summary>
        /// Running total shown while a row is being edited. TextValueChanges moves it on each
        /// change, and Cancel resets it from DQ_FinalTotal.
        /// </summary>
        public static decimal DQ_GrandTotal = 0;
        /// <summary>
        /// Last committed total, the value Cancel falls back to. Submit copies DQ_GrandTotal into
        /// it, and delete and ClearAddProductValues set both totals together.
        /// </summary>
        public static decimal DQ_FinalTotal = 0;
        public static int PositionCount = 0;
        /// <summary>
        /// Holders that already have a delete handler. HashSet.Add returns false for a holder seen
        /// before, so rebinding a recycled holder does not attach a second delete handler that
        /// would remove two items per tap.
        /// </summary>
        private HashSet<DetailQuoteRecyclerViewAdapterViewHolder> deleteBoundHolders = new HashSet<DetailQuoteRecyclerViewAdapterViewHolder>();
        
        public event EventHandler<DetailQuoteuoteRecyclerViewAdapterClickEventArgs> ItemClick;
        public event EventHandler<DetailQuoteuoteRecyclerViewAdapterClickEventArgs> ItemLongClick;
        /// <summary>
        /// The hosting activity, whose custom keyboard the price field uses on the comma-decimal
        /// device path at the end of OnBindViewHolder.
        /// </summary>
        MainActivity mainActivity;

        public DetailQuoteAddProductAdapter(List<AddProductDetails> data, Context context)
        {
            items = data;
            this.ctx = context;
            // The cast requires the context to be a MainActivity; any other context throws
            // InvalidCastException here.
            mainActivity = (MainActivity)context;
        }

        /// <summary>
        /// Inflates one row, stores its views in the adapter's fields, resets the totals and
        /// applies fonts, then wraps the view in a holder that forwards clicks to OnClick and
        /// OnLongClick. On any exception it logs and returns null.
        /// </summary>
        public override RecyclerView.ViewHolder
            OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                int layoutId = FastPass.Droid.Resource.Layout.view_detail_quote_new_add_list_adapter;
               
                // attachToRoot is false because RecyclerView adds the row to the parent itself.
                itemView = LayoutInflater.From(parent.Context).
                           Inflate(layoutId, parent, false);
                rightIcon = (ImageView)itemView.FindViewById(FastPass.Droid.Resource.Id.rightIV);
                rightIcon1 = (ImageView)itemView.FindViewById(FastPass.Droid.Resource.Id.rightIV1);
                arrowIcon = (ImageView)itemView.FindViewById(FastPass.Droid.Resource.Id.areaLargeValues);
                relativelay = (LinearLayout)itemView.FindViewById(FastPass.Droid.Resource.Id.sectionRight_relativelay);
                mainLayout = (LinearLayout)itemView.FindViewById(FastPass.Droid.Resource.Id.mainLayout);
                editLayout = (RelativeLayout)itemView.FindViewById(FastPass.Droid.Resource.Id.quote_Editrelativelay);
                editBtn = (TextView)itemView.FindViewById(FastPass.Droid.Resource.Id.Edit);
                deleteBtn = itemView.FindViewById<TextView>(FastPass.Droid.Resource.Id.Delete);
                submitBtn = itemView.FindViewById<TextView>(FastPass.Droid.Resource.Id.tv_Submit);
                cancelBtn = itemView.FindViewById<TextView>(FastPass.Droid.Resource.Id.tv_Cancel);
                
                card1 = itemView.FindViewById<CardView>(FastPass.Droid.Resource.Id.cardView1);
                priceEdit = itemView.FindViewById<EditText>(FastPass.Droid.Resource.Id.et_Price);
                quantityEdit = itemView.FindViewById<EditText>(FastPass.Droid.Resource.Id.et_Qty);
                // txtPrice and txtQuantity look up the same ids as priceEdit and quantityEdit, so
                // they are the same views seen as TextView, and setFonts sets fonts on both.
                txtPrice = itemView.FindViewById<TextView>(FastPass.Droid.Resource.Id.et_Price);
                txtQuantity = itemView.FindViewById<TextView>(FastPass.Droid.Resource.Id.et_Qty);
                tv_Amt = itemView.FindViewById<TextView>(FastPass.Droid.Resource.Id.tv_Amt);
                tv_title = itemView.FindViewById<TextView>(FastPass.Droid.Resource.Id.tv_ModelNumber);
                amtVal1 = (TextView)itemView.FindViewById(FastPass.Droid.Resource.Id.tv_valueAmt);
                printerTxt1 = (TextView)itemView.FindViewById(FastPass.Droid.Resource.Id.tv_valueModelNumber);
                printerEditTxt = (TextView)itemView.FindViewById(FastPass.Droid.Resource.Id.tv_valueEditprinter);

                commonErrorMessages = CommonErrorMessages.Instance;
                
                // Both totals are reset from the stored quote total whenever a new holder is
                // created, except that the running total DQ_GrandTotal is kept while a row edit
                // is open.
                if (!CommonClass_DetailQuote.isDQEditOpen)
                    DQ_GrandTotal = UtilMethods.Convert_ToDecimal_CultureValue(CommonClass_DetailQuote.DQ_TotalAmount.ToString());
                
                DQ_FinalTotal = UtilMethods.Convert_ToDecimal_CultureValue(CommonClass_DetailQuote.DQ_TotalAmount.ToString());
                
                // setFonts works on the fields assigned just above, so it must run after the
                // lookups, and it styles only this new row.
                setFonts();
                
                 DetailQuoteRecyclerViewAdapterViewHolder vh = new DetailQuoteRecyclerViewAdapterViewHolder(itemView, OnClick, OnLongClick);
                
                return vh;

            }
            catch (Exception ex)
            { AppLoggerDroid.TrackErrorWithException(ctx, ex); return null; }


        }

        // Replace the contents of a view
        public override void
           OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            // Fills the row at position from items and attaches its handlers: text watchers on
            // price and quantity, the expand and collapse icons, edit, delete, submit, cancel, and
            // the arrow that closes the edit panel. Any exception is logged, and the row keeps
            // whatever was bound before it.
            try
            {
                AddProductDetails items_list = items[position];
                var holder = viewHolder as DetailQuoteRecyclerViewAdapterViewHolder;

                // The row shows Quantity in tv_Amt and the stored Total string in tv_total; delete
                // later reads the amount back out of tv_total through Split.
                holder.tv_Amt.Text = items[position].Quantity;
                holder.tv_title.Text = items[position].Title;
                holder.tv_total.Text = items[position].Total;
                holder.ProductGroupCode = items[position].ProductGroupCode;

                holder.tv_Quantity.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.Quantity), ctx.GetString(Resource.String.Quantity_tt_ka));
                holder.tv_Price.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.Price), ctx.GetString(Resource.String.Price_tt_ka));
                holder.submitBtn.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.Submit), ctx.GetString(Resource.String.Save_tt_ka));
                holder.cancelBtn.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.Cancel), ctx.GetString(Resource.String.Cancel_tt_ka));
                holder.editBtn.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.Edit), ctx.GetString(Resource.String.Edit_tt_ka));
                holder.deleteBtn.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.Delete), ctx.GetString(Resource.String.Delete_tt_ka));

               // Set on text changed event for price Edit Text
                
                holder.priceEdit.AfterTextChanged += (s, e) =>
                {
                    try
                    {
                        // Skips text equal to prevPrice, which is how the edit button's own fill
                        // of the field is ignored.
                        if (prevPrice != holder.priceEdit.Text)
                        {
                            // Folds away any product still being typed in the fragment's entry
                            // fields before this row's change is counted.
                            ClearAddProductValues();

                            if (holder.priceEdit.Text == "0")
                            {
                                // A lone 0 is blanked instead of priced. Setting Text runs this
                                // handler again with the empty text, which then differs from
                                // prevPrice and takes the else branch.
                                holder.priceEdit.Text = "";
                            }
                            else
                            {
                                UtilMethods.CheckValidationForDecimal_QQ(holder.priceEdit.Text, holder.priceEdit);
                                // Moves DQ_GrandTotal by the difference between this row's old and
                                // new line totals and shows it. prevPrice is updated only
                                // afterwards, so the next change is compared with this text.
                                TextValueChanges(holder.tv_total.Text, holder.priceEdit.Text, holder.quantityEdit.Text);
                                prevPrice = holder.priceEdit.Text;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };
               
                // Set on text changed event for quantity Edit Text
                
                holder.quantityEdit.AfterTextChanged += (s, e) =>
                {
                    try
                    {
                        // Same flow as the price watcher, keyed on prevQuantity. TextValueChanges
                        // parses quantity as an int, so a quantity that is not a whole number
                        // makes the new line total zero there.
                        if (prevQuantity != holder.quantityEdit.Text)
                        {
                            ClearAddProductValues();
                            if (holder.quantityEdit.Text == "0")
                            {
                                holder.quantityEdit.Text = "";
                            }
                            else
                            {                                
                                UtilMethods.CheckValidationForDecimal_QQ(holder.quantityEdit.Text, holder.quantityEdit);
                                TextValueChanges(holder.tv_total.Text, holder.priceEdit.Text, holder.quantityEdit.Text);
                                prevQuantity = holder.quantityEdit.Text;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };

                // onclick to show the details of row

                
                holder.rightIcon.Click += (s, e) =>
                {
                    try
                    {
                        // Collapses the previously opened row before opening this one: its card
                        // and main layout are shown again and its edit panel hidden.
                        if (Prev_holder != null)
                        {
                            Prev_holder.relativelay.Visibility = ViewStates.Gone;
                            Prev_holder.card1.Visibility = ViewStates.Visible;
                            Prev_holder.editLayout.Visibility = ViewStates.Gone;
                            Prev_holder.card1.Visibility = ViewStates.Visible;
                            Prev_holder.mainLayout.Visibility = ViewStates.Visible;

                        }

                        // Copies the summary values into the detail panel, then swaps the card for
                        // the panel and records this row as the open one.
                        holder.amtVal1.Text = holder.tv_Amt.Text;
                        holder.printerTxt1.Text = holder.tv_title.Text;
                        holder.printerDscTxt1.Text = holder.tv_total.Text;

                        holder.relativelay.Visibility = ViewStates.Visible;
                        holder.card1.Visibility = ViewStates.Gone;
                        Prev_holder = holder;
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };

               // onclick to hide the details of row

                holder.rightIcon1.Click += (o, a) =>
                {
                    try
                    {
                        // Refreshes the detail texts from the summary and hides the panel.
                        // Prev_holder still points at this row, so a later open elsewhere just
                        // collapses it again.
                        holder.amtVal1.Text = holder.tv_Amt.Text;
                        holder.printerTxt1.Text = holder.tv_title.Text;
                        holder.printerDscTxt1.Text = holder.tv_total.Text;
                        holder.relativelay.Visibility = ViewStates.Gone;
                        holder.card1.Visibility = ViewStates.Visible;
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };

               // onclick to edit the  row

                holder.editBtn.Click += (o, a) => {
                    try
                    {
                        // Opening an edit first clears pending entry values, then swaps the main
                        // layout for the edit panel.
                        AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.Quote_TextCaption_Edit));
                        ClearAddProductValues();
                        holder.mainLayout.Visibility = ViewStates.Gone;
                        holder.editLayout.Visibility = ViewStates.Visible;
                        holder.printerEditTxt.Text = holder.tv_title.Text;
                        holder.printerDscEditTxt.Text = holder.tv_total.Text;
                        // prevQuantity and prevPrice must be set before the fields are filled, so
                        // the AfterTextChanged handlers see unchanged text and do not move the
                        // total.
                        prevQuantity = items[position].Quantity;
                        prevPrice = items[position].Price;
                        holder.priceEdit.Text = items[position].Price;
                        holder.quantityEdit.Text = items[position].Quantity;
                        if (!string.IsNullOrEmpty(prevQuantity) || !string.IsNullOrEmpty(prevPrice))
                        {
                            // Baseline for TextValueChanges: quantity 4 and price 2.50 give 10.00,
                            // the amount subtracted from DQ_GrandTotal when the first new value is
                            // typed.
                            PreviouscalculateTotal = Convert.ToDecimal(prevQuantity) * UtilMethods.Convert_ToDecimal_CultureValue(prevPrice);

                        }
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }

                    // Separate try, so the edit-open flag is set even if filling the panel failed.
                    // While the flag is set, OnCreateViewHolder keeps DQ_GrandTotal instead of
                    // reloading it.
                    try
                    {
                        CommonClass_DetailQuote.isDQEditOpen = true;
                        DetailQuoteAddproductFragment.IsCalculateButtonEnable(ctx);
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }

                };

                // onclick to delete the selected row data
                if (deleteBoundHolders.Add(holder))
                holder.deleteBtn.Click += (o, a) => {

                    try
                    {
                        AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.Quote_TextCaption_Delete));
                        // Reads the holder's position at tap time, not the position captured when
                        // it was bound, because earlier deletions shift the rows.
                        int position1 = holder.Position;
                        items.RemoveAt(position1);
                        NotifyItemRemoved(position1);
                        // Rows from the removed index onward are bound again, so their handlers
                        // capture their new positions.
                        NotifyItemRangeChanged(position1, items.Count);

                        decimal dec_GTotal = new decimal();
                        decimal dec_TFAvalue = new decimal();
                        string TFAValue = string.Empty;


                        // The displayed total may carry a currency symbol; it is stripped only
                        // when the country has one.
                        if (string.IsNullOrEmpty(UtilMethods.GetCountryBasedCurrencySymbol()))
                        {
                            TFAValue = DetailQuoteAddproductFragment.text_tfa_val.Text;
                        }
                        else
                        {
                            TFAValue = DetailQuoteAddproductFragment.text_tfa_val.Text.Replace(UtilMethods.GetCountryBasedCurrencySymbol(), "");
                        }
                        // Example: a DQ_TotalAmount of 100 and a row total reading 10.00 leave 90
                        // as the stored quote total.
                        dec_GTotal = CommonClass_DetailQuote.DQ_TotalAmount - UtilMethods.Convert_ToDecimalComma_CultureValue(Split(holder.tv_total.Text));
                        // When both fragment entry fields hold values, the displayed total
                        // includes that pending entry, so the row is subtracted from the displayed
                        // figure instead: a display of 110 becomes 100 while DQ_TotalAmount
                        // becomes 90. Otherwise both are 90.
                        if (!string.IsNullOrEmpty(DetailQuoteAddproductFragment.et_Amount.Text) && !string.IsNullOrEmpty(DetailQuoteAddproductFragment.et_Value.Text))
                        {

                            dec_TFAvalue = UtilMethods.Convert_ToDecimalComma_CultureValue(TFAValue) - UtilMethods.Convert_ToDecimalComma_CultureValue(Split(holder.tv_total.Text));
                        }
                        else

                        {
                            dec_TFAvalue = dec_GTotal;
                        }

                        DetailQuoteAddproductFragment.text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(dec_TFAvalue.ToString());
                        CommonClass_DetailQuote.DQ_TotalAmount = dec_GTotal;
                        DQ_GrandTotal = dec_TFAvalue;
                        DQ_FinalTotal = dec_TFAvalue;
                        // With no rows left, the fragment's list area is hidden.
                        if (items.Count == 0)
                        {
                            DetailQuoteAddproductFragment.recyclerLayout.Visibility = ViewStates.Gone;
                        }
                        // Clears the calculate flag and limits the pager to leftward swipes, as
                        // TextValueChanges also does.
                        CommonClass_DetailQuote.IsDQCalculate = false;
                        DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.left);
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }

                };

                // Onclick to submit the data after edit

                holder.submitBtn.Click += (o, a) => {
                  
                    try
                    {
                        AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.Quote_Edit_TextCaption_submit));

                        // Price is parsed by culture. An empty quantity counts as zero, and any
                        // other quantity goes through Convert.ToDecimal.
                        decimal dec_price = UtilMethods.Convert_ToDecimal_CultureValue(holder.priceEdit.Text);
                        decimal dec_quantity = string.IsNullOrEmpty(holder.quantityEdit.Text) ? decimal.Zero : Convert.ToDecimal(holder.quantityEdit.Text);

                        // A zero price or quantity is blanked, so the check below treats it as
                        // missing.
                        if (dec_price == decimal.Zero || dec_quantity == decimal.Zero)
                        {
                            if (dec_price == decimal.Zero)
                                holder.priceEdit.Text = "";
                            if (dec_quantity == decimal.Zero)
                                holder.quantityEdit.Text = "";
                        }

                        // IsColorGreen is read from the fragment. When it is false, the max-amount
                        // error is shown and the handler returns before the edit-open flag is
                        // cleared, leaving the panel open.
                        if (!DetailQuoteAddproductFragment.IsColorGreen)
                        {
                            ShowError_ExceededMaxAmount();
                            return;
                        }
                        if (!string.IsNullOrEmpty(holder.priceEdit.Text) && !string.IsNullOrEmpty(holder.quantityEdit.Text))
                        {
                            // The quantity must parse as an int. A decimal quantity passes the
                            // earlier check but throws here, before anything is committed.
                            int.Parse(holder.quantityEdit.Text);
                            // Accepts the running total as committed, so a later Cancel falls back
                            // to it.
                            DQ_FinalTotal = DQ_GrandTotal;
                            holder.editLayout.Visibility = ViewStates.Gone;
                            holder.card1.Visibility = ViewStates.Visible;
                            holder.mainLayout.Visibility = ViewStates.Visible;
                            // Writes back to the item at the position captured when this row was
                            // bound.
                            items[position].Price = holder.priceEdit.Text;
                            items[position].Quantity = holder.quantityEdit.Text;
                            // Example: price 2.50 × quantity 4 gives a line total of 10.00,
                            // shown after the StrTotal label.
                            items[position].Total = CommonClass.StrTotal + UtilMethods.GetFormattedCurrency((UtilMethods.Convert_ToDecimal_CultureValue(holder.priceEdit.Text) * int.Parse(holder.quantityEdit.Text)).ToString());
                            // CalculateTotal gets the same product as a decimal, for example 2.50
                            // × 4 = 10.00.
                            items[position].CalculateTotal = UtilMethods.Convert_ToDecimal_CultureValue(holder.priceEdit.Text) * int.Parse(holder.quantityEdit.Text);
                            holder.tv_Amt.Text = holder.quantityEdit.Text;
                            holder.tv_total.Text = CommonClass.StrTotal + UtilMethods.GetFormattedCurrency((UtilMethods.Convert_ToDecimal_CultureValue(holder.priceEdit.Text) * int.Parse(holder.quantityEdit.Text)).ToString());
                            holder.priceEdit.SetBackgroundResource(Resource.Drawable.edittext_inside_green);
                            holder.quantityEdit.SetBackgroundResource(Resource.Drawable.edittext_inside_green);
                            // DQ_TotalAmount takes the running total, which already includes this
                            // row's new line total from TextValueChanges.
                            CommonClass_DetailQuote.DQ_TotalAmount = DQ_GrandTotal;

                        }
                        else
                        {
                            // With a field missing, nothing is committed. Empty fields get the
                            // edit_text_selector background and filled ones the green one.
                            if (string.IsNullOrEmpty(holder.priceEdit.Text))
                            {
                                holder.priceEdit.SetBackgroundResource(Resource.Drawable.edit_text_selector);
                            }
                            else
                            {
                                holder.priceEdit.SetBackgroundResource(Resource.Drawable.edittext_inside_green);
                            }
                            if (string.IsNullOrEmpty(holder.quantityEdit.Text))
                            {
                                holder.quantityEdit.SetBackgroundResource(Resource.Drawable.edit_text_selector);
                            }
                            else
                            {
                                holder.quantityEdit.SetBackgroundResource(Resource.Drawable.edittext_inside_green);
                            }
                        }
                        CommonClass_DetailQuote.IsDQCalculate = false;
                        
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }

                    // Runs after both the committed and the incomplete path, but not after the
                    // early return for the max-amount error.
                    try
                    {
                        CommonClass_DetailQuote.isDQEditOpen = false;
                        DetailQuoteAddproductFragment.IsCalculateButtonEnable(ctx);
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }


                };
                // Onclik to cancel the adit and return to the previous state
                holder.cancelBtn.Click += (o, a) => {
                   
                    try
                    {
                        AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.Quote_Edit_TextCaption_Cancel));

                        holder.editLayout.Visibility = ViewStates.Gone;
                        holder.card1.Visibility = ViewStates.Visible;
                        holder.mainLayout.Visibility = ViewStates.Visible;

                        // Example: with DQ_FinalTotal at 100 and a running total moved to 105
                        // while typing, the display and DQ_GrandTotal both return to 100. The
                        // item's stored Price and Quantity were never changed, so no item is
                        // touched.
                        DetailQuoteAddproductFragment.text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(DQ_FinalTotal.ToString());
                        DQ_GrandTotal = DQ_FinalTotal;
                        holder.priceEdit.SetBackgroundResource(Resource.Drawable.edittext_inside_green);
                        holder.quantityEdit.SetBackgroundResource(Resource.Drawable.edittext_inside_green);
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                    try
                    {
                        // Clearing the flag lets OnCreateViewHolder reload DQ_GrandTotal from
                        // DQ_TotalAmount again.
                        CommonClass_DetailQuote.isDQEditOpen = false;
                        DetailQuoteAddproductFragment.IsCalculateButtonEnable(ctx);
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };


                // onclick to show the details of row when we edit the fields
                holder.arrowIcon.Click += (o, a) => {
                   
                    try
                    {
                        // Closes the edit panel and shows DQ_TotalAmount, leaving DQ_GrandTotal
                        // and the edit-open flag as they are.
                        holder.editLayout.Visibility = ViewStates.Gone;
                        holder.mainLayout.Visibility = ViewStates.Visible;

                        DetailQuoteAddproductFragment.text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass_DetailQuote.DQ_TotalAmount.ToString());
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };

                 // When the culture decimal separator is a comma and the device brand matches, the
                 // price field suppresses the system keyboard. The activity's custom keyboard is
                 // shown on touch and focus and hidden on focus loss.
                 if (DetailQuoteAddproductFragment.CultureValue == ","
                    && DetailQuoteAddproductFragment.deviceBrand.CaseInsensitiveContains("samsung"))
                {
                    DetailQuoteAddproductFragment detailQuoteAddproductFragment = new DetailQuoteAddproductFragment();
                    holder.priceEdit.ShowSoftInputOnFocus = false;

                    holder.priceEdit.Touch += (sender, e) =>
                    {
                        mainActivity.ShowKeyboardWithAnimation();
                        // Handled set to false lets the EditText still process the touch itself,
                        // for focus and cursor placement.
                        e.Handled = false;
                    };
                    holder.priceEdit.FocusChange += (sender, e) =>
                    {
                        if (!e.HasFocus)
                        {
                            mainActivity.HideCustomKeyBoard();
                        }
                        else
                        {
                            mainActivity.ShowKeyboardWithAnimation();
                        }
                    };
                }

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }

        
        // method to calculate the Value based on New Price, Quantity and previous data
        public void TextValueChanges(string amtTotal, string price, string quantity)
        {
            // Derives a new line total from price and quantity, moves DQ_GrandTotal by its
            // difference from PreviouscalculateTotal, then shows the result in the fragment. An
            // empty quantity counts as 0. A quantity that is not an int throws in the inner try;
            // this is logged and leaves both quantity and price at 0.
            try
            {
                int quantity1 = 0;
                int prevQuantity1 = 0;

                decimal price1 = 0;
                decimal prevPrice1 = 0;

                try
                {
                    quantity1 = Convert.ToInt32(string.IsNullOrEmpty(quantity) ? "0" : quantity);
                    price1 = UtilMethods.Convert_ToDecimal_CultureValue(price);

                }
                catch (Exception ex)
                {
                    AppLoggerDroid.TrackErrorWithException(ctx, ex);
                }

                // New fields
                calculateTotal = (quantity1) * (price1);

                // previous fields

                prevQuantity1 = Convert.ToInt32(string.IsNullOrEmpty(prevQuantity) ? "0" : prevQuantity);
                prevPrice1 = UtilMethods.Convert_ToDecimal_CultureValue(prevPrice);

                // calculation of grand total
                DQ_GrandTotal = (DQ_GrandTotal - (PreviouscalculateTotal)) + calculateTotal;
                // Example: DQ_GrandTotal is 100 with the row counted at 10.00, and quantity 4
                // becomes 6 at price 2.50. calculateTotal is then 15.00 and the total becomes 100
                // − 10 + 15 = 105. PreviouscalculateTotal becomes 15, so the next change is
                // measured from 15.
                PreviouscalculateTotal = calculateTotal;

                DetailQuoteAddproductFragment.text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(DQ_GrandTotal.ToString());
                
                DetailQuotePagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.left);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }

        public string Split(string amtTotal) //split the string 
        {
            // Returns the amount part of a total label by splitting on each character of the
            // currency symbol. With symbol "$", "Label $12.50" gives "Label " and "12.50", and the
            // second part is returned. An empty symbol gives an empty separator array, for which
            // String.Split splits on whitespace.
            string SplittedVlaue = string.Empty;
            try
            {
                string[] SplitRow = new string[1];
                string amtValue = amtTotal;
                SplitRow = amtValue.Split(UtilMethods.GetCountryBasedCurrencySymbol().ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // Any other number of parts makes it split on ':' instead. Fewer than two parts
                // then throws at the index, which is logged and yields an empty string.
                if (SplitRow.Length != 2)
                {
                    SplitRow = amtValue.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                }
                SplittedVlaue = SplitRow[1];
                return SplittedVlaue;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
            return SplittedVlaue;
        }

        public void ClearAddProductValues()
        {
            // Folds a product still being entered in the fragment, amount × value, out of the
            // displayed total. The result becomes the stored, running and committed total, and the
            // entry fields and search are emptied. Nothing happens when amount, value and search
            // text are all empty.
            try
            {
                decimal quantity_Amt = 0;
                decimal value_Amt = 0;
                decimal tot_val_Amt = 0;

                if (!string.IsNullOrEmpty(DetailQuoteAddproductFragment.et_Amount.Text) || !string.IsNullOrEmpty(DetailQuoteAddproductFragment.et_Value.Text) || !string.IsNullOrEmpty(DetailQuoteAddproductFragment.searchText))
                {
                    AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.Quote_TextCaption_Clear));

                    // Example: with a display of 110, amount 2 and value 5, 2 × 5 = 10 is
                    // subtracted and all three totals become 100. The amount must be an int; an
                    // unparsable one is logged and leaves every total unchanged.
                    quantity_Amt = Convert.ToInt32(DetailQuoteAddproductFragment.et_Amount.Text == string.Empty ? "0" : DetailQuoteAddproductFragment.et_Amount.Text);
                    value_Amt = UtilMethods.Convert_ToDecimal_CultureValue(DetailQuoteAddproductFragment.et_Value.Text);
                    tot_val_Amt = quantity_Amt * value_Amt;
                    string TFAValue = UtilMethods.GetTotalAmount(DetailQuoteAddproductFragment.text_tfa_val.Text);

                    // The result is written back as a plain decimal string without currency
                    // formatting, then read back for the totals.
                    DetailQuoteAddproductFragment.text_tfa_val.Text = (UtilMethods.Convert_ToDecimalComma_CultureValue(TFAValue) - tot_val_Amt).ToString();
                  

                    decimal dec_TFAvalue = UtilMethods.Convert_ToDecimalComma_CultureValue(DetailQuoteAddproductFragment.text_tfa_val.Text);
                    CommonClass_DetailQuote.DQ_TotalAmount = dec_TFAvalue;
                    DQ_GrandTotal = dec_TFAvalue;
                    DQ_FinalTotal = dec_TFAvalue;

                    DetailQuoteAddproductFragment.IsBlank = false;
                     DetailQuoteAddproductFragment.searchText = "";
                    DetailQuoteAddproductFragment.search.SetQuery("", false);
                    DetailQuoteAddproductFragment.IsBlank = true;
                    DetailQuoteAddproductFragment.et_Amount.Text = "";
                    DetailQuoteAddproductFragment.et_Value.Text = "";

                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }
        
        // method to set fonts
        
        public void setFonts()
        {
            // Loads two font names from resources and applies them to the fields of the row
            // inflated last. It is called from OnCreateViewHolder, once per new row.
            try
            {
                string fontBold = ctx.Resources.GetString(FastPass.Droid.Resource.String.fonts_KlinicSlab_Book);
                string fontNormal = ctx.Resources.GetString(FastPass.Droid.Resource.String.fonts_opensansregular);

                CustomFontMethods.ApplyFonts_EditText(fontBold, priceEdit, quantityEdit);
                CustomFontMethods.ApplyFonts_TextView(fontBold, txtPrice, txtQuantity);
                CustomFontMethods.ApplyFonts_TextView(fontNormal, tv_Amt, tv_title, amtVal1, printerTxt1, editBtn, deleteBtn, printerEditTxt, submitBtn, cancelBtn);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }
        // method to show error for reaching the max approval amount 
        
        public void ShowError_ExceededMaxAmount()
        {
            // Hides the keyboard, then shows the localized message followed by
            // CommonClass_DetailQuote.DQ_MaxApprovalAmount formatted as currency. It has no try of
            // its own, so a failure surfaces in the submit handler's catch.
            HideKeyboard();
            string errorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.Quote_DQ_EnterValidAmount), ctx.Resources.GetString(Resource.String.Enterthevalidamount_tt_ka)) + UtilMethods.GetFormattedCurrency(CommonClass_DetailQuote.DQ_MaxApprovalAmount.ToString());
            commonErrorMessages.ShowErrorAlertDialog(ctx, errorMessage);
        }
        
        public void HideKeyboard()
        {
            // Uses the window token of the row inflated last, so the keyboard is hidden for that
            // row's window.
            try
            {
                var manager = (InputMethodManager)ctx.GetSystemService(Context.InputMethodService);
                manager.HideSoftInputFromWindow(itemView.WindowToken, HideSoftInputFlags.None);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }
        
        /// <summary>
        /// Reads the static list, so it reflects changes made through any adapter instance.
        /// </summary>
        public override int ItemCount => items.Count;

        /// <summary>
        /// Forwards holder clicks to subscribers; with none attached, nothing happens.
        /// </summary>
        void OnClick(DetailQuoteuoteRecyclerViewAdapterClickEventArgs args) => ItemClick?.Invoke(this, args);

        void OnLongClick(DetailQuoteuoteRecyclerViewAdapterClickEventArgs args) => ItemLongClick?.Invoke(this, args);
    }
    
}
