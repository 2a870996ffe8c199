/*
 * Applies a saved controller index to the shared steering settings: 0 selects the steering wheel,
 * 1 the accelerometer, 2 neither.
 */
using UnityEngine;

public class ControllerSelection : MonoBehaviour {

	private int currentController ;

	private void Awake(){
		RCC_Settings.Instance.controllerType = RCC_Settings.ControllerType.Mobile ;

		currentController = _DataManager.Instance.CurrentControllerSelect ;
		ChangeController(currentController) ;
	}

	public void CurrentController(int n){
		currentController = n ;

		// Saving before applying lets the next Awake restore this choice.
		_DataManager.Instance.CurrentControllerSelect = currentController ;
		ChangeController(currentController) ;
	}

	private void ChangeController(int n){
		// Other indices match no case and leave both steering flags as they were.
		switch(n){
		case 0:
			RCC_Settings.Instance.useSteeringWheelForSteering = true ;
			RCC_Settings.Instance.useAccelerometerForSteering = false ;
			break ;
		case 1:
			RCC_Settings.Instance.useSteeringWheelForSteering = false ;
			RCC_Settings.Instance.useAccelerometerForSteering = true ;
			break ;
		case 2:
			RCC_Settings.Instance.useSteeringWheelForSteering = false ;
			RCC_Settings.Instance.useAccelerometerForSteering = false ;
			break ;
		}
	}
}
