using UnityEngine;

public class Color22 : MonoBehaviour
{
    public Color col;
    public Camera cam;
    // Start is called before the first frame update
    void Start()
    {
        // Set once at start, so later changes to col have no effect.
        cam.backgroundColor = col;
    }
}
