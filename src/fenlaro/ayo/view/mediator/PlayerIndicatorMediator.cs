/*
 * Keeps a PlayerIndicatorView in step with the turn. It listens for the player 1 and player 2 turn
 * events, sets the starting state once from the injected game's board, and then drops the game
 * reference. Each handler calls MyTurn when the view's playerNumber matches the player whose turn
 * it is, otherwise NotMyTurn.
 */
using System;
using robotlegs.bender.bundles.mvcs;
using fenlaro.ayo.events;
using fenlaro.ayo.service;

namespace fenlaro.ayo.view.mediator
{
    public class PlayerIndicatorMediator : Mediator
    {
        [Inject]
        public PlayerIndicatorView view;

        [Inject]
        public AyoGame game;

        public override void Initialize()
        {
            AddContextListener(AyoStatusEvent.Type.PLAYER_1_TURN, Player1Turn);
            AddContextListener(AyoStatusEvent.Type.PLAYER_2_TURN, Player2Turn);

            // Without this, the indicator would show no turn until the first turn event.
            if (game.board.playerOneTurn)
                Player1Turn();
            else
                Player2Turn();

            // Game is needed only for this first check.
            game = null;
        }

        void Player1Turn()
        {
            if (view.playerNumber == 1)
                view.MyTurn();
            else
                view.NotMyTurn();
        }

        void Player2Turn()
        {
            if (view.playerNumber == 2)
                view.MyTurn();
            else
                view.NotMyTurn();
        }
    }
}
