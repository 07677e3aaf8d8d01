using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The jewel board and the clock. Types are 1..GEM_TYPES; a tap on a jewel, then on a neighbour,
/// swaps them, and a swap stays only when it lines up three or more.
/// </summary>
public class GameEngine : MonoBehaviour {

	public const int BOARD_SIZE = 8;
	public const int GEM_TYPES = 5;
	private const float GAME_TIME = 300;
	private const int SCORE_PER_GEM = 10;

	public GameObject gemPrefab;
	public GameObject hintMarker;
	public NumberSlider timeSlider;
	public NumberLabel cornsLabel;
	public float gemSize = 80;

	private static GameEngine _instance;

	private GameObject[,] _gems;
	private int[,] _types;
	private float _timeLeft;
	private bool _playing = false;
	private bool _pause = false;
	private bool _victory = false;
	private int _selectX = -1;
	private int _selectY = -1;
	private int _swapCount = 0;

	void Start () {
		_instance = this;
	}

	public static GameEngine GetInstance() {
		return _instance;
	}

	void Update () {
		cornsLabel.SetNumber(UserManager.GetInstance().Corns);
		if(!GameTimePlaying()) {
			return;
		}
		_timeLeft -= Time.deltaTime;
		if(_timeLeft <= 0) {
			_timeLeft = 0;
			_playing = false;
			Debug.Log("GameEngine  time up");
			GameView.GetInstance().TimeUp();
		}
		timeSlider.SetValue(_timeLeft/GAME_TIME);
	}

	public void GameStart() {
		Debug.Log("GameEngine  GameStart");
		Deal();
		_timeLeft = GAME_TIME;
		_playing = true;
		_pause = false;
		_victory = false;
		_swapCount = 0;
		SkillManager.GetInstance().InitSkill();
		ComboManager.GetInstance().ResetCombo();
		GemCollectPanel.GetInstance().GenerateRandomCollectGems(GEM_TYPES+1, 0);
		TrainingManager.GetInstance().ShowStep(TrainingManager.TRAINING_STEP_SWAP, _gems[0, 0].transform);
	}

	public bool GameTimePlaying() {
		return _playing && !_pause;
	}

	public bool IsGamePause() {
		return _pause;
	}

	public void GamePause() {
		_pause = true;
	}

	public void GameResume() {
		_pause = false;
	}

	public void GameDestroy() {
		Debug.Log("GameEngine  GameDestroy");
		DestroyGems();
		_playing = false;
		_pause = false;
		HideHint();
	}

	public void GameReinitNoText() {
		Deal();
	}

	/// <summary>
	/// Runs once per game: the whole seconds left become coins.
	/// </summary>
	public void GameVictoryPending() {
		if(_victory) {
			return;
		}
		_victory = true;
		_playing = false;
		Debug.Log("GameEngine  GameVictoryPending  time left="+_timeLeft);
		UserManager.GetInstance().AddCorns((int)_timeLeft);
		GameView.GetInstance().StageVictory();
	}

	public void GameClear() {
		GameView.GetInstance().NotifyGameClearFinish();
	}

	/// <summary>
	/// item is "2000C" ... "99999C", or "FAIL" with the reason in message.
	/// </summary>
	public void PurchaseCorns(string item, string message) {
		Debug.Log("GameEngine  PurchaseCorns  item="+item+"  message="+message);
		if(item.Equals("FAIL")) {
			MessageWindow.GetInstance().ShowWarning("Purchase failed: "+message);
			return;
		}
		UserManager.GetInstance().AddCorns(int.Parse(item.Substring(0, item.Length-1)));
	}

	/// <summary>
	/// Moves the hint marker between two jewels whose swap lines up three.
	/// </summary>
	public void Hint() {
		int x, y, x2, y2;
		if(!FindMove(out x, out y, out x2, out y2)) {
			return;
		}
		hintMarker.transform.localPosition = (_gems[x, y].transform.localPosition + _gems[x2, y2].transform.localPosition)*0.5f;
	}

	private void HideHint() {
		hintMarker.transform.localPosition = new Vector3(-768*2, 0, 0);
	}

	public void OnGemClick(int x, int y) {
		if(!GameTimePlaying()) {
			return;
		}
		if(_selectX < 0 || Mathf.Abs(_selectX-x)+Mathf.Abs(_selectY-y) != 1) {
			_selectX = x;
			_selectY = y;
			return;
		}
		int x1 = _selectX;
		int y1 = _selectY;
		_selectX = _selectY = -1;
		Swap(x1, y1, x, y);
		if(FindLines().Count == 0) {
			Debug.Log("GameEngine  swap undone");
			Swap(x1, y1, x, y);
			return;
		}
		HideHint();
		ComboManager.GetInstance().ResetCombo();
		List<List<int[]>> lines;
		while((lines = FindLines()).Count > 0) {
			ComboManager.GetInstance().AddCombo();
			RemoveLines(lines);
		}
		_swapCount ++;
		if(_swapCount == 1) {
			TrainingManager.GetInstance().ShowStep(TrainingManager.TRAINING_STEP_VICTORY, _gems[x, y].transform);
		}
		else if(_swapCount == 2) {
			TrainingManager.GetInstance().ShowStep(TrainingManager.TRAINING_STEP_COLLECT, TrainingManager.GetInstance().collectTarget.transform);
		}
		else if(_swapCount == 3) {
			TrainingManager.GetInstance().ShowStep(TrainingManager.TRAINING_STEP_STONE, _gems[x, y].transform);
		}
		int mx, my, mx2, my2;
		if(!FindMove(out mx, out my, out mx2, out my2)) {
			Debug.Log("GameEngine  no swap left, deal again");
			Deal();
		}
	}

