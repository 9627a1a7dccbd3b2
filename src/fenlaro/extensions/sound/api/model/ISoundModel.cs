namespace fenlaro.extensions.sound.api.model
{
	public interface ISoundModel
	{
		void PlayMusicTrack(string name);
		void StopMusicTrack();
		void PlaySoundEffect(string name);
	}
}
