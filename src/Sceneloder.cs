using UnityEngine;

public class Sceneloder : MonoBehaviour
{
    public string levelname;
    public float timmer;
    public bool cann;
    public GameObject loaderr;
    // Start is called before the first frame update
    void Start()
    {
        cann = false;
        loaderr.SetActive(false);
        timmer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (cann)
        {
            // Counts real seconds only after the button is pressed; the loader screen shows for 4
            // seconds before the load.
            timmer += 1 * Time.deltaTime;
        }
        if(timmer >= 4)
        {
            // Runs every frame once the timer passes 4, so the load is requested again until the
            // scene changes.
            Application.LoadLevel(levelname);
        }
    }
    public void levelePress()
    {
        cann = true;
        loaderr.SetActive(true);
    }
}
