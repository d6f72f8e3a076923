/*
 * Shows the tutorial panel the first time the player object enters, and saves tutorIndex 1 so
 * later sessions skip it. OkBtn destroys both the panel and this trigger.
 */
using UnityEngine;

public class TutorTrigger : MonoBehaviour
{
    public GameObject Tutor;
    int tutorIndex;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("tutorIndex"))
        {
            tutorIndex = PlayerPrefs.GetInt("tutorIndex");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            PlayerPrefs.DeleteAll();
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        // Both sides are checked. Once 1 is saved, the panel stays closed until PlayerPrefs is
        // cleared.
        if (col.gameObject.name == "ThirdPersonController" & tutorIndex == 0)
        {
            Tutor.SetActive(true);
            tutorIndex = 1;
            PlayerPrefs.SetInt("tutorIndex", tutorIndex);
            PlayerPrefs.Save();
        }
    }
    public void OkBtn()
    {
        Destroy(Tutor);
        Destroy(gameObject);
    }
}
