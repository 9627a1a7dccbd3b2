using fenlaro.extensions.sound.api.events;
using fenlaro.extensions.sound.api.model;
using robotlegs.bender.extensions.commandCenter.api;

namespace fenlaro.extensions.sound.impl
{
	public class SoundCommand : ICommand
	{
		[Inject]
		public SoundEvent evt;
		[Inject]
		public ISoundModel model;

		public void Execute()
		{
			switch ((SoundEvent.Type)evt.type)
			{
			case SoundEvent.Type.PLAY_MUSIC_TRACK:
				model.PlayMusicTrack(evt.Name);
				break;
			case SoundEvent.Type.STOP_MUSIC_TRACK:
				model.StopMusicTrack();
				break;
			case SoundEvent.Type.PLAY_SOUND_EFFECT:
				model.PlaySoundEffect(evt.Name);
				break;
			}
		}
	}
}
