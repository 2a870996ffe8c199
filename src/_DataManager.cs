/*
 * Persists player progress and settings in Unity PlayerPrefs behind one scene instance, reached
 * through the static Instance set in Awake. Each property reads its key with a default of 0 when
 * the key has never been written. Each setter writes straight back to PlayerPrefs, so values
 * outlive the scene. The level, player, controller and rate-us setters call PlayerPrefs.Save at
 * once, while the multiplier, booster, coin and bonus members only set the value. Booleans are
 * stored as 1 or 0 ints, and per-bonus flags use one key per id.
 */
using UnityEngine;

public class _DataManager : MonoBehaviour 
{
    public static _DataManager Instance;

    /// <summary>
    /// Keys are fixed strings; renaming one leaves the stored value unreachable, and the getter
    /// falls back to 0.
    /// </summary>
    private string _currentLevelNoPrefKey = "CurrentLevelNo";
    private string _currentPlayerIndexPrefsKey = "CurrentPlayerSelect";
   	public string _controllersPrefsKey = "ControllersPlayerPrefs";
    private string _levelsUnlockedPrefKey = "LevelsUnlocked";
    private string _rateUsPrefsKey = "Rate Us";
    private const string ENEMYDAMAGE_MULTIPLIER_PREFS = "EnemyDamage_Multiplier";
    private const string SPEED_MULTIPLIER_PREFS = "Speed_Multiplier";
    private const string HEALTH_MULTIPLIER_PREFS = "Health_Multiplier";

    private const string USE_TIMERBOOSTER_PREFS = "Timer_Booster";
    private const string USE_SHIELDBOOSTER_PREFS = "Shield_Booster";
    private const string COINS_PREFS = "Coins";

    /// <summary>
    /// Joined with a bonus id to build one key per bonus, so id 7 gives the key BONUS_7.
    /// </summary>
    private const string BONUS = "BONUS_";
    private const string _totalBonusPrefs = "Total_Bonus_Given";


    /// <summary>
    /// Gets or sets the  controller index of currently selected controller.
    /// </summary>
    /// <value>The selected controller.</value>
   	public int CurrentControllerSelect
	{
		get
		{
			// Returns 0 when nothing has been saved yet, so the first controller is the default.
			return PlayerPrefs.GetInt(_controllersPrefsKey, 0);
		}

		set
		{
			PlayerPrefs.SetInt(_controllersPrefsKey, value);
			PlayerPrefs.Save();
		}
	}

    /// <summary>
    /// Gets or sets the index of currently selected player. 
    /// Whichever player is shown / seen on selection screen, 
    /// that's recorded as current player and is used in gameplay.
    /// </summary>
    /// <value> New value of Player Select </value>
    public int CurrentPlayerSelect
    {
        get
        {
            return PlayerPrefs.GetInt(_currentPlayerIndexPrefsKey, 0);
        }

        set
        {
            PlayerPrefs.SetInt(_currentPlayerIndexPrefsKey, value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Gets or sets the index of currently active level.
    /// </summary>
    /// <value>The new current level number.</value>
    public int CurrentLevelNo
    {
        get
        {
            // Reads 0 on a fresh install; _UIController.Next_Level wraps the value it writes with
            // % 10.
            return PlayerPrefs.GetInt(_currentLevelNoPrefKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_currentLevelNoPrefKey, value);
            PlayerPrefs.Save();
        }
    }

    public int LevelsUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt(_levelsUnlockedPrefKey, 0);
        }

        set
        {
            // Only raises the stored count: with 3 stored, setting 2 is ignored and setting 5
            // saves 5, so a lower write never loses progress.
            if(value > this.LevelsUnlocked)
            {
                PlayerPrefs.SetInt(_levelsUnlockedPrefKey, value);
                PlayerPrefs.Save();   
            }
        }
    }

    public int RateUs
    {
        get
        {
            return PlayerPrefs.GetInt(_rateUsPrefsKey, 0);
        }

        set
        {
            // _UIController.RateUs writes 1 here, which stops Level_Passed from offering the
            // rate-us panel while it stays 1.
            PlayerPrefs.SetInt(_rateUsPrefsKey, value);
            PlayerPrefs.Save();
        }
    }

    public int EnemyDamage_Multiplier
    {
        get
        {
            return PlayerPrefs.GetInt(ENEMYDAMAGE_MULTIPLIER_PREFS, 0);
        }

        set
        {
            // Unlike the level setters, this one does not call PlayerPrefs.Save.
            PlayerPrefs.SetInt(ENEMYDAMAGE_MULTIPLIER_PREFS, value);
        }
    }

    public int Speed_Multiplier
    {
        get
        {
            return PlayerPrefs.GetInt(SPEED_MULTIPLIER_PREFS, 0);
        }

        set
        {
            PlayerPrefs.SetInt(SPEED_MULTIPLIER_PREFS, value);
        }
    }

    public int Health_Multiplier
    {
        get
        {
            return PlayerPrefs.GetInt(HEALTH_MULTIPLIER_PREFS, 0);
        }

        set
        {
            PlayerPrefs.SetInt(HEALTH_MULTIPLIER_PREFS, value);
        }
    }

    public bool UseTimeBooster
    {
        get
        {
            // Any stored value other than 0 reads as true, not only the 1 the setter writes.
            if (PlayerPrefs.GetInt(USE_TIMERBOOSTER_PREFS, 0) == 0)
                return false;
            else
                return true;
        }

        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(USE_TIMERBOOSTER_PREFS, 1);
            }
            else
            {
                PlayerPrefs.SetInt(USE_TIMERBOOSTER_PREFS, 0);
            }
        }
    }

    public bool UseShieldBooster
    {
        get
        {
            if (PlayerPrefs.GetInt(USE_SHIELDBOOSTER_PREFS, 0) == 0)
                return false;
            else
                return true;
        }

        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(USE_SHIELDBOOSTER_PREFS, 1);
            }
            else
            {
                PlayerPrefs.SetInt(USE_SHIELDBOOSTER_PREFS, 0);
            }
        }
    }

    public int Coins
    {
        get
        {
            return PlayerPrefs.GetInt(COINS_PREFS, 0);
        }

        set
        {
            PlayerPrefs.SetInt(COINS_PREFS, value);
        }
    }

    public void SET_BONUS_SHOWN(int _bonusId)
    {
        // Only marks this bonus; Total_Bonus_Given is a separate key changed through its own
        // setter.
        PlayerPrefs.SetInt(BONUS + _bonusId, 1);
    }

    public bool IS_BONUS_SHOWN(int _bonusId)
    {
        // A bonus id that was never marked reads the default 0 and so returns false.
        if (PlayerPrefs.GetInt(BONUS + _bonusId, 0) == 0)
            return false;
        else
            return true;
    }

    public int Total_Bonus_Given
    {
        get
        {
            return PlayerPrefs.GetInt(_totalBonusPrefs, 0);
        }

        set
        {
            PlayerPrefs.SetInt(_totalBonusPrefs, value);
        }
    }

    // Awake is called when the script instance is being loaded
    void Awake()
    {
        // The last instance to wake owns the static reference that other scripts use.
        Instance = this;
    }
}
