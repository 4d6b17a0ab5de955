/*
 * A RecyclerView adapter shows a list of tutorial items, each with a heading, a description and a
 * video. Binding a row fills the two texts from the item's Videotitle and VideoDesc, loads the URI
 * parsed from Videopath into the row's VideoView, and starts playback right away. Touching the row
 * restarts the video from the beginning if it is not playing. The view holder looks up the three
 * views once per inflated row.
 */
using Android.Content;
using Android.Media;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FastPass.Droid.view.fragments;
using ALRITRO.Droid.Utility;
using System;
using System.Collections.Generic;

namespace FastPass.Droid.view.dataadapters
{
    public class TutorialAdapter : RecyclerView.Adapter
    {
        List<TutorialModel> tutorials;
        Context ctx;
        public TutorialAdapter(List<TutorialModel> data, Context context)
        {
            this.tutorials = data;
            this.ctx = context;
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Indexes the list directly, so position must be below ItemCount.
            TutorialModel ca = tutorials[position];
            var vh = holder as TutorialAdapterViewHolder;
            vh.tv_tutorialheading.Text = ca.Videotitle;
            vh.tv_tutorialdesc.Text = ca.VideoDesc;
            var rn = ca.Videopath;
            Android.Net.Uri uri = Android.Net.Uri.Parse(rn);
            vh.vv_tutorial.SetVideoURI(uri);
            vh.vv_tutorial.RequestFocus();
            // Playback starts as soon as the row is bound, without waiting for a touch.
            vh.vv_tutorial.Start();
            vh.ItemView.Touch += delegate
         {
             try
             {
                 // Only a stopped video is rewound to 0 and restarted. A touch during playback
                 // leaves the video as it is.
                 bool isPlaying = vh.vv_tutorial.IsPlaying;
                 if (!isPlaying)
                 {
                     vh.vv_tutorial.SeekTo(0);
                     vh.vv_tutorial.Start();
                 }
             }
             catch (Exception ex)
             {
                 AppLoggerDroid.TrackErrorWithException(ctx, ex);
             }
         };
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                View row = null;
                row = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.activity_post_item, parent, false);
                var vh = new TutorialAdapterViewHolder(row);
                return vh;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
            // Reached only when inflation or holder construction throws; the caller then receives
            // null.
            return null;
        }
        public override int ItemCount
        {
            // This method should return the number of items.
            get { return tutorials.Count; }
        }
    }
    public class TutorialAdapterViewHolder : RecyclerView.ViewHolder
    {

        public TextView tv_tutorialheading { get; set; }
        public TextView tv_tutorialdesc { get; set; }
        public VideoView vv_tutorial { get; set; }
        public TutorialAdapterViewHolder(View itemView) : base(itemView)
        {
            try
            {
                // These view IDs from the activity_post_item layout are used for the heading,
                // description and video respectively.
                tv_tutorialheading = itemView.FindViewById<TextView>(Resource.Id.txt_bookingstatus);
                tv_tutorialdesc = itemView.FindViewById<TextView>(Resource.Id.txt_fromdate);
                vv_tutorial = itemView.FindViewById<VideoView>(Resource.Id.txt_todate);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }
    }
}
