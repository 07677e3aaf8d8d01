using UnityEngine;

/// <summary>
/// The map: shows the player's stage, and a tap on the city starts that stage.
/// </summary>
public class MapPanel : MonoBehaviour {

	public int CityNumPerStage = 5;
	public UILabel stageLabel;

	private static MapPanel _instance;
	private int _stage = 1;

	void Start () {
		_instance = this;
	}

	public static MapPanel GetInstance() {
		return _instance;
	}

	public void GoStage(int stage) {
		Debug.Log("MapPanel  GoStage  stage="+stage);
		_stage = stage;
		stageLabel.text = "Stage "+stage;
	}

	void OnClick () {
		UIManager.GetInstance().ShowView((int)(UIManager.VIEW_INDEX.ViewGemCollectPanel));
		GameView.GetInstance().GameStartFromStage(_stage);
	}
}
