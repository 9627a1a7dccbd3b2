/*
 * Wires the game into the context. It maps one shared AyoGame, started with newGame(true), and a
 * singleton AyoModel, binds each view type to its mediator, and routes events to commands. Moves
 * reach UseWellCommand only when both guards pass, and GAME_OVER runs both the game-over screen
 * and the score total commands. It also exposes the scene's Canvas transform under
 * InjectKeys.CANVAS, registers the two pages and the page change command, and sets up the social
 * and push services.
 */
using fenlaro.extensions.sound.api.model;
using fenlaro.extensions.social.api;
using fenlaro.ayo.constant;
using fenlaro.ayo.controller.command;
using fenlaro.ayo.events;
using fenlaro.ayo.model;
using fenlaro.ayo.service;
using fenlaro.ayo.view;
using fenlaro.ayo.view.mediator;
using dorlavan.extensions.pagecontroller.api;
using dorlavan.extensions.pagecontroller.api.events;
using robotlegs.bender.extensions.eventCommandMap.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.framework.api;
using UnityEngine;

namespace fenlaro.ayo.config
{
	public class AyoGameConfig : IConfig
	{
		[Inject]
		public IEventCommandMap commandMap;
		[Inject]
		public IInjector injector;
		[Inject]
		public IMediatorMap mediatorMap;
		[Inject]
		public IPageControllerModel pageModel;
		[Inject]
		public IEventDispatcher dispatcher;
        [Inject]
        public ISoundModel soundModel;
		[Inject]
		public IContext context;
		[Inject]
		public ISocialService socialService;

		public void Configure()
		{
			AyoGame game = new AyoGame();
			game.newGame(true);
			// ChangePageCommand resets this same instance with newGame rather than remapping it.
			injector.Map<AyoGame>().ToValue(game);

			injector.Map<AyoModel> ().AsSingleton ();
		
			mediatorMap.Map< MenuView >().ToMediator< MenuMediator >();
			mediatorMap.Map< BoardView >().ToMediator< BoardMediator >();
			mediatorMap.Map< ITotalView >().ToMediator< TotalMediator >();
			mediatorMap.Map< IWellView >().ToMediator< WellMediator >();
			mediatorMap.Map< GameOverPanel >().ToMediator< GameOverPanelMediator >();
			mediatorMap.Map< PlayerIndicatorView >().ToMediator< PlayerIndicatorMediator >();
			mediatorMap.Map< GamePanelView >().ToMediator< GamePanelMediator >();
		    
			commandMap.Map(BoardEvent.Type.REQUEST_LOAD).ToCommand<LoadBoardCommand>();

			commandMap.Map(AyoActionEvent.Type.USE_WELL).ToCommand<UseWellCommand>().WithGuards (typeof(AyoNotGameoverGuard), typeof(AyoNotPausedGuard));

			commandMap.Map(GameEvent.Type.GAME_OVER).ToCommand<GameOverCommand> ();
			commandMap.Map(GameEvent.Type.GAME_OVER).ToCommand<AddScoreTotalCommand> ();

			commandMap.Map(PausedEvent.Type.TOGGLE_PAUSE).ToCommand<PauseCommand>();
			commandMap.Map(PausedEvent.Type.PAUSE).ToCommand<PauseCommand>();
			commandMap.Map(PausedEvent.Type.UNPAUSE).ToCommand<PauseCommand>();

			// GameObject.Find returns null when no active object is named Canvas, and then reading
			// its transform below throws.
			GameObject canvasObject = GameObject.Find("Canvas");

			injector.Map<Transform>(InjectKeys.CANVAS).ToValue(canvasObject.transform);

			pageModel.SetChangePageCommand<ChangePageCommand>();
			pageModel.AddPage(Pages.MAIN_MENU);
			pageModel.AddPage(Pages.GAME_PAGE);

            socialService.SetDefaultLeaderboard("YOUR_LEADERBOARD_ID");

            OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER");

			// StartGame runs once the context has finished initialising, so the main menu is
			// requested only after every mapping above is in place.
			context.AfterInitializing(StartGame);
		}

		void StartGame()
		{
			dispatcher.Dispatch(new PageEvent(PageEvent.Type.CHANGE_PAGE, Pages.MAIN_MENU));
		}
	}
}
