using UnityEngine;
using DG.Tweening;

/// <summary>
/// Game manager.
/// </summary>
public class _GameplayManager : MonoBehaviour
{
    public static _GameplayManager Instance;
    [Tooltip("On enabling, game will not over in any case.")]
    public bool Debug_Mode;

    [Space]
    public LevelManager_ViewPresenter levelManagerViewPresenter;
    public eLevelSelect selectLevel;

    // Awake is called when the script instance is being loaded
    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // mShowAds is a static flag, read here as it stands when this scene starts.
        if (_AdsManager.mShowAds)
        {
            Debug.Log("GPEND AD LOADED");
        }

        // With Debug_Mode on, the level picked in the inspector is kept. Otherwise the saved level
        // index replaces it, cast straight to eLevelSelect.
        if (!Debug_Mode)
        {
            Debug.Log("This is not a debug mode");
            selectLevel = (eLevelSelect)_DataManager.Instance.CurrentLevelNo;
        }
    }

}
