/*
 * Runs a 60-second countdown once startt.letsgo is set. On reaching zero it shows the third canvas
 * and raises the static applovinadd flag that Apploveshowad polls. fusebtnnPress switches to the
 * second canvas and camera and sets youcanwon, which freezes the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class loseorwon : MonoBehaviour
{
    public static bool applovinadd;
    public bool gameover;
    public GameObject me;
    public GameObject cam;
    public static int timer;
    public float mytimer;
    public Text mytimertext;
    public Canvas first;
    public Canvas second;
    public Canvas third;
    public Camera fircam;
    public Camera seccam;
    public GameObject mohanlal;
    public Text iwonorlose;
    public bool youcanwon;
    public GameObject rainsound;
    public GameObject odiyanalla;
    // Start is called before the first frame update
    void Start()
    {
        // Both statics outlive a scene load, so they are reset here each time the scene starts.
        applovinadd = false;
        rainsound.SetActive(true);
        odiyanalla.SetActive(false);
        youcanwon = false;
        mohanlal.SetActive(false);
        third.enabled = false;
        fircam.enabled = true;
        seccam.enabled = false;
        first.enabled = true;
        second.enabled = false;
        print(cam.transform.eulerAngles.x);   
        timer = 60;
    }

    // Update is called once per frame
    void Update()
    {
        mytimertext.text = timer.ToString();

        if (!youcanwon) {
            if (startt.letsgo && timer > 0)
            {
                mytimer += 1 * Time.deltaTime;
            }
            
        }

        // mytimer gathers frame time, and each time it reaches one second it goes back to zero and
        // one whole second comes off timer.
        if(mytimer >= 1)
        {
            mytimer = 0;
            timer = timer - 1;
        }
        if(timer <= 0)
        {
            applovinadd = true;
            first.enabled = false;
            third.enabled = true;
            odiyanalla.SetActive(true);
            rainsound.SetActive(false);
        }
    }
    public void fusebtnnPress()
    {
        mohanlal.SetActive(true);
        first.enabled = false;
        second.enabled = true;
        fircam.enabled = false;
        seccam.enabled = true;
        youcanwon = true;
    }
}
