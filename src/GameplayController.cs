using UnityEngine;

public class GameplayController : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all scripts; set when the game is over.
    /// </summary>
    public static bool GameOverTrigger = false;
}
