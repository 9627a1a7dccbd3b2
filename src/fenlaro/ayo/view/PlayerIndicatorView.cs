/*
 * Tints an Image to mark whose turn it is. The mediator compares playerNumber with the current
 * turn and calls MyTurn or NotMyTurn. Each call kills any running colour tween before starting a
 * new half-second tween, so only one tween changes the colour at a time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;

namespace fenlaro.ayo.view
{
    public class PlayerIndicatorView : View
    {
        const float tweenTime = 0.5f;

        /// <summary>
        /// Set per instance to 1 or 2; the mediator compares it with the turn events.
        /// </summary>
        public int playerNumber = 1;

        private Image image;

        /// <summary>
        /// Holds the running tween so the next call or OnDestroy can stop it.
        /// </summary>
        public Tweener tween;

        protected virtual void Awake()
        {
            image = base.GetComponent<Image>();
        }

        public void MyTurn()
        {
            // Light green, fully opaque; NotMyTurn fades back to white.
            Color myTurnColour = new Color32(111, 255, 150, 255);

            if (tween != null)
                tween.Kill();

            // Tweens from the current colour, so a change that interrupts a tween continues from
            // wherever that tween left off.
            tween = DOTween.To(() => image.color,
                              x => image.color = x,
                              to: myTurnColour,
                              duration: tweenTime);
        }

        public void NotMyTurn()
        {
            if (tween != null)
                tween.Kill();

            tween = DOTween.To(() => image.color,
                              x => image.color = x,
                              to: Color.white,
                              duration: tweenTime);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            tween.Kill();
        }
    }
}
