/*
 * While the ball is inside this trigger, the slow-motion camera replaces the first camera, the UI
 * is hidden and time runs at 0.4. Leaving brings back the first camera and the UI, and sets time
 * back to 1.
 */
using UnityEngine;

public class SlowMo : MonoBehaviour
{
    public GameObject Camera1;
    public GameObject CameraSlow;
    public GameObject Ui;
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
        if(col.gameObject.name == "Chungus Ball")
        {
            Camera1.SetActive(false);
            CameraSlow.SetActive(true);
            Ui.SetActive(false);
            // At 0.4, a 1 s WaitForSeconds takes 2.5 s of real time.
            Time.timeScale = 0.4f;

        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "Chungus Ball")
        {
            Camera1.SetActive(true);
            CameraSlow.SetActive(false);
            Ui.SetActive(true);
            Time.timeScale = 1;

        }
    }
}
