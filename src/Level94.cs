using UnityEngine;

public class level94 : MonoBehaviour
{
    public float time;
    public Animator animator;
    public GameObject jelly;
    public SurfaceEffector2D suf;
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
            // The large reset value makes the animator, effector and jelly switch run only once.
            time = 5000;
            animator.enabled = true;
            suf.enabled = false;
            jelly.SetActive(true);

        }
    }
}
