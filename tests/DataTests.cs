/*
 * Writes each saved setting, resets the host to mimic a restart without clearing PlayerPrefs, then
 * checks that a new _DataManager reads the same values back.
 */
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void Saved_values_are_read_back_after_a_restart()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        new GameObject().AddComponent<_DataManager>();
        _DataManager.Instance.CurrentLevelNo = 4;
        _DataManager.Instance.CurrentPlayerSelect = 2;
        _DataManager.Instance.CurrentControllerSelect = 1;
        _DataManager.Instance.RateUs = 1;
        _DataManager.Instance.LevelsUnlocked = 5;
        // Setting LevelsUnlocked to 3 after 5 is expected to leave 5, so the stored count only
        // rises.
        _DataManager.Instance.LevelsUnlocked = 3;
        _DataManager.Instance.SET_BONUS_SHOWN(3);
        PlayerPrefs.Save();

        Host.Reset();
        new GameObject().AddComponent<_DataManager>();
        Assert.Equal(4, _DataManager.Instance.CurrentLevelNo);
        Assert.Equal(2, _DataManager.Instance.CurrentPlayerSelect);
        Assert.Equal(1, _DataManager.Instance.CurrentControllerSelect);
        Assert.Equal(1, _DataManager.Instance.RateUs);
        Assert.Equal(5, _DataManager.Instance.LevelsUnlocked);
        Assert.True(_DataManager.Instance.IS_BONUS_SHOWN(3));
        Assert.False(_DataManager.Instance.IS_BONUS_SHOWN(2));
        // No bonus was handed out, so the total stays at 0.
        Assert.Equal(0, _DataManager.Instance.Total_Bonus_Given);
    }
}
