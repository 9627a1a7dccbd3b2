/*
 * Gives the object a random local rotation once, when Start runs, on the axes chosen by _axis. The
 * current local Euler angles are copied, the selected components are replaced with GetRandom
 * angles, and the result is written back.
 */
using UnityEngine;

public class RandomRotation : MonoBehaviour 
{

	public enum AXIS
	{
		X,
		Y,
		Z,
		XY,
		YZ,
		XZ,
		XYZ
	}
	[SerializeField] private AXIS _axis = AXIS.XYZ;
	// Use this for initialization
	void Start () 
	{
		// Starting from the current angles keeps the unselected axes: for AXIS.Y, (10, 40, 5)
		// becomes (10, r, 5).
		Vector3 angleChange = transform.localRotation.eulerAngles;
		switch( _axis )
		{
			case AXIS.X:
				angleChange.x = GetRandom();	
				break;
			case AXIS.Y:
				angleChange.y = GetRandom();
				break;
			case AXIS.Z:
				angleChange.z = GetRandom();
				break;
			case AXIS.XY:
				angleChange.x = GetRandom();
				angleChange.y = GetRandom();
				break;
			case AXIS.YZ:
				angleChange.y = GetRandom();
				angleChange.z = GetRandom();
				break;
			case AXIS.XZ:
				angleChange.x = GetRandom();
				angleChange.z = GetRandom();
				break;
			case AXIS.XYZ:
				angleChange.x = GetRandom();
				angleChange.y = GetRandom();
				angleChange.z = GetRandom();
				break;

		}

		transform.localRotation = Quaternion.Euler( angleChange );
	}

	private float GetRandom()
	{
		// The float overload can return either bound, 0 or 360.
		return UnityEngine.Random.Range(0f,360f);
	}
}
