/*
 * Knocks out an enemy when its trigger meets the object named Hit or a thrown object. The parent's
 * body is switched to physics and pushed along hitAim, its animators and path finder are turned
 * off, and enemyTrigger is disabled. A sound plays, and the parent is destroyed after 5 s.
 */
using UnityEngine;

public class hittable_creature : MonoBehaviour
{
    public float HitForce;
    public GameObject hitAim;
    public GameObject enemyTrigger;
    public GameObject HitEffect;
    GameObject hitEffect;
    public GameObject Parent;

    // Start is called before the first frame update
    void Start()
    {
        // While kinematic, the body ignores forces and moves only by the path finder's position
        // writes.
        Parent.GetComponent<Rigidbody>().isKinematic = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        // The two branches run the same steps. A collider that matches both runs them twice, which
        // spawns two effects.
        if(col.gameObject.name == "Hit")
        {
            enemyTrigger.SetActive(false);
            Parent.GetComponent<Rigidbody>().isKinematic = false;
            Parent.GetComponent<Animator>().enabled = false;
            // The body was made non-kinematic just above, since AddForce has no effect on a
            // kinematic rigidbody.
            Parent.GetComponent<Rigidbody>().AddForce(hitAim.transform.forward * HitForce, ForceMode.Impulse);
            
            hitEffect = Instantiate(HitEffect, transform.position, transform.rotation);
            GetComponent<Animator>().enabled = false;
            // Turning off the path finder stops its per-frame turning, movement and terrain
            // pinning, so the impulse alone moves the body.
            Parent.GetComponent<Enemy_PathFinder>().enabled = false;
            Parent.GetComponent<AudioSource>().enabled = true;
            Destroy(hitEffect, 1);
            Destroy(Parent, 5);
        }
        
        if(col.CompareTag("Throwing_obj"))
        {
            enemyTrigger.SetActive(false);
            Parent.GetComponent<Rigidbody>().isKinematic = false;
            Parent.GetComponent<Animator>().enabled = false;
            Parent.GetComponent<Rigidbody>().AddForce(hitAim.transform.forward * HitForce, ForceMode.Impulse);
            hitEffect = Instantiate(HitEffect, transform.position, transform.rotation);
            GetComponent<Animator>().enabled = false;
            Parent.GetComponent<Enemy_PathFinder>().enabled = false;
            Parent.GetComponent<AudioSource>().enabled = true;
            Destroy(hitEffect, 1);
            Destroy(Parent, 5);
        }
    }
}
