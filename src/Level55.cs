/*
 * Places the main jelly at a randomly chosen spawn point and reveals it after a random delay,
 * while four more jellies appear one by one as the elapsed time passes each of their own
 * thresholds.
 */
using UnityEngine;

public class level55 : MonoBehaviour
{
    public GameObject orig_jelluy;
    public Transform[] points;
    public GameObject jelly_1;
    public GameObject jelly_2;
    public GameObject jelly_3;
    public GameObject jelly_4;
    public float jelly1_time;
    public float jelly2_time;
    public float jelly3_time;
    public float jelly4_time;

    float origJellytime;
    float time=0;

    private void Start()
    {
        orig_jelluy.transform.position = points[Random.Range(0, points.Length)].transform.position;
        // The integer overload excludes the upper bound, so the delay is 3 to 6 whole seconds.
        Invoke("jellyactive", Random.Range(3, 7));
        
        
    }

    void Update()
    {
        time += Time.deltaTime;

        if (time > jelly1_time)
        {
            jelly_1.SetActive(true);
        }
        if (time > jelly2_time)
        {
            jelly_2.SetActive(true);
        }
        if (time > jelly3_time)
        {

            jelly_3.SetActive(true);
        }
        if (time > jelly4_time)
        {
          
            jelly_4.SetActive(true);
        }
    }
    void jellyactive()
    {
        orig_jelluy.SetActive(true);
    }

}
