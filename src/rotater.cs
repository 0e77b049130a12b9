using UnityEngine;

public class rotater : MonoBehaviour
{
    public float speed;
    Vector3 vec = new Vector3(0, 0, 1);
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins about the z axis at speed degrees per second, independent of frame rate.
        transform.Rotate(vec * Time.deltaTime * speed);
    }
}
