/*
 * Samples device tilt every physics step and then calls TiltUpdated, where subclasses read TiltX
 * and TiltY. It uses the gyroscope's gravity vector when the gyro is enabled and the accelerometer
 * otherwise.
 */
using UnityEngine;

namespace fenlaro.unity.gyro
{

    public abstract class AbstractGyro : MonoBehaviour
    {
        private float _tiltX;
        private float _tiltY;

        //------------------------------
        //
        // Properties
        //
        //------------------------------
        public float TiltX
        {
            get { return _tiltX; }
        }

        public float TiltY
        {
            get { return _tiltY; }
        }

        protected virtual void FixedUpdate()
        {
            //--------------------------------------
            // If we are unable to use the gyro,
            // we need to fall back to the
            // accelerometer
            //--------------------------------------
            if (Input.gyro.enabled)
            {
                // Nothing here enables the gyro, so unless other code sets Input.gyro.enabled the
                // accelerometer branch runs.
                _tiltX = Input.gyro.gravity.x;
                _tiltY = Input.gyro.gravity.y;
            }
            else
            {
                _tiltX = Input.acceleration.x;
                _tiltY = Input.acceleration.y;
            }

            TiltUpdated();
        }

        /// <summary>
        /// Called once per FixedUpdate after both tilt values are refreshed; a subclass overriding
        /// FixedUpdate has to call the base to keep this.
        /// </summary>
        public abstract void TiltUpdated();
    }
	
}
