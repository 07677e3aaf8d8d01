using UnityEngine;

/// <summary>
/// Only finds its label; it never sets the label text.
/// </summary>
public class GameViewNextTargetLabel : MonoBehaviour {
	private UILabel	_label;
	
	void	Start() {
		_label = transform.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update() {
	}
}
