/*
 * Lists the customers returned by a name-or-tax-id search in a RecyclerView, one row per array
 * element, each showing the name, a one-line address and a select button. Tapping a row's select
 * button replaces the shared CreditAppCommon customer list with a copy of that row's customer. It
 * then calls SubmitCreditPP on a newly created CustomerSearchFragment to carry on with the credit
 * application. Both binding and the click handler index the array by the holder's AdapterPosition,
 * not by the position argument.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.fragments;
using FastPass.Models;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.dataadapters
{
    public class CustomerAddressRecyclerViewAdapter : RecyclerView.Adapter
    {
        Context mContext;
        SearchCustByCustNameOrTaxIDResponseDetailType[] mdata;
        public static String TAG = "Customer Info List";

        public CustomerAddressRecyclerViewAdapter(SearchCustByCustNameOrTaxIDResponseDetailType[] data, Context context)
        {
            mContext = context;
            mdata = data;
        }

        /// <summary>
        /// The array is set once in the constructor, and a null array would throw here when the
        /// RecyclerView asks for the count.
        /// </summary>
        public override int ItemCount => mdata.Length; 


        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            try
            {

                var searchCustByCustNameOrTaxIDResponseDetailType = mdata[viewHolder.AdapterPosition];
                SearchCustByCustNameOrTaxIDResponseDetailType searchCustByCustNameOrTaxIDRes = new SearchCustByCustNameOrTaxIDResponseDetailType();
                CustomerAddress customerAddress = new CustomerAddress();
                searchCustByCustNameOrTaxIDRes.Address = customerAddress;
                var holder = viewHolder as CustomerAddressRecyclerViewHolder;
                holder.tv_customerName.Text = mdata[viewHolder.AdapterPosition].CustomerName.Trim();
                holder.tv_customerAddress.Text = mdata[viewHolder.AdapterPosition].Address.AddressLine1 + ", " + mdata[viewHolder.AdapterPosition].Address.City
                    + ", " + mdata[viewHolder.AdapterPosition].Address.StateISO2Code + ", " + mdata[viewHolder.AdapterPosition].Address.PostalCode;
                // Button caption is resolved through GetLocalizationString from the two
                // select-caption resources.
                holder.selectBtn.Text = UtilMethods.GetLocalizationString(mContext.Resources.GetString(Resource.String.Generic_SelectCaps), mContext.Resources.GetString(Resource.String.TxtSelectCaps));
                // Holders are recycled, so the handler is attached only on a holder's first bind.
                // It reads AdapterPosition at tap time, so after reuse it still picks the row the
                // holder currently shows.
                if (!holder.selectBtn.HasOnClickListeners)
                {
                    holder.selectBtn.Click += (a, b) =>
                {
                    AppLoggerDroid.GetEvent(mContext, TAG, mContext.Resources.GetString(Resource.String.Event_CustomerInfoSelected));
                    // The shared list is replaced rather than appended to, so after a tap it holds
                    // exactly the one selected customer.
                    CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType = new System.Collections.Generic.List<SearchCustByCustNameOrTaxIDResponseDetailType>();
                    CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType.Add(new SearchCustByCustNameOrTaxIDResponseDetailType
                    {
                        CustomerID = mdata[viewHolder.AdapterPosition].CustomerID,
                        CustomerName = mdata[viewHolder.AdapterPosition].CustomerName,
                        Address = mdata[viewHolder.AdapterPosition].Address,
                        UID = mdata[viewHolder.AdapterPosition].UID,
                        DNBNumber = mdata[viewHolder.AdapterPosition].DNBNumber
                    });
                    // A new fragment instance, not added to any fragment manager here, is used
                    // only to call SubmitCreditPP with the Open caption and this adapter's
                    // context.
                    CustomerSearchFragment customerSearchFragment = new CustomerSearchFragment();
                    String buttonText = mContext.Resources.GetString(Resource.String.Generic_OpenCaps);
                    customerSearchFragment.SubmitCreditPP(buttonText, mContext, false);
                };
                }


            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(mContext, ex);
            }
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflates item_list_partinfo without attaching it to the parent, because the
            // RecyclerView attaches row views itself.
            View itemView = LayoutInflater.From(mContext).Inflate(Resource.Layout.item_list_partinfo, parent, false);
            CustomerAddressRecyclerViewHolder customerAddressRecyclerViewHolder = new CustomerAddressRecyclerViewHolder(itemView);
            return customerAddressRecyclerViewHolder;
        }

        public class CustomerAddressRecyclerViewHolder : RecyclerView.ViewHolder
        {
            public TextView tv_customerName
            {
                get;
                set;
            }
            public TextView tv_customerAddress
            {
                get;
                set;
            }
            public TextView selectBtn
            {
                get;
                set;
            }

            /// <summary>
            /// Looks up the three views once per holder so that binding doesn't repeat
            /// FindViewById, and the select button is found as a plain TextView.
            /// </summary>
            public CustomerAddressRecyclerViewHolder(View itemView) : base(itemView)
            {



                tv_customerName = itemView.FindViewById<TextView>(Resource.Id.tv_infocustomername);
                tv_customerAddress = itemView.FindViewById<TextView>(Resource.Id.tv_infoaddress);

                selectBtn = itemView.FindViewById<TextView>(Resource.Id.tv_infoselect);
            }



        }
    }
}
