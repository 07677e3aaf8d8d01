using UnityEngine;

public class TrainingOKButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick () {

		// Hiding first keeps the step CheckNext shows from being closed.
		TrainingManager.GetInstance().Hide();
		TrainingManager.GetInstance().CheckNext();
	}
}
