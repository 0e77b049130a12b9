using UnityEngine;

public class simpleinstantiatescript : MonoBehaviour
{
    public GameObject jelly;
    public float time;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The timer is never reset, so SetActive is called every frame once it expires.
        time -= Time.deltaTime;

        if (time <= 0)
        {
            jelly.SetActive(true);


        }
    }
}
