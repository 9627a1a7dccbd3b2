/*
 * Applies a move to the shared game, running only when the guards in AyoGameConfig find the game
 * neither over nor paused. A non-null move list is broadcast as RECIEVED_MOVES_LIST. If the turn
 * has passed to the computer and the game goes on, AICommand runs directly and dispatches USE_WELL
 * again.
 */
using fenlaro.ayo.constant;
using fenlaro.ayo.events;
using fenlaro.ayo.service;
using fenlaro.ayo.vo;
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.directCommandMap.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.mediatorMap.api;
using System.Collections.Generic;
using UnityEngine;

namespace fenlaro.ayo.controller.command
{
	public class UseWellCommand : ICommand
	{
		[Inject]
		public IEventDispatcher dispatcher;
		[Inject]
		public AyoGame ayoGame;
		[Inject]
		public AyoActionEvent evt;
		[Inject]
		public IDirectCommandMap direct;

		public void Execute()
		{
			List<MoveVO> moves = ayoGame.takeFromWell(evt.wellIndex);
			if (moves != null) {
				dispatcher.Dispatch(new AyoMovesEvent(AyoMovesEvent.Type.RECIEVED_MOVES_LIST, moves));
			}
			
			// After each computer move this check runs again, so the computer keeps playing while
			// the turn stays with it.
			if (!ayoGame.board.playerOneTurn && !ayoGame.board.gameOver)
			{
				direct.Map<AICommand>().Execute();
			}
		}
	}
}
