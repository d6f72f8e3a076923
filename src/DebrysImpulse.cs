using UnityEngine;

/// <summary>
/// Debris piece that bursts forward on spawn and removes the parent box after five seconds.
/// </summary>
public class DebrysImpulse : MonoBehaviour
{
    public float DebrysForce;
    public GameObject ParentBox;
    // Start is called before the first frame update
    void Start()
    {

        GetComponent<Rigidbody>().AddForce(transform.forward * DebrysForce, ForceMode.Impulse);
        Destroy(ParentBox, 5);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
