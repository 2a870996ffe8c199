/*
 * Points the camera's player car at this transform whenever enabled.
 */
using UnityEngine;

public class CamOnEnable : MonoBehaviour
{
	private void OnEnable()
	{
		RCCCarCamera.Cam.playerCar = transform;
	}
}
