/*
 * Plays submitted sounds one at a time, in submission order, on a single BackgroundWorker, so
 * queued sounds never overlap each other. Play enqueues under the shared lock and starts the
 * worker when it is idle. The worker drains the queue and stops once it finds it empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Media;

namespace RenneVo.Core
{
    public static class QueuedSoundPlayer
    {
        public static object _synch = new object();
        public static readonly Queue<SoundPlayer> _playQueue = new Queue<SoundPlayer>();

        public static BackgroundWorker _worker;

        public static void Play(SoundPlayer sp)
        {
            lock (_synch)
            {
                if (_worker == null)
                {
                    _worker = new BackgroundWorker();
                    _worker.DoWork += PlayStart;
                    _worker.RunWorkerCompleted += PlayCompleted;
                }

                _playQueue.Enqueue(sp);
                if (!_worker.IsBusy)
                    _worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Each player is dequeued under the lock but played outside it, so Play callers are not
        /// held up while a sound runs.
        /// </summary>
        private static void PlayStart(Object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                SoundPlayer sp;
                lock (_synch)
                {
                    if (_playQueue.Count == 0)
                        return;
                    sp = _playQueue.Dequeue();
                }
                sp.PlaySync();
            }
        }

        /// <summary>
        /// Catches a sound enqueued after the worker found the queue empty but while IsBusy was
        /// still true, which Play would not have started.
        /// </summary>
        private static void PlayCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lock (_synch)
            {
                if (_playQueue.Count > 0 && !_worker.IsBusy)
                    _worker.RunWorkerAsync();
            }
        }

    }
}
