using UnityEngine;

public class startt : MonoBehaviour
{
    public GameObject firstt;

    /// <summary>
    /// Static so loseorwon can tell that the start button has been pressed before counting time.
    /// </summary>
    public static bool letsgo;
    // Start is called before the first frame update
    void Start()
    {
        letsgo = false;
        firstt.SetActive(true);
    }

    public void startgaePress()
    {
        letsgo = true;

        firstt.SetActive(false);
    }
}
