/*
 * Backs a RecyclerView of products added to a firm quote, where each row has a collapsed summary
 * card, an expandable detail view and an inline form for editing price and quantity. Edits, saves,
 * cancels and deletes keep a running quote total in step using three figures: grandTotal follows
 * the value while the user types, finalTotal holds the last committed value, and
 * CommonClass.FirmtotalAmount is the committed amount shared with the add-product fragment. Before
 * a row edit recomputes anything, ClearAddProductValues subtracts the fragment's pending product
 * entry from the displayed total and clears it. Each edit path then rewrites the fragment's total
 * label and resets the calculate flag. The list, totals, previous-text values and open-row holder
 * are static, so every adapter instance shares them.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.fragments;
using FastPass.Models;

using Utility = ALRITRO.Droid.Utility;


namespace FastPass.Droid.view.dataadapters
{
	public class FirmquoteAddProductAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// Static and assigned by reference in the constructor, so a delete here also removes the
		/// entry from the caller's list and affects every adapter instance.
		/// </summary>
		public static List<AddProductDetails> items;
		public Context ctx;
		/// <summary>
		/// Reassigned on every inflation, so these view fields only ever point at the most recently
		/// created row; the per-row handlers use the holder's views instead.
		/// </summary>
		ImageView rightIcon, arrowIcon, rightIcon1;
		public static LinearLayout mainLayout;
		LinearLayout relativelay;
		public static RelativeLayout editLayout;
		TextView editBtn, deleteBtn, submitBtn, cancelBtn, amtTitle, tv_Amt, tv_title, amtVal1, printerTxt1, printerEditTxt;
		public static CardView card1;
		EditText priceEdit, quantityEdit;
		CommonErrorMessages commonErrorMessages;
		/// <summary>
		/// Last text seen in the quantity and price fields; the AfterTextChanged handlers skip
		/// recomputing when the text matches, and the edit button sets both before filling the
		/// fields.
		/// </summary>
		public static String prevQuantity;
		public static String prevPrice;
		/// <summary>
		/// calculateTotal is the line total of the row being edited; PreviouscalculateTotal is that
		/// row's amount already counted in grandTotal, and it is subtracted before the new line
		/// total is added.
		/// </summary>
		decimal calculateTotal;
		decimal PreviouscalculateTotal;
		/// <summary>
		/// grandTotal is the live figure while typing; finalTotal is the figure that cancel reverts
		/// to.
		/// </summary>
		public static decimal grandTotal=0, finalTotal=0;
		public View itemView;
		bool IsDataValid;
		/// <summary>
		/// Row whose detail view was last opened through rightIcon; opening another row collapses
		/// this one first.
		/// </summary>
		public static FirmquoteRecyclerViewAdapterViewHolder Prev_holder = null;
		TextView txtPrice, txtQuantity;
		int getColorDarkGray;
		Color DarkGray;

		FastPass.Droid.view.activities.MainActivity mainActivity;

		public FirmquoteAddProductAdapter(List<AddProductDetails> data, Context context)
		{
			items = data;
			ctx = context;
			// Throws InvalidCastException unless the context is a MainActivity; the
			// custom-keyboard handlers need this reference.
			mainActivity = (FastPass.Droid.view.activities.MainActivity)context;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			try {
				int layoutId = Resource.Layout.customer_visits_list_item;
				itemView = LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
				rightIcon = itemView.FindViewById<ImageView>(Resource.Id.rightIcon);
				rightIcon1 = itemView.FindViewById<ImageView>(Resource.Id.rightIcon1);
				arrowIcon = itemView.FindViewById<ImageView>(Resource.Id.arrowIcon);
				relativelay = itemView.FindViewById<LinearLayout>(Resource.Id.relativelay);
				mainLayout = itemView.FindViewById<LinearLayout>(Resource.Id.mainLayout);
				editLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.editLayout);
				editBtn = itemView.FindViewById<TextView>(Resource.Id.editBtn);
				deleteBtn = itemView.FindViewById<TextView>(Resource.Id.deleteBtn);
				submitBtn = itemView.FindViewById<TextView>(Resource.Id.submitBtn);
				cancelBtn = itemView.FindViewById<TextView>(Resource.Id.cancelBtn);
				card1 = itemView.FindViewById<CardView>(Resource.Id.card1);
				priceEdit = itemView.FindViewById<EditText>(Resource.Id.priceedit);
				quantityEdit = itemView.FindViewById<EditText>(Resource.Id.quantityedit);
				// Uses the same ids as priceEdit and quantityEdit, so these refer to the same two
				// views, typed as TextView.
				txtPrice = itemView.FindViewById<TextView>(Resource.Id.priceedit);
				txtQuantity = itemView.FindViewById<TextView>(Resource.Id.quantityedit);
				tv_Amt = itemView.FindViewById<TextView>(Resource.Id.cost_val);
				tv_title = itemView.FindViewById<TextView>(Resource.Id.tv_title);
				amtVal1 = itemView.FindViewById<TextView>(Resource.Id.amtVal1);
				printerTxt1 = itemView.FindViewById<TextView>(Resource.Id.printerTxt1);
				printerEditTxt = itemView.FindViewById<TextView>(Resource.Id.printerEditTxt);
				amtTitle = itemView.FindViewById<TextView>(Resource.Id.cost_cust);
				commonErrorMessages = CommonErrorMessages.Instance;
				// Both totals restart from the committed amount each time a row view is inflated.
				grandTotal = UtilMethods.Convert_ToDecimal_CultureValue(CommonClass.FirmtotalAmount.ToString());
				finalTotal = UtilMethods.Convert_ToDecimal_CultureValue(CommonClass.FirmtotalAmount.ToString());
				setFonts();
				// Clicks and long clicks on the holder are forwarded to the ItemClick and
				// ItemLongClick events.
				var vh = new FirmquoteRecyclerViewAdapterViewHolder(itemView, OnClick, OnLongClick);
				return vh;
			}
			catch (Exception ex) {
				Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
			}
			// Reached only after a logged failure; returns null in place of a holder.
			return null;
		}
		public static string TAG = "FirmQuote Addproduct List";
		public static int PositionCount = 0;

		public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
		{
			try
			{
				var item = items[position];

				var holder = viewHolder as FirmquoteRecyclerViewAdapterViewHolder;
				holder.tv_Amt.Text = items[position].Quantity;
				holder.tv_title.Text = items[position].Title;
				holder.tv_total.Text = items[position].Total;
				// Labels come from string resources, passed through GetLocalizationString with a
				// second resource string for each label.
				holder.ProductGroupCode = items[position].ProductGroupCode;
				holder.tv_Quantity.Text = ctx.GetString(Resource.String.product_quantity).GetLocalizationString(ctx.GetString(Resource.String.Quantity));
				holder.tv_Price.Text = ctx.GetString(Resource.String.spareparts_qty).GetLocalizationString(ctx.GetString(Resource.String.PriceWithoutComma));
				holder.submitBtn.Text = ctx.GetString(Resource.String.save).GetLocalizationString(ctx.GetString(Resource.String.Save));
				holder.cancelBtn.Text = ctx.GetString(Resource.String.inventory_amount).GetLocalizationString(ctx.GetString(Resource.String.Cancel));
				holder.editBtn.Text = ctx.GetString(Resource.String.edit).GetLocalizationString(ctx.GetString(Resource.String.Edit));
				holder.deleteBtn.Text = ctx.GetString(Resource.String.delete_char).GetLocalizationString(ctx.GetString(Resource.String.Delete));

				// Example: the field goes from "1" to "12" while prevPrice is "1", so the pending
				// entry is cleared, the text is validated, and the total is recomputed with price
				// 12.
				holder.priceEdit.AfterTextChanged += (s, e) =>
				{
					try {
						if (prevPrice != holder.priceEdit.Text) {
							ClearAddProductValues();
							// A lone "0" is blanked and the handler returns before prevPrice is
							// updated. Setting Text fires AfterTextChanged again with "", which
							// then recomputes with an empty price.
							if (holder.priceEdit.Text == "0") {
								holder.priceEdit.Text = "";
								return;
							}
							UtilMethods.CheckValidationForDecimal_QQ(holder.priceEdit.Text, holder.priceEdit);
							TextValueChanges(holder.tv_total.Text, holder.priceEdit.Text, holder.quantityEdit.Text);
							// The submit button is enabled only while the fragment's IsColorGreen
							// flag is true; otherwise it is disabled and faded.
							if (FirmQuoteAddproductFragment.IsColorGreen == false) {
								holder.submitBtn.Enabled = false;
								holder.submitBtn.Alpha = CommonClass.FadeAlpha;
							} else {
								holder.submitBtn.Enabled = true;
								holder.submitBtn.Alpha = CommonClass.NoAlpha;
							}
							prevPrice = holder.priceEdit.Text;
						}
					} catch(Exception ex) {
						Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
					}
				};
				holder.quantityEdit.AfterTextChanged += (s, e) =>
				{
					try {
						if (prevQuantity != holder.quantityEdit.Text) {
							ClearAddProductValues();
							if (holder.quantityEdit.Text == "0") {
								holder.quantityEdit.Text = "";
									return;
							}
							UtilMethods.CheckValidationForDecimal_QQ(holder.quantityEdit.Text, holder.quantityEdit);
							TextValueChanges(holder.tv_total.Text, holder.priceEdit.Text, holder.quantityEdit.Text);
							if (FirmQuoteAddproductFragment.IsColorGreen == false) {
								holder.submitBtn.Enabled = false;
								holder.submitBtn.Alpha = CommonClass.FadeAlpha;
							} else {
								holder.submitBtn.Enabled = true;
								holder.submitBtn.Alpha = CommonClass.NoAlpha;
							}
							prevQuantity = holder.quantityEdit.Text;
						}
					} catch(Exception ex) {
						Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
					}
				};

				// Opens this row's detail view, copying the summary values into it.
				holder.rightIcon.Click += (s, e) =>
				{
					try { 
						if (Prev_holder != null) {
							// Returns the previously opened row to its collapsed card state.
							Prev_holder.relativelay.Visibility = ViewStates.Gone;
							Prev_holder.card1.Visibility = ViewStates.Visible;
							Prev_holder.editLayout.Visibility = ViewStates.Gone;
							Prev_holder.card1.Visibility = ViewStates.Visible;
							Prev_holder.mainLayout.Visibility = ViewStates.Visible;
						}
						holder.amtVal1.Text = holder.tv_Amt.Text;
						holder.printerTxt1.Text = holder.tv_title.Text;
						holder.printerDscTxt1.Text = holder.tv_total.Text;
						holder.relativelay.Visibility = ViewStates.Visible;
						holder.card1.Visibility = ViewStates.Gone;
						Prev_holder = holder;
					} catch (Exception ex) {
						Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
					}
				};
				// Collapses this row's detail view without clearing Prev_holder.
				holder.rightIcon1.Click += (s, e) =>
				{
					try { 
						holder.amtVal1.Text = holder.tv_Amt.Text;
						holder.printerTxt1.Text = holder.tv_title.Text;
						holder.printerDscTxt1.Text = holder.tv_total.Text;
						holder.relativelay.Visibility = ViewStates.Gone;
						holder.card1.Visibility = ViewStates.Visible;
					} catch (Exception ex) {
						Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
					}
				};
				holder.editBtn.Click += (s, e) =>
				{
					try {
						Utility.AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.events_138_FQ_editItem_Clicked));
						// Runs first so the fragment's pending entry is removed from the total
						// before this row's baseline is taken.
						ClearAddProductValues();
						holder.mainLayout.Visibility = ViewStates.Gone;
						holder.editLayout.Visibility = ViewStates.Visible;
						holder.printerEditTxt.Text = holder.tv_title.Text;
						holder.printerDscEditTxt.Text = holder.tv_total.Text;
						// The previous values are set before the fields are filled, so the
						// AfterTextChanged events raised by the assignments see matching text and
						// skip recomputing.
						prevQuantity = items[position].Quantity;
						prevPrice = items[position].Price;
						holder.priceEdit.Text = items[position].Price;
						holder.quantityEdit.Text = items[position].Quantity;
						// Baseline for TextValueChanges. Example: stored quantity "3" and price
						// "2.50" give 7.50, which the next keystroke subtracts from grandTotal
						// before adding the new line total.
						if (!string.IsNullOrEmpty(prevQuantity) || !string.IsNullOrEmpty(prevPrice)) {
							PreviouscalculateTotal = Convert.ToDecimal(prevQuantity) * UtilMethods.Convert_ToDecimal_CultureValue(prevPrice);
						}
					} catch (Exception ex) {
						Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
					}

					try {
						// Marks an edit form as open, then asks the fragment to re-evaluate its
						// calculate button.
						CommonClass.isFQEditOpen = true;
						FirmQuoteAddproductFragment.IsCalculateButtonEnable(ctx);
					} catch (Exception ex) {
						Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
					}
				};

				holder.deleteBtn.Click += (s, e) =>
				{
				try { 
					Utility.AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.events_139_FQ_deleteBtn_Clicked));
					// Uses the holder's current adapter position, not the position captured when
					// the row was bound.
					int removePosition = holder.Position;
					items.RemoveAt(removePosition);

					NotifyItemRemoved(removePosition);
					// The range change makes the rows below rebind, so their handlers capture
					// their new positions.
					NotifyItemRangeChanged(removePosition, items.Count);

					decimal firstAmt= 0;
					decimal lastAmt =0;
					string convertedValue= string.Empty;
					// Removes the currency symbol from the displayed total so it can be parsed; if
					// the country has no symbol, the text is used unchanged.
					convertedValue =string.IsNullOrEmpty(UtilMethods.GetCountryBasedCurrencySymbol()) ? FirmQuoteAddproductFragment.text_tfa_val.Text : FirmQuoteAddproductFragment.text_tfa_val.Text.Replace(UtilMethods.GetCountryBasedCurrencySymbol(),"");
	   
					// Example: a committed total of 100 and a row total of 25 give firstAmt 75.
					firstAmt =CommonClass.FirmtotalAmount - UtilMethods.Convert_ToDecimalComma_CultureValue( Split(holder.tv_total.Text));
					// When the fragment has a pending quantity and price, the displayed label
					// includes them, so the row is subtracted from the displayed figure instead of
					// the committed one.
					if( !string.IsNullOrEmpty(FirmQuoteAddproductFragment.et_Amount.Text) && !string.IsNullOrEmpty(FirmQuoteAddproductFragment.et_Value.Text)){
						lastAmt =  UtilMethods.Convert_ToDecimalComma_CultureValue(convertedValue)-UtilMethods.Convert_ToDecimalComma_CultureValue(Split(holder.tv_total.Text));
					}else{
						lastAmt=firstAmt;
					}
					FirmQuoteAddproductFragment.text_tfa_val.Text= UtilMethods.GetAmountWithCurrencySymbolandComma(lastAmt.ToString());
					// The committed amount leaves out any pending entry, while grandTotal and
					// finalTotal follow the displayed figure.
					CommonClass.FirmtotalAmount= firstAmt; grandTotal=lastAmt; finalTotal=lastAmt;

					if (items.Count == 0) {
						FirmQuoteAddproductFragment.recyclerLayout.Visibility = ViewStates.Gone;
					}
					CommonClass.IsFQCalculate = false;
					// Any change to the list resets the calculated state and limits the pager to
					// swiping left.
					FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.left);

					} catch (Exception ex) {
						Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
					}

				};
				holder.submitBtn.Click += (s, e) =>
				{
				    try { 
					Utility.AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.events_137_FQ_submitBtn_Clicked));
					decimal price = UtilMethods.Convert_ToDecimal_CultureValue(holder.priceEdit.Text);
					// Quantity is parsed with Convert.ToDecimal in the current culture, while
					// price goes through the culture helper.
					decimal quantity = string.IsNullOrEmpty(holder.quantityEdit.Text) ? 0 : Convert.ToDecimal(holder.quantityEdit.Text);
					// Zero values are blanked, so the check below fails and those fields get the
					// error border.
					if (price==0 || quantity==0 ) {
						if (price==0) {  holder.priceEdit.Text = ""; }
						if(quantity==0) { holder.quantityEdit.Text = ""; }
					}
					if (!string.IsNullOrEmpty(holder.priceEdit.Text) && !string.IsNullOrEmpty(holder.quantityEdit.Text)){
						int.Parse(holder.quantityEdit.Text);
						// Commits the live total, which TextValueChanges has already updated while
						// the user typed.
						finalTotal = grandTotal;
						holder.editLayout.Visibility = ViewStates.Gone;
						holder.card1.Visibility = ViewStates.Visible;
						holder.mainLayout.Visibility = ViewStates.Visible;
						items[holder.Position].Price = holder.priceEdit.Text;
						items[holder.Position].Quantity = holder.quantityEdit.Text;
						// Quantity must parse as an int here; example: price 2.50 and quantity 4
						// store a CalculateTotal of 10.00 and a Total string of StrTotal followed
						// by the formatted 10.00.
						items[holder.Position].Total = CommonClass.StrTotal + UtilMethods.GetFormattedCurrency((UtilMethods.Convert_ToDecimal_CultureValue(holder.priceEdit.Text) * int.Parse(holder.quantityEdit.Text)).ToString());
						items[holder.Position].CalculateTotal=UtilMethods.Convert_ToDecimal_CultureValue(holder.priceEdit.Text) * int.Parse(holder.quantityEdit.Text);
						holder.tv_Amt.Text = holder.quantityEdit.Text;
						holder.tv_total.Text =CommonClass.StrTotal+UtilMethods.GetFormattedCurrency((UtilMethods.Convert_ToDecimal_CultureValue(holder.priceEdit.Text) * int.Parse(holder.quantityEdit.Text)).ToString());
						holder.priceEdit.SetBackgroundResource(Resource.Drawable.added_layout);
						holder.quantityEdit.SetBackgroundResource(Resource.Drawable.added_layout);
						// Commits the same live figure as the shared amount.
						CommonClass.FirmtotalAmount = grandTotal;
					} else {
						 // Each empty field gets the error border and each filled field gets the
						 // normal one, and the form stays open.
						 if (string.IsNullOrEmpty(holder.priceEdit.Text)) {
							holder.priceEdit.SetBackgroundResource(Resource.Drawable.ErrorBorderBackground);
						} else {
							holder.priceEdit.SetBackgroundResource(Resource.Drawable.added_layout);
						}
						if (string.IsNullOrEmpty(holder.quantityEdit.Text)) {   
							holder.quantityEdit.SetBackgroundResource(Resource.Drawable.ErrorBorderBackground);
						} else {
							holder.quantityEdit.SetBackgroundResource(Resource.Drawable.added_layout);
						}
					}
					CommonClass.IsFQCalculate = false;
				    }catch(Exception ex){
						Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
			            }				
                    try {
							// Clears the edit-open flag and lets the fragment re-evaluate its
							// calculate button, even when the save path above failed.
							CommonClass.isFQEditOpen = false;
							FirmQuoteAddproductFragment.IsCalculateButtonEnable(ctx);
						} catch (Exception ex) {
							Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
						}
				};
				// Closes the form without touching the item, then resets the label and grandTotal
				// to finalTotal, discarding totals changed while typing.
				holder.cancelBtn.Click += (s, e) =>
				{
					try { 
						Utility.AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.events_136_FQ_cancelBtn_Clicked));
						holder.editLayout.Visibility = ViewStates.Gone;
						holder.card1.Visibility = ViewStates.Visible;
						holder.mainLayout.Visibility = ViewStates.Visible;
						FirmQuoteAddproductFragment.text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(finalTotal.ToString());
						grandTotal = finalTotal;
						holder.priceEdit.SetBackgroundResource(Resource.Drawable.added_layout);
						holder.quantityEdit.SetBackgroundResource(Resource.Drawable.added_layout);
					} catch (Exception ex) {
						Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
					}

					try {
						CommonClass.isFQEditOpen = false;
						FirmQuoteAddproductFragment.IsCalculateButtonEnable(ctx);
					} catch (Exception ex) {
						Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
					}

				};

				// Hides the form and shows the committed amount, but leaves grandTotal and
				// isFQEditOpen unchanged, unlike cancel.
				holder.arrowIcon.Click += (s, e) =>
				{
					try {
						holder.editLayout.Visibility = ViewStates.Gone;
						holder.mainLayout.Visibility = ViewStates.Visible;
						FirmQuoteAddproductFragment.text_tfa_val.Text= UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass.FirmtotalAmount.ToString());
					} catch (Exception ex) {
						Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
					}
				};

				// When the fragment reports a comma decimal separator on a Samsung device, the
				// system keyboard is suppressed for the price field and MainActivity's custom
				// keyboard is shown instead.
				if ((FirmQuoteAddproductFragment.CultureValue == ",") && FirmQuoteAddproductFragment.deviceBrand.CaseInsensitiveContains("samsung",StringComparison.InvariantCultureIgnoreCase))
				{
					FirmQuoteAddproductFragment fragment = new FirmQuoteAddproductFragment();
					holder.priceEdit.ShowSoftInputOnFocus = false;
					holder.priceEdit.Touch += (sender, e) => {
						mainActivity.ShowKeyboardWithAnimation();
						// Leaving Handled false lets the EditText still process the touch for
						// focus and cursor placement.
						e.Handled = false;
					};
					holder.priceEdit.FocusChange += (sender, e) => {

						// Losing focus hides the custom keyboard; gaining focus shows it.
						if (e.HasFocus == false)
						{
							mainActivity.HideCustomKeyBoard();
							return;
						}
						mainActivity.ShowKeyboardWithAnimation();
					};
				}
			}
			catch (Exception ex) {
				Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
			}



		}
		/// <summary>
		/// Applies a row edit to the running total. Example: grandTotal 100 and a baseline of 7.50
		/// (3 × 2.50); changing the quantity to 4 gives 10, so grandTotal becomes 102.50 and the
		/// baseline becomes 10.
		/// </summary>
		public void TextValueChanges(string amtTotal, string price, string quantity)
		{
			try {
				int prevQuantityValue = 0;
				int quantityValue = 0;
				decimal priceValue = 0;
				decimal prevPriceValue = 0;
				try {
					// Quantity must be an integer string. If the quantity parse throws, price is
					// never parsed; either parse failure leaves a zero factor, so the line total
					// becomes 0.
					quantityValue = Convert.ToInt32(string.IsNullOrEmpty(quantity) ? "0" : quantity);
					priceValue = UtilMethods.Convert_ToDecimal_CultureValue(price);
				} catch (Exception ex) {
					Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
				}
				calculateTotal = quantityValue * priceValue;
				prevQuantityValue = Convert.ToInt32(string.IsNullOrEmpty(prevQuantity) ? "0" : prevQuantity);
				prevPriceValue = UtilMethods.Convert_ToDecimal_CultureValue(prevPrice);

				grandTotal = grandTotal - PreviouscalculateTotal + calculateTotal;
				PreviouscalculateTotal = calculateTotal;
				
				// Only the label and grandTotal change here; finalTotal and the committed amount
				// wait for submit.
				FirmQuoteAddproductFragment.text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(grandTotal.ToString());

				CommonClass.IsFQCalculate = false;
				FirmquotepagerFragment.pager.setAllowedSwipeDirection(SwipeDirection.left);

			} catch (Exception ex) {
				Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
			}

		}

		/// <summary>
		/// Returns the amount part of a row total string. Example: with the symbol "€", "Total:
		/// €25,00" splits into "Total: " and "25,00" and gives "25,00".
		/// </summary>
		public String Split(String amtTotal) {
            string resultString= string.Empty;
			try {
				String[] subStr = new string[1];
				String toSplit = amtTotal;
				// Splits on each character of the currency symbol, dropping empty pieces.
				subStr = toSplit.Split(UtilMethods.GetCountryBasedCurrencySymbol().ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				if (subStr.Length != 2) {
					// If the split does not give exactly two pieces, it splits on ':' instead;
					// "Total: 25.00" gives " 25.00", keeping the leading space.
					subStr = toSplit.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				}
				// With fewer than two pieces this throws, and the method returns an empty string
				// after logging.
				resultString = subStr[1];
                return resultString;
			}
			catch (Exception ex) {
				Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
			}
            return resultString;
		}

		/// <summary>
		/// Does nothing unless the fragment has a pending quantity, price or search text. Example:
		/// a label of 110 with pending quantity 2 and price 5 becomes 100, and that figure is
		/// stored as the committed, live and final total.
		/// </summary>
		public void ClearAddProductValues()
		{
			try {
				decimal priceValue = 0;
				decimal quantityValue = 0;
				decimal totalVal = 0;
				if (!string.IsNullOrEmpty(FirmQuoteAddproductFragment.et_Amount.Text) || !string.IsNullOrEmpty(FirmQuoteAddproductFragment.et_Value.Text) || !string.IsNullOrEmpty(FirmQuoteAddproductFragment.searchText)) {
					Utility.AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.events_141_FQ_clearaddproductvalues));
					// An empty quantity counts as 0, and a non-integer quantity throws, which
					// leaves the label and totals unchanged.
					quantityValue = Convert.ToInt32(FirmQuoteAddproductFragment.et_Amount.Text == string.Empty ? "0" : FirmQuoteAddproductFragment.et_Amount.Text);
					priceValue = UtilMethods.Convert_ToDecimal_CultureValue(FirmQuoteAddproductFragment.et_Value.Text);
					totalVal = quantityValue * priceValue;
					string amnttotal = UtilMethods.GetTotalAmount(FirmQuoteAddproductFragment.text_tfa_val.Text);
					/* QQ Calculation for all places */
					FirmQuoteAddproductFragment.text_tfa_val.Text = (UtilMethods.Convert_ToDecimalComma_CultureValue(amnttotal) - totalVal).ToString(); 
					decimal grandTotalNew = UtilMethods.Convert_ToDecimalComma_CultureValue(FirmQuoteAddproductFragment.text_tfa_val.Text);
					/* Assign calculated values to CommonClass for Edit functionalities not to calculate QQ again */
			        CommonClass.FirmtotalAmount = grandTotalNew;
                  	grandTotal=grandTotalNew;
					finalTotal=grandTotalNew;
	/* end of Common class ,variable value calculation */
					FirmQuoteAddproductFragment.IsBlank = false;
					FirmQuoteAddproductFragment.searchText = "";
					FirmQuoteAddproductFragment.search.SetQuery("", false);/*Search view text blank*/
					FirmQuoteAddproductFragment.IsBlank = true;
					FirmQuoteAddproductFragment.et_Amount.Text = "";
					FirmQuoteAddproductFragment.et_Value.Text = "";
				}
			}
			catch (Exception ex) {
				Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
			}
		}

		/// <summary>
		/// Works on the view fields of the last inflated row, so it must run after the FindViewById
		/// calls in OnCreateViewHolder. The edit fields get the medium face and the labels and
		/// buttons get the regular face.
		/// </summary>
		public void setFonts()
		{
			try {
			string customfonttypeFace_Roboto_Medium = ctx.Resources.GetString(Resource.String.roboto_medium);
			string customfonttypeFace_Roboto_Regular = ctx.Resources.GetString(Resource.String.roboto_regular);
			EditText[] editTextArray = { priceEdit, quantityEdit };
			CustomFontMethods.ApplyFonts_EditText(customfonttypeFace_Roboto_Medium, editTextArray);
			TextView[] textViewArray = { txtPrice, txtQuantity };
			CustomFontMethods.ApplyFonts_TextView(customfonttypeFace_Roboto_Medium, textViewArray);
			TextView[] textViewArrayMulti = { tv_Amt, tv_title, amtVal1, printerTxt1, editBtn, deleteBtn, printerEditTxt, submitBtn, cancelBtn };
			CustomFontMethods.ApplyFonts_TextView(customfonttypeFace_Roboto_Regular, textViewArrayMulti);
			} catch (Exception ex) {
				Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
			}
		}

		public override int ItemCount
		{
			// Counts the shared static list, so deletes made through any instance are reflected
			// here.
			get { return items.Count; }
		}
		public event EventHandler<FirmquoteRecyclerViewAdapterClickEventArgs> ItemClick;
		public event EventHandler<FirmquoteRecyclerViewAdapterClickEventArgs> ItemLongClick;

		/// <summary>
		/// Null-conditional invoke, so clicks are ignored when no handler is subscribed.
		/// </summary>
		void OnClick(FirmquoteRecyclerViewAdapterClickEventArgs args) { ItemClick?.Invoke(this, args); }
		void OnLongClick(FirmquoteRecyclerViewAdapterClickEventArgs args) { ItemLongClick?.Invoke(this, args); }
	}

}
