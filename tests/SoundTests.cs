/*
 * Checks that sound events drive one "Music" audio source: a second track replaces the first
 * looping one, a stop event halts it, and an effect is reported without the loop marker.
 */
using fenlaro.extensions.sound;
using fenlaro.extensions.sound.api.events;
using UnityEngine;
using Xunit;

namespace Ayo.Tests
{
	public class SoundTests : EngineTest
	{
		[Fact]
		public void SoundEventsLoopAndReplaceTheMusicStopItAndPlayAnEffectOnce()
		{
			// Each clip is registered under the same name the events later pass, so the extension
			// can find it.
			foreach (var name in new[] { "menu", "game", "gameover" })
				Resources.Add(name, new AudioClip { name = name });
			Start(typeof(SoundExtension));
			var played = Output(() => {
				dispatcher.Dispatch(new SoundEvent(SoundEvent.Type.PLAY_MUSIC_TRACK, "menu"));
				dispatcher.Dispatch(new SoundEvent(SoundEvent.Type.PLAY_MUSIC_TRACK, "game"));
			});
			Assert.Equal(new[] { "Play music: menu (loop)", "Play music: game (loop)" }, played.Trim().Split('\n'));
			// Both tracks went through this one object, so its clip being "game" shows the first
			// track was replaced.
			var music = GameObject.Find("Music").GetComponent<AudioSource>();
			Assert.Equal("game", music.clip.name);
			Assert.True(music.isPlaying);
			dispatcher.Dispatch(new SoundEvent(SoundEvent.Type.STOP_MUSIC_TRACK));
			Assert.False(music.isPlaying);
			played = Output(() => dispatcher.Dispatch(new SoundEvent(SoundEvent.Type.PLAY_SOUND_EFFECT, "gameover")));
			Assert.Equal("Play sound: gameover", played.Trim());
		}
	}
}
