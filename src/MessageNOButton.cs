/*
 * Closes the shared message window without acting on its type.
 */
using UnityEngine;
using PureMVC.Patterns;

public class MessageNOButton : MonoBehaviour {

	void OnClick () {
		Debug.Log("MessageOKButton  enter");
		MessageWindow.GetInstance().Hide();
	}
}
