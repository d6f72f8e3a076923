using UnityEngine;

/// <summary>
/// Replaces this house with its broken prefab when the ball or the rock touches it.
/// </summary>
public class HouseSwitch : MonoBehaviour
{
    public GameObject DestroyedHouse;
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
        if (col.gameObject.name == "Chungus Ball"|col.gameObject.name == "Rock")
        {
            Instantiate(DestroyedHouse, transform.position, transform.rotation);
            // Destroy happens at end of frame, so only one broken copy spawns per contact.
            Destroy(gameObject);
        }
    }
}
