/*
 * Runs a one-time tutorial of tip boxes, steps 1 to 11, each placed over a target object. ShowStep
 * shows a step only if every earlier step has been shown, the step itself has not, and the saved
 * PlayerPrefs flag does not mark the tutorial as done. Once steps 1 to 4 are marked, CheckNext
 * walks steps 5 to 11 in order and stores the done flag when step 11 appears. Hide and Show toggle
 * the box, and Update keeps mWindow offset against this object's position.
 */
using UnityEngine;

public class TrainingManager : MonoBehaviour {

	private const string RECORD_NAME = "TRAINING_FLAG";

	public const int TRAINING_STEP_SWAP = 1;
	public const int TRAINING_STEP_VICTORY = 2;
	public const int TRAINING_STEP_COLLECT = 3;
	public const int TRAINING_STEP_STONE = 4;
	public const int TRAINING_STEP_CHUI = 5;
	public const int TRAINING_STEP_TIME = 6;
	public const int TRAINING_STEP_HINT = 7;
	public const int TRAINING_STEP_REFRESH = 8;
	public const int TRAINING_STEP_TIME_LIMIT = 9;
	public const int TRAINING_STEP_MONEY = 10;
	public const int TRAINING_STEP_GOODLUCK = 11;

	private static TrainingManager _instance;
	public UISprite bgSprite;
	public UILabel txtLabel;

	public GameObject mWindow;

	public GameObject collectTarget;

	public GameObject chuiTarget;
	public GameObject timePLusTarget;
	public GameObject hint5Target;
	public GameObject refreshTarget;

	public GameObject timeTarget;
	public GameObject money8Target;

	public GameObject goodLuckTarget;
	
	private int trainingFlag;

	private bool[] stepFlag;

	public int totalSteps = 11;

	public float posTweenTime = 1.0f;
	public float alphaTweenTime = 1.0f;

	public static TrainingManager GetInstance()
	{
		return _instance;
	}

	// Use this for initialization
	void Start () {
		_instance = this;
		// Defaults to 0 when nothing is stored. A value of 1 means the tutorial already finished,
		// and it blocks every ShowStep.
		trainingFlag = PlayerPrefs.GetInt(RECORD_NAME, 0);

		// Has one extra slot so steps index from 1, leaving slot 0 unused. The array exists only
		// after Start, so ShowStep and CheckNext need Start to have run.
		stepFlag = new bool[totalSteps+1];
		ResetTrainingFlag();

		Hide();
	}

	// Update is called once per frame
	void Update () {
		// the bottom message panel occupied 40px
		// and there is no margin.
		if(this.transform.localPosition.y > 80) {
			// mWindow's x is the negation of this object's local x. Above 80, its y is the negated
			// local y raised by 40; otherwise it is 0. For example, this object at (100, 200) puts
			// mWindow at (-100, -160).
			mWindow.transform.localPosition = new Vector3(0-this.transform.localPosition.x, 
			                                          0-this.transform.localPosition.y+40, 
			                                          mWindow.transform.localPosition.z);
		}
		else {
			mWindow.transform.localPosition = new Vector3(0-this.transform.localPosition.x, 
			                                0,
			                                mWindow.transform.localPosition.z);
		}
	}

	public void ResetTrainingFlag() {
		for(int i=0; i<= totalSteps; i ++) {
			stepFlag[i] = false;
		}
	}

