/*
 * Makes a UI Image blink by moving its alpha back and forth between luzmin and luzmax at speed per
 * second, with white colour; movcuerpo changes speed to signal direction.
 */
using UnityEngine;
using UnityEngine.UI;

public class parpadeo : MonoBehaviour
{

    private float escala;
    private GameObject objeto;
    private RawImage imagen;
    private bool agrandar;
    private bool achicar;
    private float luzachicar;
    private float luzagrandar;

    public float luzmax;
    public float speed;
    public float luzmin;


    // Use this for initialization
    void Start()
    {
        // Starts fading in from luzmin.
        agrandar = true;
        achicar = false;
        luzagrandar = luzmin;
        luzachicar = luzmax;
    }

    // Update is called once per frame
    void Update()
    {
        if (achicar)
        {
            // Fades out from luzmax; once below luzmin it resets and fades in again in the same
            // frame.
            luzachicar -= speed * Time.deltaTime;
            if (luzachicar < luzmin)
            {
                achicar = false;
                agrandar = true;
                luzachicar = luzmax;
            }
            else
            {
                GetComponent<Image>().color = new Color(1, 1, 1, luzachicar);
            }
        }

        if (agrandar)
        {
            luzagrandar += speed * Time.deltaTime;

            // Past luzmax it switches to fading out. Example: luzmin 0.2, luzmax 1 at speed 1.6
            // gives 0.5 s per half.
            if (luzagrandar > luzmax)
            {
                agrandar = false;
                achicar = true;
                luzagrandar = luzmin;
            }
            else
            {
                // Reads the Image component every frame, so an Image is needed on this object.
                GetComponent<Image>().color = new Color(1, 1, 1, luzagrandar);
            }
        }
    }
}
