/*
 * Slides panels vertically with DOTween. A panel's open position is its start position, and its
 * closed position is one screen height lower. Start records both positions, parks every panel but
 * the first below the screen and opens the first. OpenPanel activates the chosen panel and tweens
 * it up, then tweens any other active panel down, and deactivates all panels that are not open as
 * each of those tweens finishes.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class PanelSwitcher : MonoBehaviour
{
	private const float tweenTime = 0.8f;

	[SerializeField]
	private Panel[] panels;

	private Panel openPanel;

	private void Start() {
		for (int i = 0; i < panels.Length; i++)
		{
			Panel p = panels[i];
			// All panels start inactive, and OpenPanel reactivates the first one below.
			p.rect.gameObject.SetActive(false);

			float screenHeight = Screen.height;
			p.openY = p.rect.position.y;
			p.closeY = (p.rect.position.y) - screenHeight;
			if(i > 0)
				p.rect.position = new Vector3(p.rect.position.x, p.closeY, p.rect.position.z);
		}

		OpenPanel(panels[0].name);
	}

	public void OpenPanel(string panelName) {
		Panel newPanel = GetPanel(panelName);
		newPanel.rect.gameObject.SetActive(true);
		newPanel.rect.DOMoveY(
			newPanel.openY, 
			tweenTime
		);
		openPanel = newPanel;
		TweenCloseOtherPanels(newPanel);
	}

	private void TweenCloseOtherPanels(Panel openPanel) {
		for(int i = 0; i < panels.Length; i++) {
			Panel p = panels[i];
			if (p.name == openPanel.name)
				continue;
			if(p.rect.gameObject.activeSelf) {
				p.rect.DOMoveY(
					p.closeY,
					tweenTime
				).OnComplete(HidePanels);
			}
		}
	}

	private void HidePanels() {
		foreach (Panel p in panels) {
			// openPanel is read when a tween completes, so a panel opened in the meantime stays
			// visible.
			if (p == openPanel)
				continue;
			p.rect.gameObject.SetActive(false);
		}
	}

	[Serializable]
	private class Panel
	{
		public float openY { get; set; }
		public float closeY { get; set; }

		public string name;
		public RectTransform rect;
	}

	private Panel GetPanel(string name) {
		foreach (Panel p in panels)
		{
			if (p.name == name)
				return p;
		}
		throw new Exception("Cannot find panel named: '" + name + "'");
	}
}
