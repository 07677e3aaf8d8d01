using UnityEngine;

public class NewGameButton : MonoBehaviour {

	/// <summary>
	/// Asks first; MessageOKButton starts the new game.
	/// </summary>
	void OnClick () {
		Debug.Log("NewGameButton  enter");
		MessageWindow.GetInstance().ShowMessage("New Game", "Start a new game from stage 1?", MessageWindow.MESSAGE_WINDOW_NEW_GAME_CONFIRM);
	}
}
