/*
 * Spawns a new copy of the prefab at the target spawn point on each call, unrotated.
 */
using UnityEngine;

public class DestroyOnDamage : MonoBehaviour
{
	public static DestroyOnDamage instance;
    public GameObject destroyPrefab;
    public Transform targetSpawn;

	// Use this for initialization
	void Start ()
	{
		instance = this;
	}

	public void DestroyGameobject()
	{
		Instantiate(destroyPrefab,targetSpawn.position,Quaternion.identity);
	}

}
