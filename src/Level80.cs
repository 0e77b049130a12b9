using UnityEngine;

public class level80 : MonoBehaviour
{
    public float time;
    public GameObject jar;
    public GameObject jelly;
    public GameObject glass1;
    public GameObject glass4;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;

        if (time <= 0)
        {
            // The large reset value makes this block run once.
            time = 3000;
            // The jelly spawns in the glass on the side opposite the jar: glass4 when the jar is
            // left of x=0, otherwise glass1.
            if (jar.transform.position.x < 0)
            {
                jelly.transform.position = glass4.transform.position;
            }
            else
            {
                jelly.transform.position = glass1.transform.position;
            }
            jelly.SetActive(true);
            
        }
       
    }
}
