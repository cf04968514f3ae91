/*
 * Plays the paste sound asynchronously, keeping successive starts at least 50 ms apart. A
 * stopwatch shared by every caller records when the last play began.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Media;

namespace RenneVo.Core
{
    public static class PasteSoundPlayer
    {
        private static readonly SoundPlayer _pasteSM = new SoundPlayer(RenneVo.Core.Properties.Resources.PasteWAV);

        private const int PASTESOUNDDURATION = 50;
        private static readonly Stopwatch _stopwatch = new Stopwatch();

        public static void Play()
        {
            long duration = _stopwatch.ElapsedMilliseconds;
            // A call arriving sooner blocks the caller for the rest of the gap and stops the
            // running sound first. For example, a call 20 ms after the last one sleeps 30 ms. The
            // very first call finds the stopwatch stopped and plays at once.
            if (_stopwatch.IsRunning && duration < PASTESOUNDDURATION)
            {
                Thread.Sleep(PASTESOUNDDURATION - (int)duration);
                _pasteSM.Stop();
            }
            
            _pasteSM.Play();
            _stopwatch.Reset();
            _stopwatch.Start();
        }

        private static void PlayStart(object sender, DoWorkEventArgs e)
        {
        }
    }
}
