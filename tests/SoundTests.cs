using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void After_a_pause_through_the_bool_overload_one_toggle_resumes()
    {
        Play.Fresh("Scene_Gameplay");
        _SoundManager.Instance.Play_Gameplay_Sound();
        AudioSource music = _SoundManager.Instance.GetComponent<AudioSource>();

        _SoundManager.Instance.Pause_Resume_GameplaySounds(true);
        Assert.False(music.isPlaying);
        _SoundManager.Instance.Pause_Resume_GameplaySounds();
        Assert.True(music.isPlaying);
    }
}
