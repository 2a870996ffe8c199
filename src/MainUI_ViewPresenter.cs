/*
 * A component with no fields or methods; Scenes attaches it to the MainUI object.
 */
using UnityEngine;

public class MainUI_ViewPresenter : MonoBehaviour
{
}
