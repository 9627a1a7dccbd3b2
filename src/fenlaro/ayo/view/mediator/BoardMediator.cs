/*
 * Connects the board view to the context. Moves-list and load-board events from the context go to
 * the view, and the view's move, game-over, score and turn events are re-dispatched to the context
 * unchanged. Initialize registers its listeners before it requests the board, so the LOAD_BOARD
 * reply can reach onLoadBoard.
 */
using System;
using robotlegs.bender.bundles.mvcs;
using robotlegs.bender.extensions.eventDispatcher.api;
using fenlaro.ayo.events;
using fenlaro.ayo.vo;

namespace fenlaro.ayo.view.mediator
{
    public class BoardMediator : Mediator
    {
        [Inject]
        public BoardView view;

        public override void Initialize()
        {
            AddContextListener<AyoMovesEvent>(AyoMovesEvent.Type.RECIEVED_MOVES_LIST, onReceivedMoves);
            AddContextListener<BoardEvent>(BoardEvent.Type.LOAD_BOARD, onLoadBoard);

            AddViewListener(AyoActionEvent.Type.USE_WELL, Dispatch);
            AddViewListener(GameEvent.Type.GAME_OVER, Dispatch);
            AddViewListener(WellScoreEvent.Type.UPDATED, Dispatch);
            AddViewListener(TotalScoreEvent.Type.UPDATED, Dispatch);

            AddViewListener(AyoStatusEvent.Type.PLAYER_1_TURN, Dispatch);
            AddViewListener(AyoStatusEvent.Type.PLAYER_2_TURN, Dispatch);

            // Dispatched last; if the reply arrives synchronously, an earlier dispatch would miss
            // the listener above.
            Dispatch(new BoardEvent(BoardEvent.Type.REQUEST_LOAD));
        }

        private void onLoadBoard(BoardEvent e)
        {
            view.setBoard(e.board);
        }

        private void onReceivedMoves(AyoMovesEvent e)
        {
            view.animateMoves(e.moves);
        }
    }
}
