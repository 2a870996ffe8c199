/*
 * Checks _SoundManager's music pausing, one-shot clicks and gameplay clips, and the menu
 * SoundsController's mute toggle with its button sprite.
 */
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
        // After the bool overload has paused the music, one call to the parameterless overload
        // sets it playing again.
        _SoundManager.Instance.Pause_Resume_GameplaySounds();
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void Clicks_are_one_shots_gameplay_plays_a_gameplay_clip_and_mute_toggles()
    {
        Play.Fresh("Scene_Gameplay");
        AudioSource source = _SoundManager.Instance.GetComponent<AudioSource>();
        _SoundManager.Instance.Play_ButtonClick_Sound();
        Assert.Equal("ButtonClick", source.lastOneShot.name);
        // A click plays as a one-shot and leaves the main clip unset.
        Assert.Null(source.clip);
        _SoundManager.Instance.Play_Gameplay_Sound();
        Assert.Contains(source.clip, _SoundManager.Instance._gameplaySounds);
        Assert.True(source.isPlaying);

        Play.Load("Scene_MainMenu");
        SoundsController sounds = Object.FindObjectOfType<SoundsController>();
        // Each Mute_UnMute flips every listed source and swaps the button sprite to match.
        sounds.Mute_UnMute();
        Assert.All(sounds._audioSources, a => Assert.True(a.mute));
        Assert.Same(sounds.OffSprite, sounds.soundButton.image.sprite);
        sounds.Mute_UnMute();
        Assert.All(sounds._audioSources, a => Assert.False(a.mute));
        Assert.Same(sounds.OnSprite, sounds.soundButton.image.sprite);
    }
}
