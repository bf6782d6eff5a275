using UnityEngine;

public class flylight : MonoBehaviour
{
    public Light yellow;
    public float timer;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Counts frames, not seconds: of each 40-frame cycle, frames 0..7 are dim and 8..39
        // bright, so blink speed follows frame rate.
        timer++;
        if(timer>= 40)
        {
            timer = 0;
        }
        if(timer <= 7)
        {
            yellow.intensity = 0.42f;
        }
        if (timer >= 8)
        {
            yellow.intensity = 10f;
        }
    }
}
