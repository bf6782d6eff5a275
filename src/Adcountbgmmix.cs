using UnityEngine;

public class Adcountbgmmix : MonoBehaviour
{
    // Start is called before the first frame update
    public int adcount;
    void Start()
    {
       
        // Each launch of a scene holding this adds one to the shared "appl" counter in
        // PlayerPrefs.
        PlayerPrefs.SetInt("appl", PlayerPrefs.GetInt("appl")+1);
    }

    // Update is called once per frame
    void Update()
    {
        adcount = PlayerPrefs.GetInt("appl");
        // Wraps the counter back to 0 on reaching 3, so it cycles 0, 1, 2.
        if(PlayerPrefs.GetInt("appl")== 3)
        {
            PlayerPrefs.SetInt("appl", 0);
        }
    }
}
