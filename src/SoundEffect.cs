/*
 * Plays the alert sound resource on a separate thread so the caller does not block, and reports
 * through IsFinished whether a playback is running. Play does nothing while a previous playback is
 * still running.
 */
using System.IO;
using System.Media;
using System.Threading;
using RaldeDex.Properties;

namespace RaldeDex
{
    public class SoundEffect
    {
        public bool IsFinished
        {
            get { return _isStopped; }
        }
        private Thread _soundThread;
        private bool _isStopped = true;

        public SoundEffect()
        {
        }

        public void Play()
        {
            if (!_isStopped) return;

            _soundThread = new Thread(PlayThread);
            _soundThread.Start();
        }

        private void PlayThread()
        {
            _isStopped = false;

            SoundPlayer soundPlayer = new SoundPlayer(Resources.alert);
            soundPlayer.PlaySync();

            _isStopped = true;
        }
    }
}
