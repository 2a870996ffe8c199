using UnityEngine;

/// <summary>
/// Scene singleton: Instance points at whichever copy woke last. Activate_Controller only logs the
/// chosen type, and values other than FighterJet and Helicopter get just the first log line.
/// </summary>
public class ControllersManager : MonoBehaviour
{
    public static ControllersManager Instance;
    [SerializeField]
    public bl_MiniMap minimaptarget;
    public bl_MMCompass minicomtarget;

    // Awake is called before the first Start method to be called
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Activate controller.
    /// </summary>
    /// <param name="controller">Controller.</param>
    public void Activate_Controller(eControllerType controller)
    {
        Debug.Log("Activate controller called: Activating - " + controller.ToString());

        if (controller == eControllerType.FighterJet)
        {
            Debug.Log("Inside fighter plane");
        }
        else if (controller == eControllerType.Helicopter)
        {
            Debug.Log("Inside helicopter controller");
        }
    }
}
