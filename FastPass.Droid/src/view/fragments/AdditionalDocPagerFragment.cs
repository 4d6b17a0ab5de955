/*
 * A fragment pages through the additional documents of one credit application, with tabs instead
 * of swipes. The credit application ID and partner ID travel in the arguments bundle and are kept
 * in static fields, as are most of the views. The panel toggles between an expanded state
 * (VisibleData: comments, required-docs panel, collapse button) and a collapsed state (HideData:
 * expand button only). Expanding schedules a collapse: 20 seconds from hideMessage, or 5 seconds
 * from ShowVisibility.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.dataadapters;
using ALRITRO.Droid.Utility;
using FastPass.Droid.androidutils;
using static Android.Support.Design.Widget.TabLayout;

namespace FastPass.Droid.view.fragments
{
	public class AdditionalDocPagerFragment : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// Because these fields are static, they point to the views of the most recently created
		/// view and are shared by all instances.
		/// </summary>
		public static AddDocCustomViewPager pager;
		public static Button button1, button2;
		TextView addDocTitle, tv_require_docs, tv_attach_reqdoc;
		public static TextView tv_CreditAppDocComments;

		public static int creditApplicationId;
		public static string PartnerId;
		public RelativeLayout rl_require_docs;
		public static LinearLayout ll_contentlayout, ll_barlayout;
		public override void OnCreate(Bundle savedInstanceState)
		{
			// The comment list is reset on each create so that comments from a previous
			// application are not shown.
			CommonClass.CreditAppDocComments = new System.Collections.Generic.List<string>();
			// Without the key, the static IDs keep whatever an earlier instance stored.
			if (Arguments != null && Arguments.ContainsKey("creditAppId"))
			{
				creditApplicationId = Arguments.GetInt("creditAppId");
				PartnerId = Arguments.GetString("partnerId");
			}
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.fragment_additionaldoc_pager, container, false);
			try
			{
				pager = view.FindViewById<AddDocCustomViewPager>(Resource.Id.pager);
				TabLayout tabLayout = view.FindViewById<TabLayout>(Resource.Id.tabLayout);
				button1 = view.FindViewById<Button>(Resource.Id.btnAdditionaldoc);
				button2 = view.FindViewById<Button>(Resource.Id.btnAdditionaldoc1);
				rl_require_docs = view.FindViewById<RelativeLayout>(Resource.Id.rl_require_docs);
				addDocTitle = view.FindViewById<TextView>(Resource.Id.addDocTitle);
				tv_require_docs = view.FindViewById<TextView>(Resource.Id.tv_require_docs);
				tv_attach_reqdoc = view.FindViewById<TextView>(Resource.Id.tv_attach_reqdoc);
				tv_CreditAppDocComments = view.FindViewById<TextView>(Resource.Id.tv_CreditAppDocComments);
				ll_contentlayout = view.FindViewById<LinearLayout>(Resource.Id.ll_contentlayout);
				ll_barlayout = view.FindViewById<LinearLayout>(Resource.Id.ll_barlayout);

				// The child fragment manager nests the page fragments under this fragment.
				pager.Adapter = new AdditionalDocPagerAdapter(base.ChildFragmentManager, Context, creditApplicationId, PartnerId);

				pager.OffscreenPageLimit = 0;

				tabLayout.SetupWithViewPager(pager, true);
				LinearLayout tabStrip = (LinearLayout)tabLayout.GetChildAt(0);

				setLocalization();

				((ViewGroup)tabStrip).GetChildAt(0).Touch += (o, s) =>
				{
					// This handler runs for every touch event on the first tab, so one tap repeats
					// these steps and schedules several 20-second collapses.
					pager.CurrentItem = 0;
					VisibleData();
					hideMessage();
					pager.setAllowedSwipeDirection(SwipeDirection.none);
				};

				tabLayout.TabSelected += (s, e) =>
				{
					// Selecting the second tab (position 1) expands the panel and schedules a
					// collapse; the first tab is handled by the touch handler above.
					if (e.Tab.Position == 1)
					{
						VisibleData();
						hideMessage();
					}
				};


				// With swiping disabled, the tabs are the only way to change pages.
				pager.setAllowedSwipeDirection(SwipeDirection.none);
				button1.Click += Button1_Click;
				button2.Click += Button2_Click;
				ll_contentlayout.Click += OpenLayout;
				ApplyFonts();

				UtilMethods.ResetTimer(this.Activity);
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
			}
			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstance)
		{
			hideMessage();
		}

		private void setLocalization()
		{
			try
			{
				addDocTitle.Text = UtilMethods.GetLocalizationString(this.Resources.GetString(Resource.String.lbl_additional_document), this.Resources.GetString(Resource.String.add_document_title_es));
				tv_require_docs.Text = UtilMethods.GetLocalizationString(this.Resources.GetString(Resource.String.lbl_reqd_docs), this.Resources.GetString(Resource.String.lbl_reqd_docs_es));
				tv_attach_reqdoc.Text = UtilMethods.GetLocalizationString(this.Resources.GetString(Resource.String.lbl_attach_reqd_doc), this.Resources.GetString(Resource.String.lbl_attach_reqd_doc_es));

				// The cast assumes a MainActivity host. Under any other host it throws, and the
				// catch logs it after the three labels are already set.
				MainActivity mainActivity = (MainActivity)this.Activity;
				// Making menu group 0 non-checkable leaves no bottom-navigation item marked while
				// this screen shows.
				mainActivity.bottom_navigation.Menu.SetGroupCheckable(0, false, true);
				mainActivity.tv_label.Text = UtilMethods.GetLocalizationString(this.Resources.GetString(Resource.String.lbl_additional_document), this.Resources.GetString(Resource.String.add_document_title_es));
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
			}
		}

		/// <summary>
		/// This waits 20,000 ms and then collapses, with no cancellation. For example, expanding 15
		/// seconds after the view appears still collapses 5 seconds later.
		/// </summary>
		public async void hideMessage()
		{
			try
			{
				await Task.Delay(20000);
				HideData();
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
			}
		}

		/// <summary>
		/// The collapse button only hides the panel; the expand button also schedules the 5-second
		/// collapse.
		/// </summary>
		private void Button2_Click(object sender, EventArgs e)
		{
			try
			{
				HideData();
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
			}
		}

		private void Button1_Click(object sender, EventArgs e)
		{
			try
			{
				VisibleData();
				ShowVisibility();
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
			}
		}

		public AdditionalDocPagerFragment()
		{
		}

		/// <summary>
		/// The IDs go into both the static fields and the bundle, so OnCreate can restore them when
		/// the system recreates the fragment through the parameterless constructor.
		/// </summary>
		public AdditionalDocPagerFragment(int creditAppId, string partnerId)
		{
			try
			{
				creditApplicationId = creditAppId;
				PartnerId = partnerId;
				Bundle args = new Bundle();
				args.PutInt("creditAppId", creditAppId);
				args.PutString("partnerId", partnerId);
				Arguments = args;
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
			}
		}

		/// <summary>
		/// This swaps the two buttons, so exactly one of them is visible after either state change.
		/// </summary>
		public void VisibleData()
		{
			try
			{
				tv_CreditAppDocComments.Visibility = ViewStates.Visible;
				rl_require_docs.Visibility = ViewStates.Visible;
				button2.Visibility = ViewStates.Visible;
				button1.Visibility = ViewStates.Gone;
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
			}
		}

		public void HideData()
		{
			try
			{
				tv_CreditAppDocComments.Visibility = ViewStates.Gone;
				rl_require_docs.Visibility = ViewStates.Gone;
				button2.Visibility = ViewStates.Gone;
				button1.Visibility = ViewStates.Visible;
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
			}
		}

		/// <summary>
		/// A collapse is scheduled only after an expand, while the collapse button shows. The
		/// Handler posts to the current thread's looper after 5,000 ms.
		/// </summary>
		public void ShowVisibility()
		{
			try
			{
				if (button2.Visibility == ViewStates.Visible)
				{
					Handler handler = new Handler();
					Action mAction = () =>
					{
						HideData();
					};
					handler.PostDelayed(mAction, 5000);
				}
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
			}
		}

		/// <summary>
		/// A tap on the content area expands the panel only while it is collapsed.
		/// </summary>
		private void OpenLayout(object sender, EventArgs e)
		{
			if (button1.Visibility == ViewStates.Visible)
			{
				try
				{
					VisibleData();
					ShowVisibility();
				}
				catch (Exception ex)
				{
					AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
				}
			}
		}

		/// <summary>
		/// The comments are joined with ", ", so ["ID", "Payslip"] shows as "ID, Payslip". The view
		/// is hidden when the list is null or empty.
		/// </summary>
		public void GetCreditAppDocComments()
		{
			try
			{
				if (CommonClass.CreditAppDocComments != null && CommonClass.CreditAppDocComments.Count > 0)
				{
					tv_CreditAppDocComments.Visibility = ViewStates.Visible;
					tv_CreditAppDocComments.Text = string.Join(", ", CommonClass.CreditAppDocComments);
				}
				else
				{
					tv_CreditAppDocComments.Visibility = ViewStates.Gone;
				}
			}
			catch (Exception ex)
			{
				AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
			}
		}

		/// <summary>
		/// The light font is applied to the title, the two labels and the comments view.
		/// </summary>
		public void ApplyFonts()
		{
			var primaryFont = this.Resources.GetString(Resource.String.open_sans_regular);
			var boldFont = this.Resources.GetString(Resource.String.open_sans_bold);
			var mediumFont = this.Resources.GetString(Resource.String.open_sans_medium);
			var lightFont = this.Resources.GetString(Resource.String.open_sans_light);

			TextView[] textViews = { addDocTitle, tv_require_docs, tv_attach_reqdoc, tv_CreditAppDocComments };
			CustomFontMethods.ApplyFonts_TextView(lightFont, textViews);

		}
	}
}
