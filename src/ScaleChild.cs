/*
 * Scales the child by how much wider the screen is than 16:9, starting from the child's scale at
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScaleChild : MonoBehaviour
{
	[SerializeField]
	private RectTransform _childTransform;

	private Vector3 startScale;

	private Image image;

	private void Scale ()
	{
		float screenRatio = ((float)Screen.width / Screen.height);

		float originalRatio = 16 / 9f;

		// For example, 1440x1080 gives 1.333 / 1.778 = 0.75, so the child shrinks to 75%.
		float scaleBy = screenRatio / originalRatio;

		_childTransform.localScale = startScale * scaleBy;
	}

	private void Start ()
	{
		image = GetComponent<Image> ();
		startScale = _childTransform.localScale;
		Scale ();
	}
}
