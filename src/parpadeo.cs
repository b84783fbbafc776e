using UnityEngine;
using UnityEngine.UI;

public class parpadeo : MonoBehaviour
{

    private float escala;
    private GameObject objeto;
    private RawImage imagen;
    private bool agrandar;
    private bool achicar;
    private float xscalainicioachicar;
    private float xscalainicioagrandar;

    public float luzmax;
    public float speed;
    public float luzmin;


    // Use this for initialization
    void Start()
    {
        agrandar = true;
        achicar = false;
        xscalainicioagrandar = luzmin;
        xscalainicioachicar = luzmax;
    }

    // Update is called once per frame
    void Update()
    {
        if (achicar)
        {
            xscalainicioachicar -= speed * Time.deltaTime;
            if (xscalainicioachicar < luzmin)
            {
                achicar = false;
                agrandar = true;
                xscalainicioachicar = luzmax;
            }
            else
            {
                GetComponent<Image>().color = new Color(1, 1, 1, xscalainicioachicar);
            }
        }

        if (agrandar)
        {
            xscalainicioagrandar += speed * Time.deltaTime;

            if (xscalainicioagrandar > luzmax)
            {
                agrandar = false;
                achicar = true;
                xscalainicioagrandar = luzmin;
            }
            else
            {
                GetComponent<Image>().color = new Color(1, 1, 1, xscalainicioagrandar);
            }
        }
    }
}
