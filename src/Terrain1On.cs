using UnityEngine;

public class Terrain1On : MonoBehaviour
{
    public GameObject Terrain1;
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
        if (col.gameObject.name == "ThirdPersonController")
        {
            Terrain1.SetActive(true);


        }
    }
}
