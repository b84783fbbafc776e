/*
 * A static flag, false until set, that any code can read.
 */
using UnityEngine;

public class achicarcirculo : MonoBehaviour
{
    public static bool achicardiana;
}
