/*
 * Base for button components: Start finds the sibling Button and routes its clicks to the
 * subclass's Click, and OnDestroy unhooks it if Start ran.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Button))]
public abstract class ButtonMonoBehaviour : MonoBehaviour
{
	protected Button _button;

	protected virtual void Start() {
		_button = GetComponent<Button>();

		_button.onClick.AddListener(Click);
	}

	protected virtual void OnDestroy() {
		if(_button != null)
			_button.onClick.RemoveListener(Click);
	}

	protected abstract void Click();
}
