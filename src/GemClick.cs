using UnityEngine;

/// <summary>
/// A jewel on the board; a tap hands its place to GameEngine.
/// </summary>
public class GemClick : MonoBehaviour {

	public int x;
	public int y;

	void OnClick () {
		GameEngine.GetInstance().OnGemClick(x, y);
	}
}
