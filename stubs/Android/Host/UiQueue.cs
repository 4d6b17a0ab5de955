// Stand-in for the Android platform (Mono.Android), which cannot be had on this machine: the phone's main
// thread. One queue of UI items with a virtual clock, and the SynchronizationContext that brings `await`
// back to it. Plain managed code.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.StandIn
{
    internal sealed class UiQueue
    {
        sealed class Item
        {
            public long Due;
            public long Seq;
            public Action Action;
            public object Owner;
        }

        const long QuietMs = 150;
        const long DrainCapMs = 30000;

        readonly object gate = new object();
        readonly List<Item> items = new List<Item>();
        readonly AutoResetEvent signal = new AutoResetEvent(false);
        long seq;
        long now;
        int pendingOps;
        long lastActivity = Stopwatch.GetTimestamp();

        public readonly UiContext Context;
        public Thread UiThread;

        public UiQueue()
        {
            Context = new UiContext(this);
            UiThread = Thread.CurrentThread;
        }

        public long Now
        {
            get { lock (gate) return now; }
        }

        public bool IsUiThread => Thread.CurrentThread == UiThread;

        public void Post(Action action, long delayMs = 0, object owner = null)
        {
            lock (gate)
            {
                // Due is read from the virtual clock, which moves only when Drain or Wait take
                // items or Wait advances it. So, unlike Android's main looper, a delayed item
                // never falls due just because real time passes.
                var item = new Item { Due = now + Math.Max(0, delayMs), Seq = ++seq, Action = action, Owner = owner };
                int i = items.Count;
                while (i > 0 && items[i - 1].Due > item.Due)
                    i--;
                items.Insert(i, item);
                if (delayMs <= 0)
                    lastActivity = Stopwatch.GetTimestamp();
            }
            signal.Set();
        }

        /// <summary>Removes posted items of an owner (Handler.RemoveCallbacks); action null removes all of them.</summary>
        public void Remove(object owner, Action action)
        {
            lock (gate)
                items.RemoveAll(i => i.Owner == owner && (action == null || Equals(i.Action, action)));
        }

        public void OperationStarted()
        {
            lock (gate)
                pendingOps++;
        }

        public void OperationCompleted()
        {
            lock (gate)
            {
                pendingOps--;
                lastActivity = Stopwatch.GetTimestamp();
            }
            signal.Set();
        }

        public void Clear()
        {
            lock (gate)
            {
                items.Clear();
                pendingOps = 0;
            }
        }

        Item TakeDue(long by)
        {
            lock (gate)
            {
                if (items.Count == 0 || items[0].Due > by)
                    return null;
                var item = items[0];
                items.RemoveAt(0);
                if (item.Due > now)
                    now = item.Due;
                return item;
            }
        }

        /// <summary>Runs one UI item on the calling thread with the UI context installed.</summary>
        public void Run(Action action)
        {
            UiThread = Thread.CurrentThread;
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(Context);
            try
            {
                action();
            }
            catch (Exception e)
            {
                Phone.Crash(e);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
                lock (gate)
                    lastActivity = Stopwatch.GetTimestamp();
            }
        }

        public void Drain()
        {
            UiThread = Thread.CurrentThread;
            var watch = Stopwatch.StartNew();
            while (true)
            {
                var item = TakeDue(Now);
                if (item != null)
                {
                    Run(item.Action);
                    continue;
                }
                if (watch.ElapsedMilliseconds > DrainCapMs)
                    return;
                bool busy;
                lock (gate)
                    busy = pendingOps > 0 || Stopwatch.GetElapsedTime(lastActivity).TotalMilliseconds < QuietMs;
                if (!busy)
                    return;
                signal.WaitOne(10);
            }
        }

        public void Wait(int ms)
        {
            UiThread = Thread.CurrentThread;
            long start = Now;
            // The virtual clock still moves the full ms, but real waiting is capped at 5 seconds.
            // For example, Wait(20000) covers 20000 virtual ms in about 5 real seconds, while a
            // device would spend the whole time.
            long budget = Math.Min(Math.Max(ms, 0), 5000);
            var watch = Stopwatch.StartNew();
            while (true)
            {
                double fraction = budget == 0 ? 1 : Math.Min(1.0, watch.ElapsedMilliseconds / (double)budget);
                long virtualNow = start + (long)(ms * fraction);
                Item item;
                while ((item = TakeDue(virtualNow)) != null)
                    Run(item.Action);
                lock (gate)
                    if (now < virtualNow)
                        now = virtualNow;
                if (fraction >= 1)
                    break;
                signal.WaitOne(10);
            }
            Drain();
        }
    }

    /// <summary>Posts continuations to the UI queue and counts async void work for Drain.</summary>
    internal sealed class UiContext : SynchronizationContext
    {
        readonly UiQueue queue;

        public UiContext(UiQueue queue)
        {
            this.queue = queue;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Post(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (queue.IsUiThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                queue.Post(() =>
                {
                    try
                    {
                        d(state);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait(TimeSpan.FromSeconds(30));
            }
        }

        public override void OperationStarted()
        {
            queue.OperationStarted();
        }

        public override void OperationCompleted()
        {
            queue.OperationCompleted();
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }
    }
}
