/*
 * Gives the app one shared object for its feedback sounds. Most sounds wait their turn in
 * QueuedSoundPlayer, while the paste sound goes through PasteSoundPlayer. The ding and click play
 * synchronously and block the caller until they finish. Only the button-appear, paste and
 * mapping-simulator sounds check the user's options, on every call; the others always play.
 */
using System.Timers;
namespace RenneVo.Core
{
	/// <summary>
	/// Summary description for SoundManager.
	/// </summary>
	public class SoundManager
	{
		private static SoundManager _current = null;
		public static SoundManager Current
		{
			get
			{
				// Created on first access and reused afterwards.
				if (_current == null)
					_current = new SoundManager();

				return _current;
			}
		}

        /// <summary>
        /// These players are built once and reused. The methods below that load a resource stream
        /// create a fresh player on each call.
        /// </summary>
        private static readonly System.Media.SoundPlayer _baPlayer = new System.Media.SoundPlayer(RenneVo.Core.Properties.Resources.MagicButtonAppearWAV);
        private static readonly System.Media.SoundPlayer _pPlayer = new System.Media.SoundPlayer(RenneVo.Core.Properties.Resources.PasteWAV);
        private static readonly System.Media.SoundPlayer _aePlayer = new System.Media.SoundPlayer(RenneVo.Core.Properties.Resources.AutoExtractWAV);
        private static readonly System.Media.SoundPlayer _pmsPlayer = new System.Media.SoundPlayer(RenneVo.Core.Properties.Resources.MappingSimulatorPaste);

        public void PlayButtonAppear()
        {
            if (ButtonAppearSound)
                QueuedSoundPlayer.Play(_baPlayer);
        }

        public void PlayPaste()
        {
            if (PasteSound)
                PasteSoundPlayer.Play();
        }

        public void PlayAutoExtract()
        {
            QueuedSoundPlayer.Play(_aePlayer);
        }

        public void PlayPasteMappingSimulator()
        {
            if (PasteSound)
            {
                // Stopping first restarts the sound when it is already playing. This sound
                // bypasses the queue.
                _pmsPlayer.Stop();
                _pmsPlayer.Play();
            }
        }     

		public void PlayDoink()
		{
			System.Media.SoundPlayer soundPlayer = new System.Media.SoundPlayer();
			soundPlayer.Stream = RenneVo.Core.Properties.Resources.Incorrect;

            QueuedSoundPlayer.Play(soundPlayer);
		}

        public void PlayDing()
		{
			System.Media.SoundPlayer soundPlayer = new System.Media.SoundPlayer();
			soundPlayer.Stream = RenneVo.Core.Properties.Resources.Correct;

            soundPlayer.PlaySync();
		}
        
        public void PlayOK()
        {
            PlayOK(true);
        }

        /// <summary>
        /// When queued is false, the sound bypasses the queue and starts at once without waiting
        /// for queued sounds.
        /// </summary>
        public void PlayOK(bool queued)
        {
            System.Media.SoundPlayer soundPlayer = new System.Media.SoundPlayer();
            soundPlayer.Stream = RenneVo.Core.Properties.Resources.OK;
            
            if (queued)
                QueuedSoundPlayer.Play(soundPlayer);
            else
                soundPlayer.Play();
        }

        public void PlayPrompt()
        {
            System.Media.SoundPlayer soundPlayer = new System.Media.SoundPlayer();
            soundPlayer.Stream = RenneVo.Core.Properties.Resources.Prompt;

            QueuedSoundPlayer.Play(soundPlayer);
        }

        public void PlayClickEvent()
	    {
		    System.Media.SoundPlayer soundPlayer = new System.Media.SoundPlayer();
		    soundPlayer.Stream =  RenneVo.Core.Properties.Resources.ClickItEvent;

		    soundPlayer.PlaySync();
	    }

        /// <summary>
        /// Read from CommanderOptions on every call, so an option change applies to the next sound.
        /// </summary>
        public bool ButtonAppearSound
        {
            get { return CommanderOptions.Current.MagicButtonAppear; }
        }

        public bool PasteSound
        {
            get { return CommanderOptions.Current.Paste; }
        }
	}
}
