using UnityEngine;

/// <summary>
/// Pickable box in the world; the player's "Pick" collider turns it into the carried box.
/// </summary>
public class Pickable_obj : MonoBehaviour
{
    public GameObject Player;
    protected Animator _animator;
    Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        animator = Player.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "Pick")
        {
            // Sets the carry state on the player animator, then removes the world copy.
            animator.SetBool("Carry", true);
            Player.GetComponent<Chungus_hit>().pickableBox.SetActive(true);
            Destroy(gameObject);
        }
    }
}
