/*
 * Fails the level when the hinge joint breaks or is destroyed: it shows the game-over panel,
 * triggers two found destroy effects, stores 1 under the key and raises the failure event one
 * second later.
 */
using UnityEngine;

public class JointBreak : MonoBehaviour
{
	HingeJoint joint ;
	Level level ;

	public GameObject GameOverPanel ;


	int value ;
	string key = "Key" ;

	DestroyCarOnLevelFailed[] des ;


	private void Awake()
	{
		GameOverPanel.SetActive(false) ;

		joint = GetComponent<HingeJoint>();
		
		level = FindObjectOfType<Level>() ;
		 PlayerPrefs.SetInt(key,value);

		 // Polls once a second, starting after one second, because a destroyed joint leaves joint
		 // null.
		 InvokeRepeating("GameOver",1,1) ;

		 des = FindObjectsOfType<DestroyCarOnLevelFailed>() ;
	}

	void GameOver()
	{
		if(joint == null)
		{
			if(GameOverPanel.activeSelf)
			{
				print("Game Already Over");
				
			}
			else
			{
				GameOverPanel.SetActive(true) ;

				des[0].DestroyOnLevelFail() ;
				des[1].DestroyOnLevelFail() ;

				PlayerPrefs.SetInt(key, 1) ;
				Invoke("LevelFail",1);
			}

			
		}
	}



	void OnJointBreak(float breakForce)
	{
		if(GameOverPanel.activeSelf)
		{
			print("Game Already Over");
		}
		else
		{
			GameOverPanel.SetActive(true) ;

			if(value == PlayerPrefs.GetInt(key,0))
			{
				Debug.Log("A joint has just been broken!, force: " + breakForce);

				// A completed level leaves the panel shown but skips the failure.
				if(level.isCompleted) return ;
				
				if(PlayerPrefs.GetInt(key) != value) return ;

				des[0].DestroyOnLevelFail() ;
				des[1].DestroyOnLevelFail() ;
			

				PlayerPrefs.SetInt(key, 1) ;
				Invoke("LevelFail",1);
			}			
			else
			{
				print("Already Destroy");
			}
		}
	}

	void LevelFail()
	{
		_EventManager.OnLevelFailed.Invoke() ;
	}

}
