/// <summary>
/// Counts the chain rounds of the current swap.
/// </summary>
public class ComboManager {

	private static ComboManager _instance;
	private int _combo = 0;

	public static ComboManager GetInstance() {
		if(_instance == null) {
			_instance = new ComboManager();
		}
		return _instance;
	}

	public int GetCombo() {
		return _combo;
	}

	public void AddCombo() {
		_combo ++;
	}

	public void ResetCombo() {
		_combo = 0;
	}
}
