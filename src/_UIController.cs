/*
 * Drives the gameplay UI: it slides panels between two scene anchors with DOTween, freezes time
 * once a panel has arrived, and restores time and sound when a panel closes. Level results arrive
 * through _EventManager events and the remove-ads purchase through InAppStore, while buttons call
 * the public methods directly. Freezing is done by the delayed TimeScaleMethod, which also mutes
 * every AudioSource when the game state is GamePause. Toggle_Pause undoes that mute with the
 * cached source array. Progress and the rate-us flag are read and written through _DataManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class _UIController : MonoBehaviour 
{
    public static _UIController Instance;

    public MainUI_ViewPresenter mainUI_panel;
    public LevelComplete_ViewPresenter levelPassed_panel;
    public Gameover_ViewPresenter gameOver_panel;
    public GameObject pause_panel;
    public ObjectivePanel_ViewPresenter Objective_Panel;
    public GameObject Rate_US_Panel;
    public GameObject HUD;
    private AudioSource[] _audioSources;
    public Transform _samplePanelPosition;
    public Transform _sampleAwayPosition;
    // Awake is called when the script instance is being loaded
    void Awake()
    {
        Instance = this;
        // Sources are collected once here and set to 0.5 volume; Toggle_Pause unmutes this array,
        // and TimeScaleMethod refreshes it when pausing.
        _audioSources = FindObjectsOfType<AudioSource>();
        foreach (AudioSource a in _audioSources)
        {
            a.volume = 0.5f;
        }
    }



    

    #region Event Handlers
    /// <summary>
    /// Subscribe to Level_Passed() and Level_Failed() here
    /// </summary>
    void OnEnable()
    {
        _EventManager.OnLevelPassed += Level_Passed;
        _EventManager.OnLevelFailed += Level_Failed;
        InAppStore.OnPurchaseSucceeded += PurchaseSuccessfull;
        // Hides the remove-ads buttons on both result panels when ads are already off, the same
        // step PurchaseSuccessfull takes after a purchase.
        if (!_AdsManager.mShowAds)
        {
           levelPassed_panel._removeAds.gameObject.SetActive(false);
           gameOver_panel._removeAds.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Unsubscribe to Level_Passed() and Level_Failed() here as there are 
    /// multiple OnEnable-OnDisable cycles.
    /// </summary>
    void OnDisable()
    {
        _EventManager.OnLevelPassed -= Level_Passed;
        _EventManager.OnLevelFailed -= Level_Failed;
        InAppStore.OnPurchaseSucceeded -= PurchaseSuccessfull;
    }
    #endregion
    /// <summary>
    /// Main menu.
    /// </summary>
    public void Main_Menu()
    {
        _SoundManager.Instance.Play_ButtonClick_Sound();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_MainMenu");
    }
    /// <summary>
    /// Next level button. Incrementing Level count and restarting the game scene
    /// </summary>
    public void Next_Level()
    {
        _SoundManager.Instance.Play_ButtonClick_Sound();
        _DataManager.Instance.CurrentLevelNo++;
        // Wraps the level index after the increment: level 9 becomes 10 and then 0, so the stored
        // index stays within 0 to 9.
        _DataManager.Instance.CurrentLevelNo = _DataManager.Instance.CurrentLevelNo % 10;
        Debug.Log("Current level - After incrementing: " + _DataManager.Instance.CurrentLevelNo);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_Gameplay");
        Debug.ClearDeveloperConsole();

    }
    /// <summary>
    /// Iterates the state of level manager to passed. 
    /// Only UI panel settings are done here.
    /// </summary>
    void Level_Passed()
    {
        Debug.Log("Level Passed called from UIController");
        HUD_Handler.instance.False();
        mainUI_panel.gameObject.SetActive(false);
        _EventManager.Instance._winCounter++;
        // The win counter lives on _EventManager and counts level wins. On the third win, while
        // the player has not rated, the rate-us panel takes the place of the level-complete panel
        // and the count restarts at 0. So wins 1 and 2 show level complete, and win 3 shows
        // rate-us.
        if (_EventManager.Instance._winCounter >= 3 && _DataManager.Instance.RateUs == 0)
        {
            _EventManager.Instance._winCounter = 0;
            Rate_US_Panel.transform.DOMove(_samplePanelPosition.position, 0.4f);
            Invoke("TimeScaleMethod", 0.7f);
        }
        else
        {
            Level_Pass_Functionality();
        }
    }

    public void Rateus_Panel_Away()
    {
        _SoundManager.Instance.Play_ButtonClick_Sound();
        // Time must run again before the tween and the delayed freeze in Level_Pass_Functionality
        // can proceed, because DOTween tweens and Invoke both follow scaled time by default.
        Time.timeScale = 1f;
        Rate_US_Panel.transform.DOMove(_sampleAwayPosition.position, 0.4f);
        
        Level_Pass_Functionality();
        
    }

    public void Level_Pass_Functionality()
    {
        Time.timeScale = 1f;
        levelPassed_panel.transform.DOMove(_samplePanelPosition.position, 0.4f);
        // The 0.7 s delay outlasts the 0.4 s slide, so the panel is in place before time stops.
        Invoke("TimeScaleMethod", 0.7f);
    }



    /// <summary>
    ///  Iterates the state of level manager to failed. 
    ///  Only UI panel settings are done here.
    /// </summary>
    void Level_Failed()
    {
        HUD_Handler.instance.False();
        mainUI_panel.gameObject.SetActive(false);
        gameOver_panel.transform.DOMove(_samplePanelPosition.position, 0.4f);
        // Freezes 1 s after the slide starts, once the 0.4 s move has finished.
        Invoke("TimeScaleMethod", 1f);
    }
    /// <summary>
    /// Move Away UI Panel
    /// </summary>
    /// <param name="name">Name.</param>
    public void Move_Away_Panels(string name)
    {
        // Any other name moves no panel.
        if(name == "level_passed")
        {
            levelPassed_panel.transform.DOMove(_sampleAwayPosition.position, 0.5f);
        }
        else if(name == "level_failed")
        {
            gameOver_panel.transform.DOMove(_sampleAwayPosition.position, 0.5f);
        }
        else if(name == "pause_panel")
        {
            pause_panel.transform.DOMove(_sampleAwayPosition.position, 0.5f);
        }
    }
    /// <summary>
    /// Restart the game on pressing restart.
    /// </summary>
    public void Restart_Game()
    {
        _SoundManager.Instance.Play_ButtonClick_Sound();
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Pause game and show Pause panel.
    /// </summary>
    /// <param name="pause"><c>true</c> pauses, <c>false</c> resumes.</param>
    public void Toggle_Pause(bool pause)
    {
        _SoundManager.Instance.Play_ButtonClick_Sound();
        if (pause)
        {
            pause_panel.transform.DOMove(_samplePanelPosition.position, 0.4f);
            // The state is set before the delayed TimeScaleMethod runs, because that method checks
            // it to decide whether to mute audio.
            _GameManager.Instance.currentGameState = eGameState.GamePause;
            Invoke("TimeScaleMethod", 0.4f);
        }
        else
        {
            _GameManager.Instance.currentGameState = eGameState.Gameplay;
            // Drops a freeze still pending from the pause path; otherwise resuming within 0.4 s
            // would stop time again right after.
            CancelInvoke("TimeScaleMethod");
            Time.timeScale = 1;
            for (int i = 0; i < _audioSources.Length; i++)
            {
                _audioSources[i].mute = false;
            }
            pause_panel.transform.DOMove(_sampleAwayPosition.position, 0.4f);
        }
    }

    void TimeScaleMethod()
    {
        // Only the pause path mutes sources, so result and checkpoint freezes leave audio unmuted.
        if (_GameManager.Instance.currentGameState == eGameState.GamePause)
        {
            _audioSources = FindObjectsOfType<AudioSource>();
            for (int i = 0; i < _audioSources.Length; i++)
            {
                _audioSources[i].mute = true;
            }
        }

        Debug.Log("--- >>> Doing Timescale 0 :D");
        Time.timeScale = 0;
    }

    public void OK_Objective_Panel()
    {
        _SoundManager.Instance.Play_ButtonClick_Sound();
        // Time is restored first so the 0.8 s tween, which runs in scaled time, can move the
        // panel.
        Time.timeScale = 1;
        Objective_Panel.transform.DOMove(_sampleAwayPosition.position, 0.8f);
    }

    public void Show_Checkpoint_Panel(string objective)
    {
        Objective_Panel.objective_text.text = objective;
        Objective_Panel.transform.DOMove(_samplePanelPosition.position, 0.4f);
        Invoke("TimeScaleMethod", 0.6f);
    }

    public void RateUs()
    {
        _SoundManager.Instance.Play_ButtonClick_Sound();
        // Storing 1 keeps Level_Passed from showing the rate-us panel while the stored value stays
        // 1.
        _DataManager.Instance.RateUs = 1;
        Rateus_Panel_Away();
    }

    public void Buy_Item()
    {
        Debug.Log("Buy Item Called");
        InAppStore.BuyProduct("com.usaf.removeads");
    }

    void PurchaseSuccessfull(string category, string id, float amount)
    {
        Debug.Log("Purchase Successfull called");

        // Matches the product id that Buy_Item requests; any other purchase changes nothing here.
        if (id == "com.usaf.removeads")
        {
            _AdsManager.mShowAds = false;
            levelPassed_panel._removeAds.gameObject.SetActive(false);
            gameOver_panel._removeAds.gameObject.SetActive(false);
        }
    }
}
