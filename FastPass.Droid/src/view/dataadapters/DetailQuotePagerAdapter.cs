/*
 * Feeds a three-page view pager for the detail quote screens, building a new fragment through its
 * NewInstance factory each time the pager asks GetItem for a position.
 */
using Android.Support.V4.App;
using Android.Support.V4.View;
using FastPass.Droid.view.fragments;
using Fragment = Android.Support.V4.App.Fragment;

namespace FastPass.Droid.view.dataadapters
{
    class DetailQuotePagerAdapter : FragmentPagerAdapter
    {
        private Android.App.FragmentManager childFragmentManager;
                    

        public DetailQuotePagerAdapter(FragmentManager fm) : base(fm)
        {

        }

        public override int Count
        {
            // This must stay equal to the number of distinct cases in GetItem, so the pager only
            // asks for positions 0, 1 and 2.
            get { return 3; }
        }

        public override Fragment GetItem(int position)
        {
            switch (position)
            {
                case 0:
                    // Page 0 is the quote form, page 1 the add-product step and page 2 the result.
                    return DetailQuoteFragment.NewInstance();
                case 1:
                    return DetailQuoteAddproductFragment.NewInstance();
                case 2:
                   return DetailQuoteResultFragment.NewInstance();
                default:
                    // Any position outside 0 to 2 falls back to the first page's fragment instead
                    // of throwing.
                    return DetailQuoteFragment.NewInstance();
            }
        }

        /// <summary>
        /// Returning PositionNone makes the pager treat every page as changed and rebuild it on
        /// NotifyDataSetChanged.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object)
        {
            return PagerAdapter.PositionNone;
        }
    }
}
