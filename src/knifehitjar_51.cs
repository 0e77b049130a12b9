/*
 * Reacts the same way to a solid collision or a trigger overlap with a jar: it disables the object
 * tagged instantscript, hides the jar, spawns particles at this object and shows the game-over
 * panel one second later.
 */
using UnityEngine;

public class knifehitjar_51 : MonoBehaviour
{
    public GameObject particlepreab;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "jar")
        {
            GameObject.FindWithTag("instantscript").SetActive(false);
            collision.gameObject.SetActive(false);
            Instantiate(particlepreab, transform.position, Quaternion.identity);
            Invoke("overgame", 1f);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag== "jar")
        {
            GameObject.FindWithTag("instantscript").SetActive(false);
            collision.gameObject.SetActive(false);
            Instantiate(particlepreab, transform.position, Quaternion.identity);
            Invoke("overgame", 1f);
        }
    }
    void overgame()
    {
        // The level label uses the string saved under the currentlevel key in PlayerPrefs.
        GameManager.instance.levelnogameover.text = "Level " + PlayerPrefs.GetString("currentlevel");
        GameManager.instance.pausebtn.SetActive(false);
        GameManager.instance.Gameoverpanel.SetActive(true);
    }
}
