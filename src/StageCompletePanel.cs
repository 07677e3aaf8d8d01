using UnityEngine;

/// <summary>
/// Shown once the score reaches the stage's target; hidden by scale, as GameView hides its panels.
/// </summary>
public class StageCompletePanel : MonoBehaviour {

	private static StageCompletePanel _instance;

	void Start () {
		_instance = this;
	}

	public static StageCompletePanel GetInstance() {
		return _instance;
	}

	public void Show(bool show) {
		if(show) {
			transform.localScale = new Vector3(1, 1, 1);
		}
		else {
			transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		}
	}
}
