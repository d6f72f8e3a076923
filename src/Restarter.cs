using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns the player, controls and camera off at start and back on after the first frame's wait.
/// </summary>
public class Restarter : MonoBehaviour
{
    public GameObject Player;
    public GameObject Controls;
    public GameObject Camera;
    // Start is called before the first frame update
    void Start()
    {
        Player.SetActive(false);
        Controls.SetActive(false);
        Camera.SetActive(false);
        StartCoroutine(OnOff());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator OnOff()
    {
        // Any positive wait defers the re-enable to a later frame.
        yield return new WaitForSeconds(0.001f);
        Player.SetActive(true);
        Controls.SetActive(true);
        Camera.SetActive(true);
    }
}