	public void ShowStep(int step, Transform target) {
		//  out of index
		if(step > totalSteps) {
			return;
		}
		// the index should be larger than zero.
		if(step <= 0) {
			return;
		}

		// to show tips step by step
		// if the previous step is false, return.
		for(int i = 1; i < step; i ++) {
			// For example, asking for step 3 while step 2 is unmarked returns here, so steps
			// cannot skip ahead.
			if(! stepFlag[i]) {
				return;
			}
		}
		// if this step is shown, return.
		if(stepFlag[step]) {
			return;
		}

		// 	the training had show before. 
		if(trainingFlag == 1) {
			return;
		}

		Debug.Log("Training  show step = "+ step);
		Show();
		// Show resets the local position, and this line overrides it with the target's world x and
		// y.
		this.transform.position = new Vector3(target.transform.position.x, 
		                                           target.transform.position.y, 
		                                           -0.02f);

		switch (step) {
			case TRAINING_STEP_SWAP:
			{
				// The swap tip also asks the game engine for a hint on the board.
				GameEngine.GetInstance().Hint();

				txtLabel.text = "Swap jewels to match three.";
			}
			break;

			case TRAINING_STEP_STONE:
			{	
				txtLabel.text = "Of course you have to break all the stone blocks first!";
			}
			break;

			case TRAINING_STEP_VICTORY:
			{
				txtLabel.text = "Block become golden after match! Make all blocks golden to defeat level!";
			}
			break;

			case TRAINING_STEP_COLLECT:
			{
				txtLabel.text = "You have to collect this three types of jewels! Collect enough to defeat level!";
			}
			break;

			case TRAINING_STEP_CHUI:
			{
				txtLabel.text = "Power up: Axe. can help you destroy one block/jewel/stone. Cost 240 coins!";
			}
			break;

			case TRAINING_STEP_TIME:
			{
				txtLabel.text = "Power up: Time. Add one minute time. Cost 90 coins!";
			}
			break;

			case TRAINING_STEP_HINT:
			{
				txtLabel.text = "Power up: Hint. Give you a hint. Cost 40 coins!";
			}
			break;

			case TRAINING_STEP_REFRESH:
			{
				txtLabel.text = "Power up: Refresh. Refresh all jewels. Cost 240 coins!";
			}
			break;

			case TRAINING_STEP_TIME_LIMIT:
			{
				txtLabel.text = "Time progress! 5 minute for each level! The left time will bonus coins when complete level!";
			}
			break;

			case TRAINING_STEP_MONEY:
			{
				txtLabel.text = "Coins you have!";
			}
			break;

			case TRAINING_STEP_GOODLUCK:
			{
				txtLabel.text = "Star your journey now! Good luck and Have FUn!!";
			}
			break;
		}

		// The step is marked only after every gate has passed, so a refused call leaves it
		// available for later.
		stepFlag[step] = true;
	}

	void alphaComplete() {
	}
	
	void positionComplete() {
	}

	public void CheckNext(){
		// Steps 1 to 4 are not shown from here, and until all four are marked this method does
		// nothing.
		if(stepFlag[TRAINING_STEP_SWAP] && 
		   stepFlag[TRAINING_STEP_COLLECT] && 
		   stepFlag[TRAINING_STEP_VICTORY] && 
		   stepFlag[TRAINING_STEP_STONE]) {
		}
		else {
			return;
		}
		Debug.Log(" CheckNext enter ");

		if(! stepFlag[TRAINING_STEP_CHUI]) {
			Debug.Log(" CheckNext show  TRAINING_STEP_CHUI ");
			ShowStep(TRAINING_STEP_CHUI, chuiTarget.transform);
			return;
		}

		if(! stepFlag[TRAINING_STEP_TIME]) {
			Debug.Log(" CheckNext show  TRAINING_STEP_TIME ");
			ShowStep(TRAINING_STEP_TIME, timePLusTarget.transform);
			return;
		}

		if(! stepFlag[TRAINING_STEP_HINT]) {
			Debug.Log(" CheckNext show  TRAINING_STEP_HINT ");
			ShowStep(TRAINING_STEP_HINT, hint5Target.transform);
			return;
		}
		
		if(! stepFlag[TRAINING_STEP_REFRESH]) {
			Debug.Log(" CheckNext show  TRAINING_STEP_REFRESH ");
			ShowStep(TRAINING_STEP_REFRESH, refreshTarget.transform);
			return;
		}
		
		if(! stepFlag[TRAINING_STEP_TIME_LIMIT]) {
			ShowStep(TRAINING_STEP_TIME_LIMIT, timeTarget.transform);
			return;	
		}

		if(! stepFlag[TRAINING_STEP_MONEY]) {
			ShowStep(TRAINING_STEP_MONEY, money8Target.transform);
			return;	
		}

		if(! stepFlag[TRAINING_STEP_GOODLUCK]) {
			ShowStep(TRAINING_STEP_GOODLUCK,  goodLuckTarget.transform);

			// The flag is saved right after the last tip is shown, not when it is dismissed.
			// Setting it after ShowStep matters, because ShowStep refuses to show anything once
			// the flag is 1.
			trainingFlag = 1;
			PlayerPrefs.SetInt(RECORD_NAME, trainingFlag);
			PlayerPrefs.Save();
			return;	
		}

		// Reached only when steps 1 to 11 are all marked.
		Hide();
	}
	
	public void Hide() {
		Debug.Log("TrainingManager   HIde()   enter");
		
		// Besides deactivating the box, this shrinks it, moves it far off, and makes it
		// transparent. MarkAsChanged makes the sprite redraw with the new alpha.
		transform.localScale = new Vector3(0.0002f, 0.0002f, -10);
		transform.localPosition = new Vector3(0, 10000, -10);
		bgSprite.alpha = 0.0f;
		bgSprite.MarkAsChanged();
		gameObject.active = false;
	}

	public void Show() {
		transform.localScale = new Vector3(1, 1, 1);
		transform.localPosition = new Vector3(0, 0, -10);
		bgSprite.alpha = 0.9f;
		bgSprite.MarkAsChanged();
		gameObject.active = true;
	}
}
