/*
 * Robotlegs guard that approves its mapped command only while the injected game's board is not
 * flagged as game over.
 */
using robotlegs.bender.framework.api;
using robotlegs.bender.bundles.mvcs;
using fenlaro.ayo.model;
using fenlaro.ayo.events;
using fenlaro.ayo.service;


namespace fenlaro.ayo.controller.command
{
	public class AyoNotGameoverGuard:IGuard
	{
		
		[Inject]
		public AyoGame game;
		
		public AyoNotGameoverGuard ()
		{
		}
		
		public bool Approve ()
		{
			return !game.board.gameOver;
		}
	}
}
