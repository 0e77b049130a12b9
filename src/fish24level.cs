/*
 * Steers a physics body toward a slightly jittered point near the player, turning by the cross
 * product of heading and target direction.
 */
using UnityEngine;

public class fish24level : MonoBehaviour
{
    public GameObject player;
    public float rotatiospeedofplane;

    private Rigidbody2D rb;

    public float Speed = 5f;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Invoke("activatejelly", Random.Range(6, 12));

    }

    void FixedUpdate()
    {

        Vector2 direction = (Vector2)player.transform.position - new Vector2(Random.Range(0.1f, 0.2f), Random.Range(0.1f, 0.2f)) - rb.position;
        direction.Normalize();
        // For a target straight left, direction (-1,0) against up (0,1) gives z = -1, so angular
        // velocity is +400 and the body turns counter-clockwise toward it.
        float value = Vector3.Cross(direction, transform.up).z;

        rb.angularVelocity = -value * 400f;
        rb.velocity = transform.up * Speed * Time.deltaTime;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);


    }
}
