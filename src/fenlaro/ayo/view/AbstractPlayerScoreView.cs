/*
 * Base for a UI view that shows one player's score in the Text component on the same object; the
 * player number is set in the Inspector and defaults to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;
using fenlaro.ayo.events;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.ayo.view
{
	[RequireComponent(typeof(Text))]
	public abstract class AbstractPlayerScoreView : View, IPlayerScoreView
	{
		private Text text;

		[SerializeField]
		int _player = 1;

		public int Player { get { return _player; } }

		protected AbstractPlayerScoreView ()
		{
		}

		/// <summary>
		/// text is looked up here, so SetScore must not be called before Start has run.
		/// </summary>
		protected override void Start ()
		{
			text = GetComponent<Text> ();
			base.Start ();
		}

		public void SetScore(int score)
		{
			text.text = score.ToString();
		}

	}
}
