/*
 * Clicking the pause panel itself resumes, the same as the continue button.
 */
using UnityEngine;

public class PausePanelClick : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void	OnClick() 
	{
		GameView.GetInstance().GameResume();
	}
}
