using UnityEngine;
using PureMVC.Patterns;

public class MessageWindowBlankClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick () {
		// Clicks on the blank area are only logged; the pop-up stays open.
		Debug.Log("MessageWindowBlankClick  enter");
		
	}
}
