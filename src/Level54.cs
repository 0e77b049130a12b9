using UnityEngine;

public class level54 : MonoBehaviour
{
    public Animator right;
    public Animator left;
    public float righttime;
    public float Lefttime;
    public float surfactimetime;
    public SurfaceEffector2D effector2D;
    float time=0;
    // Start is called before the first frame update
    void Start()
    {
      



    }

    // Update is called once per frame
    void Update()
    {
        // Time counts up from zero; each component is switched on once its threshold passes and
        // stays on.
        time += Time.deltaTime;
        if (time >= righttime)
        {
            right.enabled = true;
        }
        if (time >= Lefttime)
        {
            left.enabled = true;
        }
        if (time >= surfactimetime)
        {
            effector2D.enabled = true;
         
        }
    }
}
