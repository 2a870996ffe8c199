/*
 * Reads the stored car choice once in Awake, so GetPlayer returns the matching car_pairs entry and
 * misses later changes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SpawnPlayer:MonoBehaviour
{
    public GameObject[] car_pairs;
    int currentPlayer;
    public static SpawnPlayer instance;

    void Awake()
    {
        instance = this;
        currentPlayer = _DataManager.Instance.CurrentPlayerSelect;
    }

    public GameObject GetPlayer()
    {
        return car_pairs[currentPlayer];
    }
}
