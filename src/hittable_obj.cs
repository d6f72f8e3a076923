using UnityEngine;

/// <summary>
/// Prop that is pushed along the player's facing when the hit collider touches it.
/// </summary>
public class hittable_obj : MonoBehaviour
{
    public float HitForce;
    public GameObject Player;
    public GameObject HitEffect;
    GameObject hitEffect;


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
        // "Hit" is the object name of the player's hit collider.
        if(col.gameObject.name == "Hit")
        {
            GetComponent<Rigidbody>().AddForce(Player.transform.forward * HitForce,ForceMode.Impulse);

            hitEffect = Instantiate(HitEffect, transform.position, transform.rotation);
            Destroy(hitEffect, 1);
        }
    }
}
