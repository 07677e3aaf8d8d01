/*
 * Receives the click message but takes no action on it.
 */
using UnityEngine;

public class GameHelpButton : MonoBehaviour {
	
	void OnClick () {
	}
}
