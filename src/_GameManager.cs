using UnityEngine;

public class _GameManager : MonoBehaviour
{
    public static _GameManager Instance;
    public eGameState currentGameState;

    void Awake()
    {
        Instance = this;
        // Result and pause panels leave time frozen across the scene load that follows.
        Time.timeScale = 1;
    }
}
