/*
 * When this object hits something tagged jar, it hides that jar's third child and spawns the
 * particle prefab where that child is.
 */
using UnityEngine;

public class level56 : MonoBehaviour
{
    public GameObject particlepreab;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "jar")
        {
            collision.gameObject.transform.GetChild(2).transform.gameObject.SetActive(false);
            Instantiate(particlepreab, collision.gameObject.transform.GetChild(2).transform.position,Quaternion.identity);
            Debug.Log("colliusiuon detected.................");

        }
    }
}