	/// <summary>
	/// Each line's jewels go to the collect goals and its type to the skills; the jewels above fall
	/// and new ones fill the top.
	/// </summary>
	private void RemoveLines(List<List<int[]>> lines) {
		bool[,] removed = new bool[BOARD_SIZE, BOARD_SIZE];
		int count = 0;
		foreach(List<int[]> line in lines) {
			int type = _types[line[0][0], line[0][1]];
			foreach(int[] cell in line) {
				GemCollectPanel.GetInstance().AddType(type);
				if(!removed[cell[0], cell[1]]) {
					removed[cell[0], cell[1]] = true;
					count ++;
				}
			}
			SkillManager.GetInstance().AddType(type);
		}
		for(int x = 0; x < BOARD_SIZE; x ++) {
			int to = 0;
			for(int y = 0; y < BOARD_SIZE; y ++) {
				if(!removed[x, y]) {
					_types[x, to++] = _types[x, y];
				}
			}
			for(; to < BOARD_SIZE; to ++) {
				_types[x, to] = Random.Range(1, GEM_TYPES+1);
			}
		}
		UpdateSprites();
		GameView.GetInstance().AddScoreByCombo(SCORE_PER_GEM*count*ComboManager.GetInstance().GetCombo());
	}

	/// <summary>
	/// Every run of three or more of one type, across and up, as a list of cells {x, y}.
	/// </summary>
	private List<List<int[]>> FindLines() {
		List<List<int[]>> lines = new List<List<int[]>>();
		for(int dir = 0; dir < 2; dir ++) {
			for(int a = 0; a < BOARD_SIZE; a ++) {
				int start = 0;
				for(int b = 1; b <= BOARD_SIZE; b ++) {
					if(b < BOARD_SIZE && TypeAt(dir, a, b) == TypeAt(dir, a, start)) {
						continue;
					}
					if(b-start >= 3) {
						List<int[]> line = new List<int[]>();
						for(int i = start; i < b; i ++) {
							line.Add(dir == 0 ? new int[] {i, a} : new int[] {a, i});
						}
						lines.Add(line);
					}
					start = b;
				}
			}
		}
		return lines;
	}

	private int TypeAt(int dir, int a, int b) {
		return dir == 0 ? _types[b, a] : _types[a, b];
	}

	private bool FindMove(out int x, out int y, out int x2, out int y2) {
		for(x = 0; x < BOARD_SIZE; x ++) {
			for(y = 0; y < BOARD_SIZE; y ++) {
				for(int dir = 0; dir < 2; dir ++) {
					x2 = x+1-dir;
					y2 = y+dir;
					if(x2 >= BOARD_SIZE || y2 >= BOARD_SIZE) {
						continue;
					}
					Swap(x, y, x2, y2);
					bool match = FindLines().Count > 0;
					Swap(x, y, x2, y2);
					if(match) {
						return true;
					}
				}
			}
		}
		x = y = x2 = y2 = -1;
		return false;
	}

	private void Swap(int x1, int y1, int x2, int y2) {
		int t = _types[x1, y1];
		_types[x1, y1] = _types[x2, y2];
		_types[x2, y2] = t;
	}

	/// <summary>
	/// Deals a board with no three in a line and at least one swap that lines up three; the jewels
	/// are made on the first deal of a game, and the old board's hint marker is hidden.
	/// </summary>
	private void Deal() {
		_types = new int[BOARD_SIZE, BOARD_SIZE];
		int x, y, x2, y2;
		do {
			for(x = 0; x < BOARD_SIZE; x ++) {
				for(y = 0; y < BOARD_SIZE; y ++) {
					do {
						_types[x, y] = Random.Range(1, GEM_TYPES+1);
					} while((x >= 2 && _types[x-1, y] == _types[x, y] && _types[x-2, y] == _types[x, y])
					     || (y >= 2 && _types[x, y-1] == _types[x, y] && _types[x, y-2] == _types[x, y]));
				}
			}
		} while(!FindMove(out x, out y, out x2, out y2));
		HideHint();
		if(_gems == null) {
			_gems = new GameObject[BOARD_SIZE, BOARD_SIZE];
			for(x = 0; x < BOARD_SIZE; x ++) {
				for(y = 0; y < BOARD_SIZE; y ++) {
					GameObject oGem = Instantiate(gemPrefab) as GameObject;
					oGem.name = "Gem"+x+"-"+y;
					oGem.transform.parent = this.transform;
					oGem.transform.localPosition = new Vector3(x*gemSize, y*gemSize, 0);
					GemClick oClick = oGem.GetComponent(typeof(GemClick)) as GemClick;
					oClick.x = x;
					oClick.y = y;
					_gems[x, y] = oGem;
				}
			}
		}
		UpdateSprites();
	}

	private void UpdateSprites() {
		for(int x = 0; x < BOARD_SIZE; x ++) {
			for(int y = 0; y < BOARD_SIZE; y ++) {
				UISprite sprite = _gems[x, y].GetComponent(typeof(UISprite)) as UISprite;
				sprite.spriteName = "Cube"+_types[x, y];
				sprite.MarkAsChanged();
			}
		}
	}

	private void DestroyGems() {
		if(_gems == null) {
			return;
		}
		foreach(GameObject oGem in _gems) {
			Destroy(oGem);
		}
		_gems = null;
	}
}
