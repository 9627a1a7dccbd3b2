/*
 * Clicking opens the named panel, "home" by default, on the nearest PanelSwitcher found on this
 * object or its parents.
 */
using UnityEngine;

public class PanelButton : ButtonMonoBehaviour
{
	[SerializeField]
	private string _panelName = "home";

	protected override void Click() {
		GetComponentInParent<PanelSwitcher>().OpenPanel(_panelName);
	}
}
