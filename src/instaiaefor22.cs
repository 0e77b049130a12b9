/*
 * Spawns a random prefab at a random point after each randomized delay, and separately counts down
 * a random time before activating the jelly object.
 */
using UnityEngine;

public class instaiaefor22 : MonoBehaviour
{
    public Transform[] points;
    public GameObject[] prefab;
    public GameObject jelly;
    public float RandommaxFromzero;
    
    /// <summary>
    /// Seconds until jelly activation, first drawn in Start.
    /// </summary>
    float  random_toactivat_real_ejelly;
    public float  random_toactivat_real_ejelly_maxval;
    public float random_toactivat_real_ejelly_min_val;
    public float counter;
    public bool ran_to_activate_jelly = true;
    // Start is called before the first frame update
    void Start()
    {
        random_toactivat_real_ejelly = Random.Range(random_toactivat_real_ejelly_min_val, random_toactivat_real_ejelly_maxval);
    }

    // Update is called once per frame
    void Update()
    {
        counter -= Time.deltaTime;
        random_toactivat_real_ejelly -= Time.deltaTime;
        if(random_toactivat_real_ejelly <= 0)
        {
            // Re-arms activation every 50 seconds; the else-if skips spawning this frame.
            random_toactivat_real_ejelly = 50;
            jelly.SetActive(true);
            
        }
        else if(counter <= 0)
        {
            counter = Random.Range(0.1f, RandommaxFromzero);
        // Integer Random.Range excludes its maximum, keeping both indices in range.
        Instantiate(prefab[Random.Range(0, prefab.Length)], points[Random.Range(0, points.Length)].position, Quaternion.identity);
            
        }

        
    }
}
