/*
 * Ends the rock sequence when an object tagged Rock enters. The rock goes quiet and solid again,
 * and its child is swapped for a broken version that is destroyed after 3 s. The music stops, and
 * the portal appears 4 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sygn : MonoBehaviour
{
    public GameObject Rock;
    public GameObject rockChild;
    public GameObject BrokenRock;
    public GameObject Music;
    public GameObject Portal;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider col)
    {
        if(col.CompareTag("Rock"))
        {
            Rock.GetComponent<AudioSource>().enabled = false;
            // Turning isTrigger off reverses RockStarter's change, so the rock collides normally
            // again.
            Rock.GetComponent<SphereCollider>().isTrigger = false;
            rockChild.SetActive(false);
            BrokenRock.SetActive(true);
            Music.SetActive(false);
            StartCoroutine(PortalDelay());
            Destroy(BrokenRock, 3);
        }
    }

    public IEnumerator PortalDelay()
    {
        yield return new WaitForSeconds(4);
        this.Portal.SetActive(true);
    }
}
