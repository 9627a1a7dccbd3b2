/*
 * Each click adds _incrementAmount to the slider's value, which the slider clamps to its range.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderIncrement : ButtonMonoBehaviour
{
	[SerializeField]
	private Slider _slider;

	[SerializeField]
	private float _incrementAmount = 0.1f;

    protected override void Click() {
        _slider.value += _incrementAmount;
    }
}
