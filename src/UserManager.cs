/*
 * A lazily created singleton whose properties read and write PlayerPrefs directly and save after
 * every write, so nothing is cached in the object. Defaults are stage 1 and zero coins and high
 * score. Coins change only through AddCorns, which reads the current total and stores the sum;
 * UseCorns adds the negated amount.
 */
using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs: stage, coins, high score and name.
/// </summary>
public class UserManager {

	public int HINT_COST_CORNS = 40;
	public int REFRESH_COST_CORNS = 240;
	public int CONTINUE_COST_CORNS = 500;

	private static UserManager _instance;

	public static UserManager GetInstance() {
		if(_instance == null) {
			_instance = new UserManager();
		}
		return _instance;
	}

	public int Stage {
		get {
			return PlayerPrefs.GetInt("STAGE", 1);
		}
		set {
			PlayerPrefs.SetInt("STAGE", value);
			PlayerPrefs.Save();
		}
	}

	public int Corns {
		get {
			return PlayerPrefs.GetInt("CORNS", 0);
		}
	}

	public void UseCorns(int n) {
		AddCorns(-n);
	}

	public void AddCorns(int n) {
		Debug.Log("UserManager  AddCorns  n="+n);
		PlayerPrefs.SetInt("CORNS", Corns+n);
		PlayerPrefs.Save();
	}

	public bool NotifiedForReview {
		get {
			// Stored as 1 or 0, and any other stored number reads as false.
			return PlayerPrefs.GetInt("NOTIFIED_FOR_REVIEW", 0) == 1;
		}
		set {
			PlayerPrefs.SetInt("NOTIFIED_FOR_REVIEW", value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public int GetHighScore() {
		return PlayerPrefs.GetInt("HIGH_SCORE", 0);
	}

	public void SetNewHighScore(int score) {
		PlayerPrefs.SetInt("HIGH_SCORE", score);
		PlayerPrefs.Save();
	}

	public string GetUserName() {
		return PlayerPrefs.GetString("USER_NAME", string.Empty);
	}

	public void SetUserName(string name) {
		PlayerPrefs.SetString("USER_NAME", name);
		PlayerPrefs.Save();
	}
}
