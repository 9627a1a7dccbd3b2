/*
 * Each click opens _url through Application.OpenURL.
 */
using UnityEngine;

public class WebButtonClick : ButtonMonoBehaviour
{
    [SerializeField]
    private string _url = "http://www.google.com/";

    protected override void Click() {
        Application.OpenURL(_url);
    }
}
