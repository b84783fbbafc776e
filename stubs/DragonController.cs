// Stand-in for the dragon model asset's DragonController, written from its calls in src/: it keeps the action
// asked for, and plays nothing.
using UnityEngine;

public class DragonController : MonoBehaviour
{
    public enum ActionsEmotions { Angry, Confuse, Happy, LevelUp }

    public int ActionID;
    public bool Action;
}
