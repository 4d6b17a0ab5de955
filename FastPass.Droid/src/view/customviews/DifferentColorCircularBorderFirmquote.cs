using Android.Widget;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// The ring chart of the product pages, with its own portion layout.
    /// </summary>
    public class DifferentColorCircularBorderFirmquote : DifferentColorCircularBorder
    {
        public DifferentColorCircularBorderFirmquote(RelativeLayout parentLayout) : base(parentLayout, Resource.Layout.border_portion_firmquote)
        {
        }
    }
}
