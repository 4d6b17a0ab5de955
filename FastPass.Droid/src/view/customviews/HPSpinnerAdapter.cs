using Android.Content;
using Android.Widget;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// The adapter of the app's drop-down lists: the chosen text in the spinner, the choices in
    /// the standard drop-down rows.
    /// </summary>
    public class HPSpinnerAdapter : ArrayAdapter<string>
    {
        public HPSpinnerAdapter(Context context, string[] items) : base(context, Android.Resource.Layout.SimpleSpinnerItem, items)
        {
            SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
        }
    }
}
