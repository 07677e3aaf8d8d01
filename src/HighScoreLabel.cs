/*
 * Shows the user name stored in UserManager, refreshed every frame.
 */
using UnityEngine;

public class HighScoreLabel : MonoBehaviour {
	private UILabel	_label;
	
	void	Start() {
		_label = transform.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update() {
		_label.text = UserManager.GetInstance().GetUserName();
	}
}
