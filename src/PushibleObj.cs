using UnityEngine;

/// <summary>
/// Object that starts its animation and sound when the rock reaches it.
/// </summary>
public class PushibleObj : MonoBehaviour
{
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
            GetComponent<Animator>().enabled = true;
            GetComponent<AudioSource>().enabled = true;

        }
    }
}
