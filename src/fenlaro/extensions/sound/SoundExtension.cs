using robotlegs.bender.framework.api;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.extensions.eventCommandMap.api;
using fenlaro.extensions.sound.api.events;
using fenlaro.extensions.sound.api.model;
using fenlaro.extensions.sound.api.view;
using fenlaro.extensions.sound.impl;

namespace fenlaro.extensions.sound
{
	/// <summary>
	/// Robotlegs extension for sound: the model that plays, the mediator of sound views, and the
	/// command for each SoundEvent.
	/// </summary>
	public class SoundExtension : IExtension
	{
		public void Extend(IContext context)
		{
			IMediatorMap mediatorMap = context.injector.GetInstance<IMediatorMap>();
			IEventCommandMap commandMap = context.injector.GetInstance<IEventCommandMap>();

			context.injector.Map<ISoundModel>().ToSingleton<SoundModel>();

			mediatorMap.Map(typeof(ISoundView)).ToMediator(typeof(SoundMediator));

			commandMap.Map(SoundEvent.Type.PLAY_MUSIC_TRACK).ToCommand<SoundCommand>();
			commandMap.Map(SoundEvent.Type.STOP_MUSIC_TRACK).ToCommand<SoundCommand>();
			commandMap.Map(SoundEvent.Type.PLAY_SOUND_EFFECT).ToCommand<SoundCommand>();
		}
	}
}
