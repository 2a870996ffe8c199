/*
 * Shows or hides the HUD through its CanvasGroup, toggling visibility, interaction and raycast
 * blocking together.
 */
using UnityEngine;

public class HUD_Handler : MonoBehaviour
{

	private CanvasGroup CG;
	public static HUD_Handler instance ;

	private void Awake()
	{
		instance = this ;
		// Needs a CanvasGroup on this object.
		CG = GetComponent<CanvasGroup>();
	}

	public void Active()
	{
		CG.alpha = 1;
		CG.interactable = true ;
		CG.blocksRaycasts = true ;
	}

	public void False()
	{
		CG.alpha = 0;
		CG.interactable = false ;
		CG.blocksRaycasts = false ;
	}
}
