/*
 * Answers REQUEST_LOAD by dispatching LOAD_BOARD with the shared game's current board, so
 * listeners receive whatever state it holds at that moment.
 */
using fenlaro.ayo.events;
using fenlaro.ayo.service;
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using UnityEngine;

namespace fenlaro.ayo.controller.command
{
	public class LoadBoardCommand : ICommand
	{
		[Inject]
		public IEventDispatcher dispatcher;
		[Inject]
		public AyoGame ayoGame;

		public void Execute()
		{
			Debug.Log("load board command");
			dispatcher.Dispatch(new BoardEvent(BoardEvent.Type.LOAD_BOARD, ayoGame.board));
		}
	}
}
