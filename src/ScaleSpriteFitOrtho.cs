/*
 * Scales the sprite uniformly so it covers the main orthographic camera's view. It matches the
 * screen height when the sprite is proportionally wider than the screen, and the screen width
 * otherwise.
 */
using UnityEngine;

public class ScaleSpriteFitOrtho : MonoBehaviour
{
    // Use this for initialization
    void Start () {
        // Orthographic size is half the visible height in world units.
        float worldScreenHeight = Camera.main.orthographicSize*2f;

        float worldScreenWidth = ((float)Screen.width/Screen.height)*worldScreenHeight;

        SpriteRenderer sr = GetComponent<SpriteRenderer>();

        Vector2 spriteSize = sr.sprite.bounds.size;

        float spriteRatio = spriteSize.x/spriteSize.y;
        
        bool fitHeight = (spriteRatio > (((float)Screen.width/Screen.height)));

        float scaleFactor = fitHeight ? worldScreenHeight/spriteSize.y : worldScreenWidth/spriteSize.x;

        sr.transform.localScale = new Vector3 (
            scaleFactor,
            scaleFactor,
            1
        );
    }
}
