/*
 * Spawns a bubble-tagged prefab copy wherever a plane-tagged object or one named final enters this
 * trigger; an object named hello also moves the jelly there.
 */
using UnityEngine;

public class planecolliders : MonoBehaviour
{
    public GameObject prefb;
    public GameObject jelly;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "plane")
        {
          GameObject obj = Instantiate(prefb, collision.gameObject.transform.transform.position, Quaternion.identity);
          obj.gameObject.tag = "bubble";

        }
        // Both this and the general final branch can run for the same overlap, so hello spawns a
        // bubble too.
        if(collision.gameObject.name == "final" && gameObject.name == "hello")
        {
            jelly.transform.position = collision.gameObject.transform.position;
            jelly.SetActive(true);
        }
        if(collision.gameObject.name == "final")
        {
          GameObject obj = Instantiate(prefb, collision.gameObject.transform.transform.position, Quaternion.identity);
          obj.gameObject.tag = "bubble";
         

        }
    }
}
