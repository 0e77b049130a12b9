/*
 * Shuffles three jellies among three fixed points at start and shows them two seconds later; a
 * bubble-tagged trigger is replaced by an instance of a prefab at its spot, optionally hiding an
 * extra jar.
 */
using UnityEngine;

public class level60 : MonoBehaviour
{
    public GameObject[] jellies;
    public Transform point1;
    public Transform point2;
    public Transform point3;
    public bool extrajar;
    public GameObject extrajarobj;
    public GameObject prefb;
    // Start is called before the first frame update
    void Start()
    {
        // The integer overload returns 0, 1 or 2, so exactly one layout below runs.
        int a = Random.Range(0, 3);

        if(a == 1)
        {
            jellies[0].transform.position = point3.transform.position;
            jellies[1].transform.position = point2.transform.position;
            jellies[2].transform.position = point1.transform.position;
        }
        if (a == 0)
        {
            jellies[0].transform.position = point2.transform.position;
            jellies[1].transform.position = point3.transform.position;
            jellies[2].transform.position = point1.transform.position;
        }
        if (a == 2)
        {
            jellies[0].transform.position = point1.transform.position;
            jellies[1].transform.position = point3.transform.position;
            jellies[2].transform.position = point2.transform.position;
        }

        // Positions are set before activation, so each jelly appears directly at its new point.
        Invoke("activateobjects", 2f);

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "bubble")
        {
            // The position is read after deactivating, which still works because an inactive
            // object keeps its transform.
            collision.gameObject.SetActive(false);
            Instantiate(prefb, collision.gameObject.transform.transform.position, Quaternion.identity);

            if (extrajar)
            {
                extrajarobj.SetActive(false);
            }
        }
    }


    void activateobjects()
    {
        foreach (GameObject Jelly in jellies)
        {
            Jelly.SetActive(true);
        }
    }
}
