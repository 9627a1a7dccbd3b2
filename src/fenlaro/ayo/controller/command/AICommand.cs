/*
 * Picks the computer's move. For each well index it plays the move on a clone of the game and
 * skips indexes where takeFromWell returns null. It scores each resulting board from player2's
 * side, sorts the analyses with BoardAnaysisVO.compare, and dispatches USE_WELL for the first
 * one's index.
 */
using fenlaro.ayo.config;
using fenlaro.ayo.constant;
using fenlaro.ayo.events;
using fenlaro.ayo.service;
using fenlaro.ayo.vo;
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.mediatorMap.api;
using System.Collections.Generic;
using UnityEngine;

namespace fenlaro.ayo.controller.command
{
	public class AICommand : ICommand
	{
		[Inject]
		public AyoGame ayoGame;
		[Inject]
		public IEventDispatcher dispatcher;

		public void Execute()
		{
			List<BoardAnaysisVO> analysisList = new List<BoardAnaysisVO>();

			for (int i = 0; i < ayoGame.board.player1Wells.Count; i++)
			{
				// Cloning keeps the trial moves off the shared game.
				AyoGame cloneGame = ayoGame.clone();
				List<MoveVO> moveList = cloneGame.takeFromWell(i);
				if (moveList == null)
				{
					continue;
				}
				BoardAnaysisVO vo = new BoardAnaysisVO(i, cloneGame.board, "player2");
				analysisList.Add(vo);
			}

			analysisList.Sort(BoardAnaysisVO.compare);

			int chosenIndex = (int)analysisList[0].name;
			dispatcher.Dispatch(new AyoActionEvent(AyoActionEvent.Type.USE_WELL, chosenIndex));
		}
	}
}
