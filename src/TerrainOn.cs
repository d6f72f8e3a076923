using UnityEngine;

public class TerrainOn : MonoBehaviour
{
    public GameObject Terrain;
    
    // Start is called before the first frame update
    void Start()
    {
        Terrain.SetActive(true);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
