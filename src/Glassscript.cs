/*
 * After a random whole-number delay of 6 to 11 seconds, disables this object's Animator and
 * rotates it 180 degrees about z.
 */
using UnityEngine;

public class Glassscript : MonoBehaviour {
    float time;
	// Use this for initialization
	void Start () {
        time = Random.Range(6, 12);

        Invoke("Glass_turn", time);
	}

    void Glass_turn()
    {

        gameObject.transform.GetComponent<Animator>().enabled = false;
        transform.rotation = Quaternion.Euler(0, 0, 180);
    }
	
}
