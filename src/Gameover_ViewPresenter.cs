/*
 * Holds the game-over panel's _removeAds button; it has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameover_ViewPresenter : MonoBehaviour
{
    public Button _removeAds;
}
