/*
 * Builds the requested page after killing every running DOTween tween. For the main menu it
 * instantiates the MenuView prefab under the canvas with its aspect ratio fitters enabled and
 * starts the menu music. For the game page it restarts the shared game with a random first player,
 * puts the GamePanel prefab under the canvas and the GameView prefab under the context view, and
 * starts the game music.
 */
using DG.Tweening;
using fenlaro.extensions.sound.api.events;
using fenlaro.ayo.constant;
using fenlaro.ayo.service;
using dorlavan.extensions.pagecontroller.api.events;
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.directCommandMap.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using UnityEngine;
using UnityEngine.UI;

namespace fenlaro.ayo.controller.command
{
	public class ChangePageCommand : ICommand
	{
		[Inject]
		public Transform contextView;
		[Inject(InjectKeys.CANVAS)]
		public Transform canvasView;
		[Inject]
		public AyoGame ayoGame;
		[Inject]
		public PageEvent evt;
		[Inject]
		public IEventDispatcher dispatcher;
		[Inject]
		public IDirectCommandMap direct;

		public void Execute()
		{
			DOTween.KillAll();
			Debug.Log("Change page command");
			switch((Pages) evt.pageName) {
			case Pages.MAIN_MENU:
				GameObject mainMenuPrefab = Object.Instantiate(Resources.Load<GameObject>("MenuView"));
				var aspectRatioFitters = mainMenuPrefab.GetComponentsInChildren<AspectRatioFitter>();
				foreach (var arFitter in aspectRatioFitters) {
					arFitter.enabled = true;
				}
				// Passing false keeps the prefab's local layout instead of preserving its world
				// position.
				mainMenuPrefab.transform.SetParent(canvasView, false);
				dispatcher.Dispatch(new SoundEvent(SoundEvent.Type.PLAY_MUSIC_TRACK, "menu"));
				break;
			case Pages.GAME_PAGE:
				// Random.value lies in [0,1], so each side starts about half the time.
				bool playerStartFirst = Random.value > 0.5f;
				ayoGame.newGame(playerStartFirst);
				GameObject gamePanel = Object.Instantiate(Resources.Load<GameObject>("GamePanel"));
				gamePanel.transform.SetParent(canvasView, false);

				GameObject GameView = Object.Instantiate(Resources.Load<GameObject>("GameView"));
				GameView.transform.parent = contextView;
				dispatcher.Dispatch(new SoundEvent(SoundEvent.Type.PLAY_MUSIC_TRACK, "game"));
				break;
			}
		}
	}
}
