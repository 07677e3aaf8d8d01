/*
 * Copies GameView's score into its label every frame as a bare number.
 */
using UnityEngine;

public class GameViewScoreLabel : MonoBehaviour {
	private UILabel	_label;
	
	void	Start() {
		_label = gameObject.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update() {
		_label.text = string.Empty+GameView.GetInstance().Score;
	}
}
