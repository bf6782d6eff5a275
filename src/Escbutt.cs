using UnityEngine.UI;
using UnityEngine;

public class Escbutt : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Escape maps to the Android back button, so back quits the app.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    public void exiitPress()
    {
        Application.Quit();
    }
}
