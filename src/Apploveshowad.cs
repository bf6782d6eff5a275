using UnityEngine;

public class Apploveshowad : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Fires only after a loss sets the static flag and only when the launch counter reads 1,
        // i.e. about one launch in three.
        if(loseorwon.applovinadd && PlayerPrefs.GetInt("appl") == 1)
        {
            print("hi");
            
            // Switched off after the one call, so each load of the game scene asks at most once.
            AppLovin.ShowInterstitial();
            enabled = false;
        }
        }
    
}
