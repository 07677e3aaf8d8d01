/*
 * Asks GameView to resume; nothing happens unless GameView is paused.
 */
using UnityEngine;

public class PauseContinueButton : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void	OnClick() 
	{
		GameView.GetInstance().GameResume();
	}
}
