using robotlegs.bender.bundles.mvcs;
using fenlaro.extensions.sound.api.events;

namespace fenlaro.extensions.sound.impl
{
	/// <summary>
	/// Relays a sound view's requests to the context, where SoundCommand plays them.
	/// </summary>
	public class SoundMediator : Mediator
	{
		public override void Initialize()
		{
			AddViewListener(SoundEvent.Type.PLAY_MUSIC_TRACK, Dispatch);
			AddViewListener(SoundEvent.Type.STOP_MUSIC_TRACK, Dispatch);
			AddViewListener(SoundEvent.Type.PLAY_SOUND_EFFECT, Dispatch);
		}
	}
}
