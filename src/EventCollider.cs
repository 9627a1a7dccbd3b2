/*
 * Re-raises Unity's OnMouseUpAsButton as a C# event, passing this component to each subscriber.
 */
using System;
using UnityEngine;

public class EventCollider : MonoBehaviour
{
	public event Action<EventCollider> MouseUpAsButton;

	private void OnMouseUpAsButton() {
		if(MouseUpAsButton != null)
			MouseUpAsButton.Invoke(this);
	}
}
