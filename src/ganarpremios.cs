/*
 * Three static flags, all false until set, open to any code.
 */
using UnityEngine;

public class ganarpremios : MonoBehaviour
{
    public static bool gameover;
    public static bool ganarbola;
    public static bool subenivel;
}
