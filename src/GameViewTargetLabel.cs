/*
 * Shows GameView's Target every frame, whatever value it was last set to.
 */
using UnityEngine;

public class GameViewTargetLabel : MonoBehaviour {
	private UILabel	_label;
	
	void	Start() {
		_label = gameObject.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update() {
		_label.text = "Target "+GameView.GetInstance().Target;
	}
}
