/*
 * Shows a list of MessageDetail records in a RecyclerView, one row per record. OnCreateViewHolder
 * inflates a row layout and wraps it in the nested holder, which looks up its two text views once.
 * OnBindViewHolder then fills those views from the record at the given position. The adapter keeps
 * the list it was given and reads it again on every bind.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FastPass.Models;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.dataadapters
{
    public class NotificationsAdapter : RecyclerView.Adapter
    {

        Context ctx;
        List<MessageDetail> items;
        public NotificationsAdapter(List<MessageDetail> data, Context context)
        {
            this.ctx = context;
            this.items = data;
        }

        public override int ItemCount
        {
            get
            {
                return items.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            MessageDetail newInfo = items[position];
            // The cast matches because every holder this adapter receives was created by
            // OnCreateViewHolder below.
            var holder1 = holder as NotificationsRecyclerViewAdapterViewHolder;

            // The message type is shown as the row title and the message text as its description.
            holder1.tv_title.Text = newInfo.MessageType;
            holder1.tv_description.Text = newInfo.MessageText;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = null;
            var id = Resource.Layout.NotificationsRVLayout;
            // Passing false leaves attaching the row to the RecyclerView; the parent only supplies
            // layout parameters.
            itemView = LayoutInflater.From(parent.Context).Inflate(id, parent, false);

            var vh = new NotificationsRecyclerViewAdapterViewHolder(itemView);
            return vh;
        }

        public class NotificationsRecyclerViewAdapterViewHolder : RecyclerView.ViewHolder
        {
            public TextView tv_title { get; set; }
            public TextView tv_description { get; set; }
          
            public NotificationsRecyclerViewAdapterViewHolder(View itemView) : base(itemView)
            {
                tv_title = itemView.FindViewById<TextView>(Resource.Id.tv_title);
                tv_description = itemView.FindViewById<TextView>(Resource.Id.tv_description);
              
            }
          
        }

       

    }
}
