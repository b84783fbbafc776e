/*
 * Pulses the scale of a UI Text between 1 and porcentaje in a loop, starting at a random point in
 * the grow phase so copies differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class movertexto : MonoBehaviour
{

    private float escala;
    private GameObject objeto;
    private Text texto;
    private bool agrandar;
    private bool achicar;
    private float xscala;
    private float xscalaagrandar;

    public float porcentaje;
    public float speed;


    // Use this for initialization
    void Start()
    {
        escala = UnityEngine.Random.Range(1f, porcentaje);
        agrandar = true;
        achicar = false;
        // A Text component is needed on the same object; its transform is the one scaled.
        texto = GetComponent<Text>();
        xscalaagrandar = escala;
        xscala = porcentaje;
    }

    // Update is called once per frame
    void Update()
    {
        if (achicar)
        {
            // Shrink counter falls from porcentaje. Below 1 it is reset and growing resumes in the
            // same frame.
            xscala -= speed * Time.deltaTime;
            if (xscala < 1)
            {
                achicar = false;
                agrandar = true;
                xscala = porcentaje;
            }
            else
            {
                texto.transform.localScale = new Vector3(xscala, xscala, 1);
            }

        }

        if (agrandar)
        {
            xscalaagrandar += speed * Time.deltaTime;
            // Past porcentaje the text starts shrinking and the grow counter goes back to 1.
            // Example: porcentaje 1.3 at speed 0.6 gives 0.5 s per half.
            if (xscalaagrandar > porcentaje)
            {
                agrandar = false;
                achicar = true;
                xscalaagrandar = 1;
            }
            else
            {
                texto.transform.localScale = new Vector3(xscalaagrandar, xscalaagrandar, 1);
            }
        }


    }
}
