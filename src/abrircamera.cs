/*
 * A static WebCamTexture that any code can reach; null until set.
 */
using UnityEngine;

public class abrircamera : MonoBehaviour
{
    public static WebCamTexture mCamera;
}
