/*
 * Sets isCompleted when _EventManager.OnLevelPassed fires, and listens only while the component is
 * enabled.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
    public bool isCompleted;

    void OnEnable()
    {
        _EventManager.OnLevelPassed += Level_Passed;
    }

    void OnDisable()
    {
        _EventManager.OnLevelPassed -= Level_Passed;
    }

    void Level_Passed()
    {
        isCompleted = true;
    }
}
