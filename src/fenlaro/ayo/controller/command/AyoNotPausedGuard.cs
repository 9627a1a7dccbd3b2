/*
 * Robotlegs guard that approves its mapped command only while the injected model's Paused flag is
 * false.
 */
using robotlegs.bender.framework.api;
using robotlegs.bender.bundles.mvcs;
using fenlaro.ayo.model;


namespace fenlaro.ayo.controller.command
{
	public class AyoNotPausedGuard:IGuard
	{
		[Inject]
		public AyoModel model;
		
		public AyoNotPausedGuard ()
		{
		}
		
		public bool Approve ()
		{
			return !this.model.Paused;
		}
	}
}
