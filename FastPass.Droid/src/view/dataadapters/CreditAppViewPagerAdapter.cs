/*
 * Drives the credit application pager, which shows either three pages (partner search, customer
 * search, customer overview) or two (without partner search). The static
 * CreditAppCommon.ShowFrag_PartnerSearch flag picks the layout, and the constructor sets it from
 * the user's access level id in the config. Count and GetItem both read that flag, so they agree
 * only while it is unchanged between calls. GetItemPosition returns PositionNone, so a
 * NotifyDataSetChanged after the flag changes rebuilds the pages.
 */
using System;
using Android.Support.V4.App;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.fragments;
using FastPass.Models;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.dataadapters
{
    class CreditAppViewPagerAdapter : FragmentPagerAdapter
    {
        private ConfigSettingsResponse configSettingsResponse = new ConfigSettingsResponse();
        private string userContactAccessLevelId = string.Empty;

        public CreditAppViewPagerAdapter(FragmentManager fm) : base(fm)
        {
            GetUserAccessLevelIdForPartner_fromConfig();
        }

        public override int Count

        {
            get
            {
                // With the flag true, partner search is added as the first page, which moves the
                // other two up by one position.
                if (CreditAppCommon.ShowFrag_PartnerSearch)
                {
                    return 3;
                }
                return 2;
            }


        }

        public override Fragment GetItem(int position)
        {
            if (CreditAppCommon.ShowFrag_PartnerSearch)
            {
                switch (position)
                {
                    case 0:
                        return PartnerSearchFragment.NewInstance();
                    case 1:
                        return CustomerSearchFragment.NewInstance();
                    case 2:
                        return CustomerOverviewFragment.NewInstance();
                    // An out-of-range position falls back to the first page of the current layout.
                    default:
                        return PartnerSearchFragment.NewInstance();

                }
            }
            else
            {
                switch (position)
                {
                    case 0:
                        return CustomerSearchFragment.NewInstance();
                    case 1:
                        return CustomerOverviewFragment.NewInstance();
                    default:
                        return CustomerSearchFragment.NewInstance();
                }
            }
        }
        public void addOnPageChangeListener()
        {

        }
        /// <summary>
        /// PositionNone makes the pager rebuild every page on NotifyDataSetChanged.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object)
        {
            return PositionNone;
        }
        /// <summary>
        /// If the access level id appears inside the admin resource string, partner search is
        /// hidden, and any other non-empty id shows it. Contains is a substring test: if that
        /// string held "10", an id of "1" would also count as admin. A null or empty id leaves the
        /// flag at its previous value.
        /// </summary>
        public void GetUserAccessLevelIdForPartner_fromConfig()
        {
            try
            {
                userContactAccessLevelId = UtilMethods.GetUserAccessLevelId_fromConfig();
                if (!string.IsNullOrEmpty(userContactAccessLevelId))
                {
                    if (Android.App.Application.Context.Resources.GetString(Resource.String.UR_Admin).Contains(userContactAccessLevelId))
                    {
                        CreditAppCommon.ShowFrag_PartnerSearch = false;
                    }
                    else
                    {
                        CreditAppCommon.ShowFrag_PartnerSearch = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }
    }
}
