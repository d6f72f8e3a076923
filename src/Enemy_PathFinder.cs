/*
 * Moves an enemy straight ahead along its facing while turning it smoothly toward Target, and pins
 * its height to the active terrain every frame. While the player object is inside this trigger,
 * the Waypoint is moved onto the player and parented to it. When the player leaves, the Waypoint
 * goes back under Waypoints.
 */
using UnityEngine;

public class Enemy_PathFinder : MonoBehaviour
{
    [SerializeField] Transform Target;
    public float RotationalDamp;
    public float movementSpeed;
    public GameObject Waypoint;
    public GameObject Player;
    public GameObject Waypoints;
    public GameObject enemyAnimator;
    
   

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Turn();
        Move();

        float terrainAltitude = Terrain.activeTerrain.SampleHeight(transform.position);
        if (terrainAltitude != transform.position.y)
        {
            // Places the enemy 0.67 above the sampled terrain height, the same offset used when
            // the Waypoint is placed on the player.
            transform.position = new Vector3(transform.position.x, terrainAltitude + 0.67f, transform.position.z);
        }
    }

    void Turn()
    {
        Vector3 dir = Target.position - transform.position;
        Quaternion look = Quaternion.LookRotation(dir);
        // Each frame turns a fraction of the remaining angle. For example, damp 2 at 50 fps turns
        // 4% of the gap per frame, so turning slows as the enemy lines up.
        transform.rotation = Quaternion.Slerp(transform.rotation, look, RotationalDamp * Time.deltaTime);
    }
    void Move()
    {
        transform.position += transform.forward * movementSpeed * Time.deltaTime;
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "ThirdPersonController")
        {
            Waypoint.transform.position = Player.transform.position + new Vector3(0,0.67f,0);
            Waypoint.transform.parent = Player.transform;


        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "ThirdPersonController")
        {
            Waypoint.transform.parent = Waypoints.transform;

        }
    }



}
