/*
 * Logs and asks GameView to pause; GameView's guards decide whether it does.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
	
	void Start() {
		
	}
	
	void Update() {
		
	}
	
	void OnClick() {
        Debug.Log("PauseButton  enter");
		GameView.GetInstance().GamePause();
	}
}
