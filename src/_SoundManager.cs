/*
 * Plays music and sound effects through the one AudioSource fetched from the same GameObject in
 * Awake. While the component is enabled, _EventManager events start the level-complete and
 * level-failed music, and each replaces whatever clip was on the source. Clicks and objective cues
 * use PlayOneShot, which plays on top without changing the clip. A stored flag tracks the pause
 * state so the toggle overload can flip it.
 */
using UnityEngine;

public class _SoundManager : MonoBehaviour 
{
    public static _SoundManager Instance;

    private AudioSource _audioSource;

    [Header("BGMs")]
    [Space(10)]
    public AudioClip _levelCompleteSound;
    public AudioClip _levelFailSound;
    public AudioClip[] _gameplaySounds;

    [Header("--------------------------")]

    [Header("SFXs")]
    [Space(10)]
    public AudioClip _buttonClickSound;
    public AudioClip _objectiveAchieved;
	private bool isPaused;

	void Awake()
    {
        Instance = this;
        _audioSource = GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        // Paired with the removals in OnDisable, so the events do not call a disabled or destroyed
        // instance.
        _EventManager.OnLevelPassed += Play_LevelComplete_Sound;
        _EventManager.OnLevelFailed += Play_LevelFailed_Sound;
    }

    void OnDisable()
    {
        _EventManager.OnLevelPassed -= Play_LevelComplete_Sound;
        _EventManager.OnLevelFailed -= Play_LevelFailed_Sound;
    }

    public void Play_ButtonClick_Sound()
    {
        _audioSource.PlayOneShot(_buttonClickSound);
    }

    void Play_LevelComplete_Sound()
    {
        _audioSource.Stop();
        _audioSource.clip = _levelCompleteSound;
        _audioSource.Play();
    }

    void Play_LevelFailed_Sound()
    {
        _audioSource.Stop();
        _audioSource.clip = _levelFailSound;
        _audioSource.Play();
    }

    public void Play_Gameplay_Sound()
    {
        // Integer Random.Range excludes its upper bound, so with 3 clips the index is 0, 1 or 2;
        // at least one clip must be assigned.
        _audioSource.clip = _gameplaySounds[Random.Range(0, _gameplaySounds.Length)];
        _audioSource.Play();
    }
	/// <summary>
	/// Sets the pause state that the toggle overload below flips.
	/// </summary>
	public void Pause_Resume_GameplaySounds(bool isPaused)
    {
        this.isPaused = isPaused;
        if(isPaused)
        {
            _audioSource.Pause();
        }
        else
        {
            _audioSource.Play();
        }
    }
	public void Pause_Resume_GameplaySounds()
    {
		// Flips the flag, which the bool overload also sets.
		isPaused = !isPaused;
        if(isPaused == true)
        {
            _audioSource.Pause();
        }
        else
        {
            _audioSource.Play();
        }
    }
    public void Objective_Achieved()
    {
        _audioSource.PlayOneShot(_objectiveAchieved);
    }
}
