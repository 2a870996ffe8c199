using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Loads a scene by build index and fills loadingBar with its progress every frame until done.
/// </summary>
public class ClickToLoadAsync : MonoBehaviour {


	/// <summary>
	/// Asynchronously loads a scene while showing a progress bar.
	/// </summary>

	// The loading bar UI item
	public Image loadingBar ;
	public GameObject loadingImage ;

	// The async operation
	private AsyncOperation async ;

	/// <summary>
	/// Starts the Async loading process.
	/// </summary>
	/// <param name="level">The index of the level to load.</param>
	public void ClickAsync(int level){
		// The loading image is shown before the coroutine starts, so the bar is visible from the
		// first frame.
		loadingImage.SetActive (true);
		// Start the load routine
		StartCoroutine (LoadLevelWithBar (level));
	}

	/// <summary>
	/// Loads the level asynchronously with a loading bar.
	/// </summary>
	/// <param name="level">The index of the level to load.</param>
	IEnumerator LoadLevelWithBar(int level){
		// Begin loading the scene
		async = Application.LoadLevelAsync (level);

		// While the level is loading
		while (!async.isDone) {
			// Update the progress bar to the level's load progress
			loadingBar.fillAmount = async.progress;
			// Wait a frame and then loop again
			yield return null;
		}
	}
}
