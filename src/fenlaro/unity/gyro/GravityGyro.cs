/*
 * Tilts world gravity with the device: each update sets the x and z of Physics.gravity from the
 * tilt, scaled by tiltStrength, and keeps y. OnDestroy restores the gravity saved in Start.
 */
using UnityEngine;

namespace fenlaro.unity.gyro
{
    public class GravityGyro : AbstractGyro
    {
        private Vector3 originalGravity;
        public float tiltStrength = 1f;

        //------------------------------
        //
        // Unity life cycle
        //
        //------------------------------
        public void Start()
        {
            originalGravity = Physics.gravity;
        }

        public override void TiltUpdated()
        {
            Vector3 gravity = Physics.gravity;
            gravity.x = tiltStrength * TiltX;
            // Device y drives world z, so tilting the device rolls bodies along the depth axis.
            gravity.z = tiltStrength * TiltY;
            Physics.gravity = gravity;
        }
        

        public void OnDestroy()
        {
            Physics.gravity = originalGravity;
        }
        

    }
	
}
