/*
 * Turns a parent object left and right and tilts a camera, driven by on-screen buttons. Each press
 * method sets one direction flag and clears the others, and Update applies that flag as a fixed
 * rotation every frame. nomovePress sets nomove, which clears every flag on the next Update.
 * Update also hides the up or down button once the camera's pitch passes its limit, and the
 * accuraccy level, stepped between -1 and 1, picks the rotation amounts and the label.
 */
using UnityEngine.UI;
using UnityEngine;

public class Controlle : MonoBehaviour
{
    public GameObject parennt;
    public bool left;
    public bool right;
    public bool up;
    public bool down;
    public bool nomove;
    public float speed;
    public GameObject cam;
    public float leftspeed;
    public float rightspeed;

    public int accuraccy;
    public Text acctext;
    public GameObject upbtn;
    public GameObject downbtn;

    
    // Start is called before the first frame update
    void Start()
    {
        nomove = true;
    }

    // Update is called once per frame
    void Update()
    {
        // eulerAngles.x runs from 0 to 360, so the under-180 bound limits this to pitch values of
        // 50 through 179; up adds to x and is stopped here.
        if(cam.transform.eulerAngles.x >= 50 && cam.transform.eulerAngles.x < 180)
        {
            up = false;
            upbtn.SetActive(false);
        }
        else
        {
            upbtn.SetActive(true);
            
        }
        // A negative pitch reads back as 360 minus the angle, so -37 becomes 323, and from 181 to
        // 323 down stops. At x = 355 neither limit holds and both buttons show.
        if (cam.transform.eulerAngles.x <= (-37 + 360) && cam.transform.eulerAngles.x > 180)
        {
            down = false;
            downbtn.SetActive(false);
        }
        else
        {
            downbtn.SetActive(true);
        }
        // Any accuraccy other than -1, 0 or 1 matches no branch and leaves the previous speeds in
        // place.
        if (accuraccy == 0)
        {
            speed = 2;
            leftspeed = 1;
            
            rightspeed = 1;
            acctext.text = "Normal";
        }
        if (accuraccy == 1)
        {
            speed = 4.0f;
            leftspeed = 2;
            rightspeed = 2;
            acctext.text = "Extreme";
        }
        if (accuraccy == -1)
        {
            speed = 0.3f;

            rightspeed = 0.3f;
            leftspeed = 0.3f;
            acctext.text = "Slow";
        }
        if (right)
        {
            parennt.transform.Rotate(0f, rightspeed, 0f);
            
        }
        if (left)
        {
            parennt.transform.Rotate(0f, -leftspeed, 0f);
            
        }
        if (up)
        {
            cam.transform.Rotate(speed, 0f, 0f);
        }
        if (down)
        {
            cam.transform.Rotate(-speed, 0f, 0f);
        }
        // Runs after the rotations, so a direction still set when nomovePress is called gets one
        // more frame of movement before it clears.
        if (nomove)
        {
            right = false;
            left = false;
            up = false;
            down = false;
        }
    }
    public void leftPress()
    {
        left = true;
        up = false;
        down = false;
        nomove = false;
        right = false;
    }
    public void rightPress()
    {
        left = false;
        up = false;
        down = false;
        nomove = false;
        right = true;
    }
    public void upPress()
    {
        left = false;
        nomove = false;
        up = true;
        down = false;
        right = false;
    }
    public void downPress()
    {
        left = false;
        nomove = false;
        up = false;
        down = true;
   
        right = false;
    }
    public void nomovePress()
    {
        left = false;
        nomove = true;
       
        right = false;
    }
    public void ACcupPress()
    {
        if(accuraccy != 1)
        {
            accuraccy = accuraccy + 1;
        }
        
    }
    public void ACcdownnPress()
    {
        if (accuraccy != -1)
        {
            accuraccy -= 1;
        }
    }
}
