/*
 * Rewrites its label every frame with ComboManager's current combo count after the word Combo.
 */
using UnityEngine;

public class GameViewComboLabel : MonoBehaviour {
	private UILabel	_label;
	
	void	Start() {
		_label = gameObject.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update() {
		_label.text = "Combo "+ComboManager.GetInstance().GetCombo().ToString();
	}
}
