/*
 * Gives a view pager three pages, each created through NewInstance on FirmquoteFragment,
 * FirmQuoteAddproductFragment or Firmquotethird, by way of the fragment manager passed in.
 */
using Android.Support.V4.App;
using FastPass.Droid.view.fragments;
using Fragment = Android.Support.V4.App.Fragment;


namespace FastPass.Droid.view.dataadapters
{
    internal class FirmquotePagerAdapter : FragmentPagerAdapter
    {

        Android.App.FragmentManager childFragmentManager;

        public FirmquotePagerAdapter(FragmentManager fm) : base(fm)
        {
        }

        public override int Count
        {
            get
            {
                // Must match the cases in GetItem; raising it without adding a case makes the new
                // page repeat the first fragment.
                return 3;
            }
        }


        public override Fragment GetItem(int position)
        {

            switch (position)
            {
                case 0:
                    return FirmquoteFragment.NewInstance();
                case 1:
                    return FirmQuoteAddproductFragment.NewInstance();
                case 2:
                    return Firmquotethird.NewInstance();
                default:
                    return FirmquoteFragment.NewInstance();
            }
        }
        /// <summary>
        /// Returning PositionNone for every page makes the pager treat each page as changed on a
        /// data set notification, so pages are rebuilt rather than kept.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object)
        {
            return PositionNone;
        }
    }
}
