/*
 * Tints the object once with a random entry from _colors. It uses the renderer's material if there
 * is one and otherwise the UI Image, with alpha forced to 1, then removes this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomColor : MonoBehaviour
{
    [SerializeField]
    private Color[] _colors;

    private void Awake() {
        if(_colors.Length > 0) {
            int randomIndex = Random.Range(0, _colors.Length);
            var renderer = GetComponent<Renderer>();
            if (renderer != null) {
                renderer.material.color = _colors[randomIndex];
            } else {
                var image = GetComponent<Image>();
                var c = _colors[randomIndex];
                c.a = 1;
                image.color = c;
            }
        }
        Destroy(this);
    }
}
