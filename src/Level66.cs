/*
 * Once this object has collided, counts down a timer and, when it runs out while the tracked
 * sprite is still visible, shows game over with the current level.
 */
using UnityEngine;

public class level66 : MonoBehaviour
{
    public Animator animator;
    public float time;
    public BoxCollider2D[] collider2Ds;
    public SpriteRenderer sprite;
    bool check = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (check)
        {
            time -= Time.deltaTime;
        }
        if (time <= 0)
        {
            // Resetting to 4000 seconds keeps this branch from running again on the following
            // frames.
            time = 4000;
            if (sprite.enabled)
            {
                GameManager.instance.levelnogameover.text = "Level " + PlayerPrefs.GetString("currentlevel");
                GameManager.instance.pausebtn.SetActive(false);
                GameManager.instance.Gameoverpanel.SetActive(true);

            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A bubble hitting the object named ball hides the tracked sprite and disables the
        // colliders, so the countdown then ends without game over.
        if (gameObject.name == "ball")
        {
            if (collision.gameObject.tag == "bubble")
            {
                foreach (Collider2D collider2D in collider2Ds)
                {
                    collider2D.enabled = false;
                    sprite.enabled = false;
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                }
            }
        }
        check = true;
        animator.enabled = true;

    }
}
