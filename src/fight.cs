/*
 * Shows a prompt until takePress runs, which starts the odiyan animation and shows the pot image.
 * Three seconds later it shows the final canvas and swaps the rain sound for the sad one.
 */
using UnityEngine;
using UnityEngine.UI;

public class fight : MonoBehaviour
{
    public Animator odiyan;
    public GameObject sadsound;
    public GameObject rainsound;
    public Image pot;
    public bool canfiller;
    public Text quick;
    public bool nextcanvas;
    public Canvas finalcanvas;
    public float lasttime;
    // Start is called before the first frame update
    void Start()
    {
        rainsound.SetActive(true);
        sadsound.SetActive(false);
        finalcanvas.enabled = false;
        nextcanvas = false;
        quick.enabled = true;
        pot.enabled = false;
        odiyan.enabled = false;
        lasttime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (nextcanvas)
        {
            lasttime += 1 * Time.deltaTime;
        }
        // Once past three seconds this branch runs every frame and sets the same states again,
        // while lasttime keeps growing.
        if(lasttime >= 3)
        {
            finalcanvas.enabled = true;
            sadsound.SetActive(true);
            rainsound.SetActive(false);
            
        }
    }
    public void takePress()
    {
        quick.enabled = false;
        nextcanvas = true;
        canfiller = false;
        odiyan.enabled = true;
        
        pot.enabled = true;
    }
}
