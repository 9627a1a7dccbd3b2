/*
 * Unity view that shows the board as physical seed objects and replays game moves as tweened
 * animations. setBoard must run before Start: it clones the board, spawns the seeds and hooks up
 * well clicks. Moves given to animateMoves are queued and played one at a time. animateMove sets
 * animating, and each handled move kind later calls EndAnimation from a tween or DelayCall
 * callback, which clears the flag and starts the next move. Well clicks are ignored while a move
 * plays and before player two's automatic first move. Along the way it updates a local board copy
 * and dispatches score, turn, sound and game-over events.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using fenlaro.ayo.events;
using fenlaro.ayo.vo;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;
using UnityEngine;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.eventDispatcher.impl;
using robotlegs.bender.extensions.mediatorMap.api;
using fenlaro.extensions.sound.api.events;
using fenlaro.extensions.sound.api.view;
using dorlavan.extensions.pagecontroller.api;
using DG.Tweening;

namespace fenlaro.ayo.view
{
	public class BoardView : EventView, ISoundView, IPageView
	{

		public EventCollider[] player1Colliders;
		public EventCollider[] player2Colliders;
		public GameObject seedPrefab;
		public GameObject handPrefab;
		public Collider[] player1WellColliders;
		public Collider[] player2WellColliders;
		public Transform player1PotPosition;
		public Transform player2PotPosition;

		private const float DROP_HEIGHT = 0.5f;
		private const float RANDOM_LOCATION = 0.5f;
		[SerializeField]
		float orthographicSize = 2.0f; // world width
		[SerializeField]
		int referenceAspectRatioWidth = 16;
		[SerializeField]
		int referenceAspectRatioHeight = 9;

		/// <summary>
		/// First-in, first-out queue of moves waiting to be animated; processMoves takes from the
		/// front.
		/// </summary>
		private List<MoveVO> movesQueue = new List<MoveVO> ();

		/// <summary>
		/// True from animateMove until EndAnimation; while it is set, queued moves and well clicks
		/// wait.
		/// </summary>
		private bool animating;
		private Timer moveTimer;
		/// <summary>
		/// Board copy whose well and pot counts change as each step animates, so the shown scores
		/// follow the animation.
		/// </summary>
		private BoardVO currentBoard;
		/// <summary>
		/// Tracks which seed GameObjects sit in each well and in the hand.
		/// </summary>
		private PhysicalBoardVO physicalBoard;
		/// <summary>
		/// The one pending DelayCall tween; a new DelayCall kills it.
		/// </summary>
		Tweener tween;

		const float handMoveSpeed = 0.2f;
		const float handWaitSpeed = 0.2f;

		GameObject hand;

		private void Awake ()
		{
			UpdateCamera ();
		}

		protected override void Start ()
		{
			base.Start ();
			// When player two starts, a zero-length move with a 3 s delay acts as a timer for the
			// automatic first move, and _starting blocks clicks until it fires. This needs
			// currentBoard to have been set by setBoard already.
			if (!currentBoard.playerOneTurn) {
				_starting = true;

				transform.DOLocalMove (transform.localPosition, 0).SetDelay (3).OnComplete (ComputerStart);
			}
		}

		bool _starting;

		private void ComputerStart ()
		{
			_starting = false;
			// Integer Random.Range excludes the upper bound, so the index runs from 0 to count -
			// 1.
			var wellIndex = UnityEngine.Random.Range (0, currentBoard.player2Wells.Count);

			dispatcher.Dispatch (new AyoActionEvent (AyoActionEvent.Type.USE_WELL, wellIndex));
		}

		private void UpdateCamera ()
		{
			// Keeps the horizontal extent fixed across aspect ratios. With 2, 16 and 9, halfWidth
			// is about 3.56. The camera size is then 2.0 on 1920×1080 and about 2.67 on 1024×768.
			float halfWidth = orthographicSize / referenceAspectRatioHeight * referenceAspectRatioWidth;

			Camera.main.orthographicSize = (halfWidth / Screen.width) * Screen.height;
		}

		public void setBoard (BoardVO board)
		{
			UnityEngine.Debug.Log ("set board");
			// The view keeps its counts on board.clone() and updates them step by step as moves
			// play.
			currentBoard = board.clone ();
			// The physical board is built from player one's well count alone.
			physicalBoard = new PhysicalBoardVO (board.player1Wells.Count);
			setWells (true, currentBoard.player1Wells);
			setWells (false, currentBoard.player2Wells);
			// animateTurn dispatches the turn status and, after its delay, calls EndAnimation,
			// which starts the move queue.
			animateTurn (this.currentBoard.playerOneTurn);
			// Handlers are added on every call, and both collider arrays need at least wellCount
			// entries.
			addListeners (board.player1Wells.Count);
		}

		public void animateMoves (List<MoveVO> moves)
		{
			movesQueue.AddRange (moves);
			processMoves ();
		}

		private void processMoves ()
		{
			// The next call comes from EndAnimation once the current move finishes.
			if (animating) {
				return;
			}
			if (movesQueue.Count <= 0) {
				return;
			}
			Debug.Log (movesQueue.Count);
			MoveVO move = movesQueue [0];
			movesQueue.RemoveAt (0);
			animateMove (move);
		}

		public void animateMove (MoveVO move)
		{
			Debug.Log (move);

			// Set before the switch so clicks and queued moves wait for this step's EndAnimation.
			animating = true;

			switch (move.toLocation) {
			case MoveVO.MoveType.LOCATION_PLAYER_1_HAND:
			case MoveVO.MoveType.LOCATION_PLAYER_2_HAND: 
				// Pickup: the hand is built at the source well and rises, and MakeHand's tween
				// ends the step. The well's shown count drops after handWaitSpeed.
				var fromWellPlayer1 = move.fromLocation == MoveVO.MoveType.LOCATION_PLAYER_1_WELLS ? true : false;
				MakeHand (fromWellPlayer1, move.fromIndex, move.seedsTransfer);

				DelayCall (handWaitSpeed, delegate() {
					adjustWell (fromWellPlayer1, move.fromIndex, -move.seedsTransfer);
				});

				dispatcher.Dispatch (new SoundEvent (SoundEvent.Type.PLAY_SOUND_EFFECT, "multiple"));
				break;
			case MoveVO.MoveType.LOCATION_PLAYER_1_WELLS:
			case MoveVO.MoveType.LOCATION_PLAYER_2_WELLS: 
				// Sowing one seed: the hand flies to the target well and drops its seeds there,
				// which ends the step. The shown count rises after handWaitSpeed, before the hand
				// arrives.
				var player1Wells = move.toLocation == MoveVO.MoveType.LOCATION_PLAYER_1_WELLS ? true : false;
				MoveHand (player1Wells, move.toIndex, move.seedsTransfer);
				DelayCall (handWaitSpeed, delegate() {
					adjustWell (player1Wells, move.toIndex, move.seedsTransfer);
				});
				break;
			case MoveVO.MoveType.LOCATION_PLAYER_1_POT:
			case MoveVO.MoveType.LOCATION_PLAYER_2_POT: 
				// Player moveing
				// (From well then to pot)
				// Adjust model
				var moveP1Well = move.fromLocation == MoveVO.MoveType.LOCATION_PLAYER_1_WELLS ? true : false;
				// Capture: the local pot and well counts change at once, their score events go out
				// before the hand reaches the pot, and RemoveSeedsToPot ends the step.
				var moveP1Pot = move.toLocation == MoveVO.MoveType.LOCATION_PLAYER_1_POT ? true : false;
				WellVO pot = moveP1Pot ? currentBoard.player1Pot : currentBoard.player2Pot;
				pot.seeds += move.seedsTransfer;

				WellVO well = moveP1Well ? currentBoard.player1Wells [move.fromIndex] : currentBoard.player2Wells [move.fromIndex];
				well.seeds -= move.seedsTransfer;

				dispatcher.Dispatch (new WellScoreEvent (WellScoreEvent.Type.UPDATED, moveP1Well ? 1 : 2, move.fromIndex, well.seeds));

				RemoveSeedsToPot (moveP1Well, moveP1Pot, move.fromIndex, move.seedsTransfer);
				dispatcher.Dispatch (new TotalScoreEvent (TotalScoreEvent.Type.UPDATED, moveP1Pot ? 1 : 2, pot.seeds));

				dispatcher.Dispatch (new SoundEvent (SoundEvent.Type.PLAY_SOUND_EFFECT, "pickup"));
				break;
			case MoveVO.MoveType.PLAYER_1_TURN: 
			case MoveVO.MoveType.PLAYER_2_TURN: 
				// Slight pause and switch turn
				DestroyHand ();
				// The local turn flag follows the step's target, and animateTurn ends the step
				// after 0.2 s, longer for player two.
				currentBoard.playerOneTurn = move.toLocation == MoveVO.MoveType.PLAYER_1_TURN;
				animateTurn (currentBoard.playerOneTurn, 0.2f);
				break;
			case MoveVO.MoveType.PLAYER_2_WIN:
			case MoveVO.MoveType.PLAYER_1_WIN:
			case MoveVO.MoveType.DRAW:
				// Game over is announced and the queue moves on at once, with no animation.
				dispatcher.Dispatch (new GameEvent (GameEvent.Type.GAME_OVER));
				EndAnimation ();
				break;
			}
			// Next triggered from time after move

		}

		/// <summary>
		/// Every finishing callback calls this; it clears the flag and starts the next queued move,
		/// if any.
		/// </summary>
		private void EndAnimation ()
		{
			animating = false;
			processMoves ();
		}



		private void addListeners (int wellCount)
		{
			for (int i = 0; i < wellCount; i++) {
				player1Colliders [i].MouseUpAsButton += onClickWell;
				player2Colliders [i].MouseUpAsButton += onClickWell;
			}

		}

		private void animateTurn (bool playerOne, float time = 0)
		{
			dispatcher.Dispatch (new AyoStatusEvent (playerOne ? AyoStatusEvent.Type.PLAYER_1_TURN : AyoStatusEvent.Type.PLAYER_2_TURN));
			// Player two gets an extra 1 to 2 s, so a 0.2 s wait becomes 1.2 to 2.2 s.
			if (!playerOne) {
				time += 1f + UnityEngine.Random.value;
			}

			DelayCall (time, EndAnimation);

		}

		private void onClickWell (EventCollider target)
		{
			// Clicks are dropped during the delayed first computer move and while any move
			// animates.
			if (_starting) {
				return;
			}
			if (animating) {
				return;
			}
			// Only the side whose turn it is counts; a click on the other side gives -1 and is
			// ignored.
			var wellIndex = FindIndex (target, currentBoard.playerOneTurn);
			if (wellIndex < 0) {
				return;
			}

			dispatcher.Dispatch (new AyoActionEvent (AyoActionEvent.Type.USE_WELL, wellIndex));
		}

		private int FindIndex (EventCollider eventCollider, bool playerOneTurn)
		{
			EventCollider[] colliders = playerOneTurn ? player1Colliders : player2Colliders;
			for (int i = 0; i < colliders.Length; i++) {
				if (colliders [i] == eventCollider) {
					return i;
				}
			}
			return -1;
		}

		private void setWells (bool playerOne, List<WellVO> wells)
		{
			for (int i = 0; i < wells.Count; i++) {
				setWell (playerOne, i, wells [i]);
			}
		}

		private void setWell (bool playerOne, int wellIndex, WellVO well)
		{
			dispatcher.Dispatch (new WellScoreEvent (WellScoreEvent.Type.UPDATED, playerOne ? 1 : 2, wellIndex, well.seeds));

			var wellGameObjects = playerOne ? player1WellColliders : player2WellColliders;
			var physicalWell = playerOne ? physicalBoard.player1Wells [wellIndex] : physicalBoard.player2Wells [wellIndex];

			// Seeds stack upward from DROP_HEIGHT above the well, one seed height apart, so seed j
			// sits j heights above the first.
			for (int j = 0; j < well.seeds; j++) {
				var seed = GameObject.Instantiate (seedPrefab);
				seed.transform.parent = transform;
				seed.transform.position = wellGameObjects [wellIndex].transform.position + Vector3.up * DROP_HEIGHT
				+ Vector3.up * j * seed.GetComponent<Collider> ().bounds.size.y;
				physicalWell.seeds.Add (seed);
			}
		}

		private void adjustWell (bool playerOne, int wellIndex, int amount)
		{
			// Changes only the local count and sends its WellScoreEvent; the seed objects are
			// moved separately.
			WellVO well = playerOne ? this.currentBoard.player1Wells [wellIndex] : this.currentBoard.player2Wells [wellIndex];
			well.seeds += amount;
			dispatcher.Dispatch (new WellScoreEvent (WellScoreEvent.Type.UPDATED, playerOne ? 1 : 2, wellIndex, well.seeds));
		}

		public void MakeHand (bool playerOne, int wellIndex, int seedsAmount, bool animateUp = true)
		{
			// A move that kept the turn left its empty hand behind.
			Destroy (hand);
			hand = new GameObject ("Hand");
			hand.transform.parent = transform;
			hand.transform.position = this.WellPosition (playerOne, wellIndex);

			// Seeds leave the physical well and are parented to the hand as kinematic bodies so
			// they follow its tweens. They are listed in physicalBoard.player1Hand whichever side
			// plays, and MoveHand takes from that same list.
			PhysicalWellVO well = playerOne ? physicalBoard.player1Wells [wellIndex] : physicalBoard.player2Wells [wellIndex];
			var seeds = well.RemoveRange (seedsAmount);
			ParentHand (seeds, true);
			physicalBoard.player1Hand.seeds.AddRange (seeds);
			// Without animateUp no tween runs and EndAnimation is not called, so the caller must
			// end the step, as RemoveSeedsToPot does.
			if (animateUp) {
				hand.transform.DOMove (hand.transform.position + Vector3.up * DROP_HEIGHT, 0.3f).OnComplete (() => {
					EndAnimation ();
				});
			}

		}

		public void MoveHand (bool playerOne, int wellIndex, int seedsRemove)
		{
			// Waits handWaitSpeed and moves over the target well in handMoveSpeed. It then
			// releases seedsRemove seeds from the hand back to the board with physics on, so they
			// fall in, and ends the step.
			hand.transform.DOMove (WellPosition (playerOne, wellIndex) + Vector3.up * DROP_HEIGHT, handMoveSpeed).SetDelay (handWaitSpeed).OnComplete (() => {

				PhysicalWellVO well = playerOne ? physicalBoard.player1Wells [wellIndex] : physicalBoard.player2Wells [wellIndex];
				var seeds = physicalBoard.player1Hand.RemoveRange (seedsRemove);
				ParentHand (seeds, false);
				well.seeds.AddRange (seeds);
				dispatcher.Dispatch (new SoundEvent (SoundEvent.Type.PLAY_SOUND_EFFECT, "single"));
				EndAnimation ();
			});
		}

		// Remove seeds from a well and put them into a pot
		public void RemoveSeedsToPot (bool playerOneWell, bool playerOnePot, int wellIndex, int numberToRemove)
		{
			// The hand is null in a capture chain's second capture, because the first one
			// destroyed it. A new hand is then built at the well without the rise; otherwise the
			// seeds join the existing hand.
			if (hand == null) {
				Debug.Log ("Making hand");
				MakeHand (playerOneWell, wellIndex, numberToRemove, false);
				Debug.Log ("hand" + hand);
			} else {
				PhysicalWellVO well = playerOneWell ? physicalBoard.player1Wells [wellIndex] : physicalBoard.player2Wells [wellIndex];
				var seeds = well.RemoveRange (numberToRemove);
				ParentHand (seeds, true);
			}
			Debug.Log ("Start: " + wellIndex);

			Vector3 pos = playerOnePot ? player1PotPosition.position : player2PotPosition.position;

			// The hand flies to the pot in 0.5 s and is then destroyed with the seed objects
			// parented to it, so only the score events record the captured seeds.
			hand.transform.DOMove (pos, 0.5f).OnComplete (() => {
				Debug.Log ("Complete: " + wellIndex);
				DestroyHand ();
				EndAnimation ();
			});
		}

		private Vector3 WellPosition (bool playerOne, int wellIndex)
		{
			return (playerOne ? player1WellColliders [wellIndex] : player2WellColliders [wellIndex]).transform.position;
		}

		public void DestroyHand ()
		{
			Debug.Log ("Destroy hand");
			Destroy (hand);
			// Both hand lists are cleared because their seed objects are destroyed with the hand.
			physicalBoard.player1Hand.seeds.Clear ();
			physicalBoard.player2Hand.seeds.Clear ();
			hand = null;
		}

		void MakeKinematic (List<GameObject> gos, bool kinematic)
		{
			foreach (GameObject go in gos) {
				go.GetComponent<Rigidbody> ().isKinematic = kinematic;
			}
		}

		void ParentHand (List<GameObject> gos, bool parent)
		{
			foreach (GameObject go in gos) {
				if (parent) {
					go.transform.parent = hand.transform;
				} else {
					go.transform.parent = transform;
				}
				// Seeds in the hand are kinematic so they move with it; released seeds get physics
				// back and fall.
				go.GetComponent<Rigidbody> ().isKinematic = parent;
			}
		}

		/// <summary>
		/// Explicit interface members expose the inherited gameObject and dispatcher to the
		/// page-view and event-view interfaces.
		/// </summary>
		GameObject IPageView.gameObject {
			get {
				return gameObject;
			}
		}

		IEventDispatcher IEventView.dispatcher {
			get {
				return dispatcher;
			}
			set {
				dispatcher = value;
			}
		}

		/// <summary>
		/// Runs callback after delay by tweening a throwaway vector; only the duration matters. Any
		/// pending DelayCall is killed first, so its callback never runs.
		/// </summary>
		private void DelayCall (float delay, Action callback)
		{

			var myVector = Vector3.zero;

			if (tween != null) {
				tween.Kill ();
			}
			tween = DOTween.To (() => myVector, x => {
				myVector = x;
			}, new Vector3 (3, 4, 8), delay).OnComplete (() => {
				callback ();
			});


		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			// Kills the pending tween so its callback can't run on a destroyed view.
			if (tween != null) {
				tween.Kill ();
			}
		}
	}
}
