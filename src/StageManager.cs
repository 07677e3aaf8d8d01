using UnityEngine;

/// <summary>
/// The stage being played; its target score is 1000 per stage.
/// </summary>
public class StageManager {

	public const int TARGET_PER_STAGE = 1000;

	private static StageManager _instance;
	private int _currentStage = 0;

	public static StageManager GetInstance() {
		if(_instance == null) {
			_instance = new StageManager();
		}
		return _instance;
	}

	public int CurrentStage {
		get {
			return _currentStage;
		}
	}

	public void GotoStage(int stage) {
		Debug.Log("StageManager  GotoStage  stage="+stage);
		_currentStage = stage;
		GameView.GetInstance().Target = TARGET_PER_STAGE*stage;
		StageCompletePanel.GetInstance().Show(false);
	}

	/// <summary>
	/// Moves on one stage and stores it as the player's progress.
	/// </summary>
	public void GotoNextStage() {
		_currentStage ++;
		UserManager.GetInstance().Stage = _currentStage;
	}

	public bool CheckVictory() {
		return GemCollectPanel.GetInstance().CheckVictory();
	}
}
