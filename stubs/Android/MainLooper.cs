// Stand-in for Android's main looper (the one UI thread that Xamarin.Forms posts to): a queue of work and timers
// that the phone stand-in pumps on its own thread while it runs a command, installed as that thread's
// SynchronizationContext so that awaits in the app resume on it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class MainLooper : SynchronizationContext
    {
        private readonly Queue<(SendOrPostCallback Callback, object State)> _queue = new Queue<(SendOrPostCallback, object)>();
        private readonly List<(TimeSpan Due, TimeSpan Interval, Func<bool> Callback)> _timers = new List<(TimeSpan, TimeSpan, Func<bool>)>();
        private readonly AutoResetEvent _posted = new AutoResetEvent(false);
        private readonly Stopwatch _clock = Stopwatch.StartNew();

        private MainLooper()
        {
        }

        /// <summary>The looper of the app that runs now.</summary>
        public static MainLooper Current { get; private set; }

        /// <summary>Makes a new main looper for an app that starts (the phone boots); the UI work goes to it.</summary>
        public static MainLooper Prepare()
        {
            HttpWatch.Watch();
            Current = new MainLooper();
            Headless.Reset();
            Headless.Post = action => Current.Post(_ => action(), null);
            return Current;
        }

        /// <summary>Whether the app has ended (Quit, or back on the first page).</summary>
        public bool Ended { get; private set; }

        /// <summary>
        /// Called after each piece of UI work: the screen shows what the pages now are, as Android's does, before the
        /// next queued work (such as a reply) runs.
        /// </summary>
        public event Action WorkDone;

        public void End()
        {
            Ended = true;
            _posted.Set();
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_queue)
            {
                _queue.Enqueue((d, state));
            }
            _posted.Set();
        }

        // The app's async void handlers (taps, page loads) tell the context when they start and end; the UI
        // has not settled while one of them still waits for its reply.
        private int _operations;

        public override void OperationStarted() => Interlocked.Increment(ref _operations);

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref _operations);
            _posted.Set();
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        /// <summary>Runs the callback on the UI thread after each interval while it returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (_queue)
            {
                _timers.Add((_clock.Elapsed + interval, interval, callback));
            }
            _posted.Set();
        }

        /// <summary>
        /// Pumps the UI work on the calling thread until nothing was queued for <paramref name="quiet"/> while no
        /// HTTP request is open, or <paramref name="max"/> has passed, or the app ended.
        /// </summary>
        public void RunUntilIdle(TimeSpan quiet, TimeSpan max)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(this);
            try
            {
                var start = _clock.Elapsed;
                var lastWork = start;
                while (!Ended && _clock.Elapsed - start < max)
                {
                    if (RunOne())
                    {
                        Run(() => WorkDone?.Invoke());
                        lastWork = _clock.Elapsed;
                        continue;
                    }
                    var waited = _clock.Elapsed - lastWork;
                    // A reply is read and applied a little after its request ends: the quiet counts from then too.
                    var sinceReply = Stopwatch.GetElapsedTime(HttpWatch.LastStop);
                    if (sinceReply < waited)
                        waited = sinceReply;
                    // A handler that waits for the user (a dialog) or for longer than a reply takes does not hold
                    // the phone.
                    var waiting = Volatile.Read(ref _operations) > 0 && Headless.Dialogs.Count == 0 && waited < TimeSpan.FromSeconds(5);
                    if (waited >= quiet && HttpWatch.Open == 0 && !waiting)
                        break;
                    var wait = quiet > waited ? quiet - waited : TimeSpan.FromMilliseconds(50);
                    var nextTimer = NextTimer();
                    if (nextTimer < wait)
                        wait = nextTimer;
                    _posted.WaitOne(wait < TimeSpan.Zero ? TimeSpan.Zero : wait);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private bool RunOne()
        {
            (SendOrPostCallback Callback, object State) work;
            lock (_queue)
            {
                var now = _clock.Elapsed;
                var index = _timers.FindIndex(t => t.Due <= now);
                if (index >= 0)
                {
                    var timer = _timers[index];
                    _timers.RemoveAt(index);
                    work = (_ =>
                    {
                        if (timer.Callback())
                            StartTimer(timer.Interval, timer.Callback);
                    }, null);
                }
                else if (_queue.Count > 0)
                    work = _queue.Dequeue();
                else
                    return false;
            }
            Run(() => work.Callback(work.State));
            return true;
        }

        private TimeSpan NextTimer()
        {
            lock (_queue)
            {
                var next = TimeSpan.MaxValue;
                foreach (var timer in _timers)
                {
                    if (timer.Due < next)
                        next = timer.Due;
                }
                return next == TimeSpan.MaxValue ? next : next - _clock.Elapsed;
            }
        }

        private static void Run(Action work)
        {
            try
            {
                work();
            }
            catch (Exception e)
            {
                // On a phone an exception nobody catches closes the app; here it is shown and the app goes on.
                Console.Error.WriteLine(e);
                Headless.Notice("crash: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }

    /// <summary>Counts the HTTP requests that are open, so that the UI thread waits for their answers.</summary>
    internal static class HttpWatch
    {
        private static int _open;
        private static bool _watching;

        private static long _lastStop = Stopwatch.GetTimestamp();

        public static int Open => Volatile.Read(ref _open);

        /// <summary>When the last request ended (a Stopwatch timestamp).</summary>
        public static long LastStop => Interlocked.Read(ref _lastStop);

        public static void Watch()
        {
            if (_watching)
                return;
            _watching = true;
            DiagnosticListener.AllListeners.Subscribe(new ListenerObserver());
        }

        private sealed class ListenerObserver : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this, name => name.StartsWith("System.Net.Http.HttpRequestOut", StringComparison.Ordinal));
            }

            public void OnNext(KeyValuePair<string, object> value)
            {
                if (value.Key == "System.Net.Http.HttpRequestOut.Start")
                    Interlocked.Increment(ref _open);
                else if (value.Key == "System.Net.Http.HttpRequestOut.Stop")
                {
                    Interlocked.Exchange(ref _lastStop, Stopwatch.GetTimestamp());
                    Interlocked.Decrement(ref _open);
                }
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }
    }
}
