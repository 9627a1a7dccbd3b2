using robotlegs.bender.extensions.mediatorMap.api;

namespace fenlaro.extensions.sound.api.view
{
	/// <summary>
	/// A view whose SoundEvents, dispatched on its own dispatcher, are relayed to the context.
	/// </summary>
	public interface ISoundView : IEventView
	{
	}
}
