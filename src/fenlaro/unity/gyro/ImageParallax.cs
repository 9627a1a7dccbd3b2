/*
 * Shifts a UI element from its starting local position in proportion to tilt, giving a parallax
 * effect.
 */
using UnityEngine;

namespace fenlaro.unity.gyro
{
    public class ImageParallax : AbstractGyro
    {

        private RectTransform rectTransform;

        [SerializeField]
        private float rectXOffset;
        [SerializeField]
        private float rectYOffset;
        private Vector3 rectStart;
        private Vector3 rectTarget;

        private bool init;


        //------------------------------
        //
        // Unity life cycle
        //
        //------------------------------
        public void Start()
        {

            rectTransform = GetComponent<RectTransform>();
            // Start runs before the first FixedUpdate, so rectStart is set before TiltUpdated
            // reads it.
            rectStart = rectTransform.localPosition;

        }

        public override void TiltUpdated()
        {

            // Example: TiltX 0.5 with rectXOffset 20 puts the target 10 units right of the start.
            rectTarget = new Vector3(TiltX * rectXOffset + rectStart.x, TiltY * rectYOffset + rectStart.y, rectStart.z);

            // The first update snaps to the target, and later ones close 10 percent of the
            // remaining gap per physics step, which smooths sensor jitter.
            if (init)
            {
                rectTransform.localPosition = Vector3.Lerp(rectTransform.localPosition, rectTarget, 0.1f);
            }
            else
            {
                rectTransform.localPosition = rectTarget;
                init = true;
            }

        }

    }

}
