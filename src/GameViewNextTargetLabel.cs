using UnityEngine;

/// <summary>
/// Shows the target of the stage after the current one, by StageManager's rule.
/// </summary>
public class GameViewNextTargetLabel : MonoBehaviour {
	private UILabel	_label;
	
	void	Start() {
		_label = transform.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update() {
		_label.text = "Target "+StageManager.TARGET_PER_STAGE*(GameView.GetInstance().Stage+1);
	}
}
