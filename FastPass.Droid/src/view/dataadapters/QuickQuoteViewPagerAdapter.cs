/*
 * Provides the three fixed pages of a quick quote pager, each backed by a new fragment from the
 * page's NewInstance factory. Because GetItemPosition returns PositionNone, every page is
 * recreated after a data-set change.
 */
using Android.App;
using FastPass.Droid.view.fragments;
using Java.Lang;
using Object = Java.Lang.Object;
using Android.Support.V4.App;

namespace FastPass.Droid.view.dataadapters
{
    class QuickQuoteViewPagerAdapter : FragmentPagerAdapter
    {
        Android.App.FragmentManager childFragmentManager;

        public QuickQuoteViewPagerAdapter(Android.Support.V4.App.FragmentManager fm) : base(fm) { }

        public override int Count => 3;

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            // Positions 0, 1 and 2 map to the three quick quote fragments in order.
            switch (position)
            {
                case 0:
                    return QuickQuoteFragment.NewInstance();
                case 1:
                    return QuickQuoteCalCulateFragment.NewInstance();
                case 2:
                    return QuickQuoteTotalEquipCostFragment.NewInstance();
            }

            // Any position outside 0–2 falls back to a new first-page fragment.
            return QuickQuoteFragment.NewInstance();
        }

        public override int GetItemPosition(Java.Lang.Object @object)
        {
            // PositionNone makes the pager rebuild every page whenever the data set changes.
            return PositionNone;
        }
    }
}
