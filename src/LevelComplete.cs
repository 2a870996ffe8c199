/*
 * Raises the level-passed event when anything tagged Player, player or AI enters the trigger.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {
	private void OnTriggerEnter(Collider coll){
		if(coll.gameObject.CompareTag("Player") || coll.gameObject.CompareTag("AI") || coll.gameObject.CompareTag("player"))
		{
			_EventManager.OnLevelPassed.Invoke() ;
		}
	}
}
