using UnityEngine;

public class camerasize : MonoBehaviour
{
    // Start is called before the first frame update

    public Camera camera;

    public float orthographicSize = 5f;
    public float aspect = 1.33333f;
    void Start()
    {
        // The projection is built from orthographicSize and aspect, not from the screen. For
        // example, 5 and 1.33333 give a view about 13.3 wide by 10 high.
        Camera.main.projectionMatrix = Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, camera.nearClipPlane, camera.farClipPlane);


    }
}
