/*
 * Runs on GAME_OVER: adds player one's pot count to the model's running total and reports the new
 * total through the social service.
 */
using fenlaro.extensions.social.api;
using fenlaro.ayo.service;
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using fenlaro.ayo.model;

namespace fenlaro.ayo.controller.command
{
	public class AddScoreTotalCommand : ICommand
	{
		[Inject]
		public AyoGame game;
		[Inject]
		public IEventDispatcher dispatcher;
		[Inject]
		public ISocialService service;
		[Inject]
		public AyoModel model;

		public void Execute()
		{
			this.model.AddTotalScore(game.board.player1Pot.seeds);
			this.service.ReportScore(this.model.TotalScore);
		}
	}
}
