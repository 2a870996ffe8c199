using System;
using UnityEngine;

public class _EventManager : MonoBehaviour
{
    public static _EventManager Instance;
    public static Action OnLevelPassed;
    public static Action OnLevelFailed;

    public int _winCounter;

    void Awake()
    {
        // One instance lives on across scene loads, so wins are counted over several levels.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
