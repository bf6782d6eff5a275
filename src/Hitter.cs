/*
 * Casts a ray along this object's forward axis and shows a hand icon for the tagged target it
 * faces, then acts on that target when shootPress runs. Stones tagged hi are removed and counted
 * toward ten. Objects tagged pot are removed and turn the pot image white, and an opener object
 * starts its animator. The found count is written to the text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hitter : MonoBehaviour
{
    public Image pot;
    public Color grey;
    public Color white;
    RaycastHit hit;
    public bool hi;
    public string mintext;
    public int mins;
    public AudioSource gunshooot;
    public int mincount;
    public Text minfounds;
    public Image minfiller;
    public Animator opene;
    public Image handicon;
    public Image handicon2;
    public Image handicon3;
    // Start is called before the first frame update
    void Start()
    {
        opene.enabled = false;
        pot.color = grey;
        minfiller.fillAmount = 0;
        handicon.enabled = false;
        handicon2.enabled = false;
        handicon3.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Each check casts its own ray and overwrites the shared hit field, so only the icon
        // matching the object in front is enabled.
        if (Physics.Raycast(transform.position, transform.forward, out hit) && hit.transform.tag == "hi")
        {
            handicon.enabled = true;
        }
        else
        {
            handicon.enabled = false;
        }
        if (Physics.Raycast(transform.position, transform.forward, out hit) && hit.transform.tag == "pot")
        {
            handicon2.enabled = true;
        }
        else
        {
            handicon2.enabled = false;
        }
        if (Physics.Raycast(transform.position, transform.forward, out hit) && hit.transform.tag == "opener")
        {
            handicon3.enabled = true;
        }
        else
        {
            handicon3.enabled = false;
        }
        mintext = "Found " + mincount + "/10 shining stones";
        minfounds.text = mintext;
    }
    public void shootPress()
    {
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            if(hit.transform.tag == "hi")
            {
                // Each stone adds a tenth, so the tenth stone fills the bar to 1 and matches the
                // 10 in the counter text.
                minfiller.fillAmount = minfiller.fillAmount + 0.1f;
                mincount = mincount + 1;
                Destroy(hit.transform.gameObject);
                

                hi = true;
            }
        }
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            if (hit.transform.tag == "pot")
            {
                Destroy(hit.transform.gameObject);
                pot.color = white;
            }
        }
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            if (hit.transform.tag == "opener")
            {
                opene.enabled = true;
            }
        }
    }
    public void btdownPress()
    {
        // Only plays the sound; the raycast and its effects run in shootPress.
        gunshooot.Play();
    }
}
