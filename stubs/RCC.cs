// Stand-in for the car-controller asset: the settings and fields the game sets, no driving.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public static RCCCarCamera Cam;
    public Transform playerCar;

    void Awake()
    {
        Cam = this;
    }
}

public class RCC_Settings
{
    public enum ControllerType { Keyboard, Mobile }

    static RCC_Settings instance;
    public static RCC_Settings Instance { get { return instance ??= new RCC_Settings(); } }

    public ControllerType controllerType;
    public bool useSteeringWheelForSteering, useAccelerometerForSteering;
}

public class RCC_AICarController : MonoBehaviour
{
    public float maximumSpeed;
}
