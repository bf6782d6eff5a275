using UnityEngine;

public class fusebtn : MonoBehaviour
{
    public GameObject fusebutton;

    // Start is called before the first frame update
    void Start()
    {
        fusebutton.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the fuse button only once every stone and the pot are gone from the scene.
        if(GameObject.FindGameObjectsWithTag("hi").Length == 0 && GameObject.FindGameObjectsWithTag("pot").Length == 0)
        {
            fusebutton.SetActive(true);
        }
    }
}
