using UnityEngine;

public class level87 : MonoBehaviour
{
    public GameObject text;
    public GameObject fakewjelly;
    public GameObject realjelly;
    // Start is called before the first frame update
    void Start()
    {
        text.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Any collision swaps the fake jelly for the real one at the same place.
        realjelly.transform.position = fakewjelly.transform.position;
        fakewjelly.SetActive(false);
        realjelly.SetActive(true);

    }

}
