using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// CLASS TO CONTROL THE MASTER SOUNDS
/// </summary>
public class SoundsController : MonoBehaviour
{
    public AudioSource[] _audioSources;
    bool isMuted;

    public Button soundButton;
    public Sprite OnSprite, OffSprite;

    public void Mute_UnMute()
    {
        // Starts false, so the first press mutes.
        isMuted = !isMuted;
        if(isMuted)
        {
            soundButton.image.sprite = OffSprite;
        }
        else
        {
            soundButton.image.sprite = OnSprite;
        }
        foreach (var audioSource in _audioSources)
        {
            // Only the sources listed here are affected.
            audioSource.mute = isMuted;
        }
    }
}
