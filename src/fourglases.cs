/*
 * When an object named jelly enters this trigger, it is hidden, the animator starts two seconds
 * later, and after six seconds the glasses flip upside down and the assigned jelly reappears at
 * this object's position.
 */
using UnityEngine;

public class fourglases : MonoBehaviour
{
    public GameObject jelly;
    public Animator anim;
    public GameObject[] glasses;
    GameObject refernceforcollide;
    // Start is called before the first frame update
    void Start()
    {
      
      
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "jelly")
        {
            collision.gameObject.SetActive(false);
            Invoke("trueanimator", 2f);
            Invoke("rotateglass", 2+4);
            // Stores this component's own object, whose position is used for the reappearing
            // jelly.
            refernceforcollide = gameObject;
        }
    }
    void trueanimator()
    {
        anim.enabled = true;
    }
    void rotateglass()
    {
        foreach(GameObject glass in glasses)
        {
            glass.transform.rotation = Quaternion.Euler(0,0,180);
            jelly.SetActive(true);
            jelly.transform.position = refernceforcollide.transform.position;
        }
    }


}
