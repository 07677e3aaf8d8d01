/*
 * Each frame shows GameView's zero-based Stage plus one, and hides the sibling level-complete
 * label while that shown number is 1, showing it otherwise.
 */
using UnityEngine;

public class GameViewNextStageLabel : MonoBehaviour {
	private UILabel	_label;
    private UILabel _stageCompleteLabel;
	
	void	Start() {
		_label = transform.GetComponent(typeof(UILabel)) as UILabel;
        _stageCompleteLabel = transform.parent.FindChild("LevelComplete-Label").GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update() {
		_label.text = "Stage "+(GameView.GetInstance().Stage+1);
		// The test compares the built text, so the label is hidden only while Stage is 0.
		if(_label.text.Equals("Stage 1")){
            _stageCompleteLabel.alpha = 0.0f;
		}else{
            _stageCompleteLabel.alpha = 1.0f;
		}
	}
}
