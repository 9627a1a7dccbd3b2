/*
 * Runs on GAME_OVER. It compares the two pots to choose a win, lose or draw title and message, and
 * appends player one's captured seed count. It then shows the GameOverPanel prefab on the canvas
 * with these values, stops the music and plays the game over sound effect.
 */
using fenlaro.extensions.sound.api.events;
using fenlaro.ayo.constant;
using fenlaro.ayo.service;
using fenlaro.ayo.view;
using fenlaro.ayo.vo;
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using UnityEngine;

namespace fenlaro.ayo.controller.command
{
	public class GameOverCommand : ICommand
	{
		[Inject]
		public AyoGame game;
		[Inject(InjectKeys.CANVAS)]
		public Transform canvas;
		[Inject]
		public IEventDispatcher dispatcher;

		public void Execute()
		{
			string titleText = string.Empty;
			string explainText = "I won!/I lost! I captured 24 seeds!";
			if (game.board.player1Pot.seeds == game.board.player2Pot.seeds)
			{
				titleText = "DRAW";
				explainText = "I drew!";
			}
			else if (game.board.player1Pot.seeds > game.board.player2Pot.seeds)
			{
				titleText = "YOU WIN!!";
				explainText = "I won!";
			}
			else
			{
				titleText = "YOU LOSE!!";
				explainText = "I lost!";
			}

			int score = game.board.player1Pot.seeds;

			explainText += " I captured " + score + " seeds!";

			GameObject gameOverPrefab = Object.Instantiate(Resources.Load<GameObject>("GameOverPanel"));
			gameOverPrefab.transform.SetParent(canvas, false);
			gameOverPrefab.GetComponent<GameOverPanel>()
				.SetTitle(titleText, score, explainText);

			dispatcher.Dispatch(new SoundEvent(SoundEvent.Type.STOP_MUSIC_TRACK));
			dispatcher.Dispatch(new SoundEvent(SoundEvent.Type.PLAY_SOUND_EFFECT, "gameover"));
		}
	}
}
