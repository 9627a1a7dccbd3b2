using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.extensions.sound.api.events
{
	/// <summary>
	/// Asks for a music track or a sound effect by its clip's name. STOP_MUSIC_TRACK needs no name.
	/// </summary>
	public class SoundEvent : Event
	{
		public enum Type
		{
			PLAY_MUSIC_TRACK,
			STOP_MUSIC_TRACK,
			PLAY_SOUND_EFFECT
		}

		public SoundEvent(Type type) : base(type) { }

		public SoundEvent(Type type, string name) : base(type)
		{
			_name = name;
		}

		private string _name;

		public string Name
		{
			get { return _name; }
		}
	}
}
