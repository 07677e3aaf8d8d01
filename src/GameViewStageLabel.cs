/*
 * Shows GameView's Stage every frame, without the +1 that the next-stage label adds.
 */
using UnityEngine;

public class GameViewStageLabel : MonoBehaviour {
	private UILabel	_label;
	
	void	Start() {
		_label = gameObject.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update() {
		_label.text = "Stage "+GameView.GetInstance().Stage;
	}
}
