using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Models;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// The customer search results, one row per customer showing its name.
    /// </summary>
    public class CustomArrayAdapter_Custsearch : ArrayAdapter<SearchCustByCustNameOrTaxIDResponseDetailType>
    {
        private readonly List<SearchCustByCustNameOrTaxIDResponseDetailType> customers;

        public CustomArrayAdapter_Custsearch(Context context, int textViewResourceId, List<SearchCustByCustNameOrTaxIDResponseDetailType> objects) : base(context, textViewResourceId, objects)
        {
            customers = objects;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            TextView view = (TextView)base.GetView(position, convertView, parent);
            view.Text = customers[position].CustomerName;
            return view;
        }

        /// <summary>
        /// Makes the customer at the position the one selected customer, the only entry of
        /// CreditAppCommon's match list that the overview reads, and returns it.
        /// </summary>
        public SearchCustByCustNameOrTaxIDResponseDetailType GetSelectedItem(int position)
        {
            SearchCustByCustNameOrTaxIDResponseDetailType customer = customers[position];
            CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType = new List<SearchCustByCustNameOrTaxIDResponseDetailType> { customer };
            return customer;
        }
    }
}
