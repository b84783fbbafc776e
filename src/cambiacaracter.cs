/*
 * A static GameObject array that any code can reach; null until assigned.
 */
using UnityEngine;

public class cambiacaracter : MonoBehaviour
{
    public static GameObject[] pokemonactivo;
}
