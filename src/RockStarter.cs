/*
 * When the player object enters, the rock starts: the animators on the rock and its child and the
 * rock's audio are enabled, and its sphere collider becomes a trigger. The music starts one second
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RockStarter : MonoBehaviour
{
    public GameObject Rock;
    public GameObject rockChild;
    public GameObject Music;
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
        if(col.gameObject.name == "ThirdPersonController")
        {
            Rock.GetComponent<Animator>().enabled = true;
            // As a trigger, the rock produces trigger events on the objects it passes, and Sygn,
            // PushibleObj and the player react to its tag.
            Rock.GetComponent<SphereCollider>().isTrigger = true;
            StartCoroutine(MusicDelay());
            Rock.GetComponent<AudioSource>().enabled = true;
            rockChild.GetComponent<Animator>().enabled = true;

        }
    }

    public IEnumerator MusicDelay()
    {
        yield return new WaitForSeconds(1f);
        Music.SetActive(true);
    }
}
