using UnityEngine;

/// <summary>
/// Collectible coin that removes itself when the player or the ball touches it.
/// </summary>
public class Coins : MonoBehaviour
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
        // Names are matched exactly; both comparisons always run because the single bar does not
        // short-circuit.
        if (col.gameObject.name == "ThirdPersonController"|col.gameObject.name == "Chungus Ball")
        {
            Destroy(gameObject);
            
        }

        
    }
}
