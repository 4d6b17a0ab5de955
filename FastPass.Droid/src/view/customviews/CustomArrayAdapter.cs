/*
 * Shows a list of strings and sets each row's text in the app's regular font, whose asset path
 * comes from the Font_Regular string resource.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// A list of texts shown in the app's regular font.
    /// </summary>
    public class CustomArrayAdapter : ArrayAdapter<string>
    {
        public CustomArrayAdapter(Context context, int textViewResourceId, IList<string> objects) : base(context, textViewResourceId, objects)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = base.GetView(position, convertView, parent);
            // The row is cast to TextView, so textViewResourceId must name a layout whose root is
            // a TextView.
            CustomFontMethods.ApplyFonts_TextView(Context.Resources.GetString(Resource.String.Font_Regular), (TextView)view);
            return view;
        }
    }
}
