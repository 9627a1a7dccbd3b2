/*
 * On Start, sets the sibling Image's sprite to a randomly chosen entry of _sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomSprite : MonoBehaviour 
{
	[SerializeField] private Sprite[] _sprites;

	// Use this for initialization
	void Start () 
	{
		GetComponent<Image>().sprite = _sprites[Random.Range(0, _sprites.Length)];	
	}
}
