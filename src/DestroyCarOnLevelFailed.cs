/*
 * Shows the destruction prefab one unit above a marker when a level fails.
 */
using UnityEngine;

public class DestroyCarOnLevelFailed : MonoBehaviour
{
	public Transform _destroyPos ;
	public GameObject _destroyPrefab ;

	public static DestroyCarOnLevelFailed ins ;

	private void Awake()
	{
		ins = this ;
	}

	public void DestroyOnLevelFail()
	{
		// An active prefab means it is already shown, so repeat calls do nothing.
		if(_destroyPrefab.activeSelf)
		{			
			return ;
		}
		
		if(gameObject.activeSelf)
		{
			_destroyPrefab.transform.position = _destroyPos.transform.position + new Vector3(0,1,0) ;

			_destroyPrefab.SetActive(true) ;
		}		
	}

}
