/*
 * Runs the in-game panel flow and holds the stage, target and score that the label scripts read
 * every frame. Start registers the instance that GetInstance returns, finds the child panels and
 * shrinks two inspector panels to near-zero scale. Most flows are chains of iTween tweens whose
 * onComplete names a handler on this GameObject by string, so renaming a handler breaks its chain
 * without any compile error. The _pause flag gates GamePause, RestartLevel, NewGame and
 * GameResume, and GameResume clears it only when the pause panel's tween ends.
 */
using UnityEngine;

public class GameView : MonoBehaviour {
	
	/// <summary>
	/// Update calls OnTimeupFadeInComplete once the counter passes this value, so on the 61st frame
	/// after OnTimeupFadeInCompleteEx arms it; the delay is counted in frames, not seconds.
	/// </summary>
	private const int TIME_UP_LAST_FRAMES = 60;
	
	/// <summary>
	/// Set in the inspector; its name differs only in case from _gameOverPanel, which Start finds
	/// by child name and which TimeUp and the time-up flow tween.
	/// </summary>
	public UIPanel _gameoverPanel;
	public UIPanel _nextStagePanel;
	public UIPanel _completeLevelPanel;
		
	public float tweenInTime = 0.5f;
	public float tweenOutTime = 0.3f;
	Vector3 _stagePanelPos = new Vector3(-55,426,-1);
	/// <summary>
	/// Near-zero scale that stands for a hidden panel: panels are shrunk to it in Start and tweened
	/// back to it when closed, and tweened to (1,1,1) to show.
	/// </summary>
	Vector3 scaleToAmt = new Vector3(0.001f, 0.001f, 0.001f);
	
	private static GameView _instance;
	private UIPanel _timeupPanel;
	private Vector3 _timeupPanelOrigPosition;
	private UIPanel _gameOverPanel;
	private UIPanel _newScorePanel;
	private UIPanel _pausePanel;
	private UILabel _scoreLabel;
	private NumberLabel _scoreScript;
	
	/// <summary>
	/// Armed by OnTimeupFadeInCompleteEx and polled in Update; the counter holds frames since
	/// arming.
	/// </summary>
	bool timeupStart = false;
	int timeupFrameCount = 0;
	
	
	private bool _pause = false;
	/// <summary>
	/// Zero-based before a stage starts and raised by one when the next-stage panel finishes
	/// shrinking, so during play it equals the one-based stage number.
	/// </summary>
	private int _stage = 0;
	private int _target = 0;
	private int _score = 0;
	
	/// <summary>
	/// GetInstance returns null until this Start has run.
	/// </summary>
	void	Start() {
		_instance = this;
		
		_pause = false;
		
		// FindChild returns null for a missing child name and the chained GetComponent then
		// throws, so these four children must exist under this object.
		_timeupPanel = transform.FindChild("TimesUp-Panel").GetComponent(typeof(UIPanel)) as UIPanel;
		_timeupPanelOrigPosition = _timeupPanel.transform.localPosition;
		
		_gameOverPanel = transform.FindChild("GameOver-Panel").GetComponent(typeof(UIPanel)) as UIPanel;
		_pausePanel = transform.FindChild("Pause-Panel").GetComponent(typeof(UIPanel)) as UIPanel;
		_newScorePanel = transform.FindChild("NewScore-Panel").GetComponent(typeof(UIPanel)) as UIPanel;
			
		// The next-stage and complete-level panels start at scaleToAmt so their later ScaleTo to
		// (1,1,1) grows them from near zero.
		this._gameoverPanel.transform.localScale = this.scaleToAmt ;
		this._nextStagePanel.transform.localScale = this.scaleToAmt ;
		this._completeLevelPanel.transform.localScale = this.scaleToAmt ;
	}
	
	void Update() {
		if (timeupStart) {
			timeupFrameCount++;
			if (timeupFrameCount > TIME_UP_LAST_FRAMES) {
				// OnTimeupFadeInComplete clears timeupStart, which stops this from firing again on
				// the next frame.
				OnTimeupFadeInComplete();
			}
		}
	}
	
	/// <summary>
	/// Unity passes true when the app leaves the foreground; GamePause's guards skip the pause when
	/// no timed play is running.
	/// </summary>
	void OnApplicationPause(bool pause) {
		if (pause) {
			GamePause();
		}
		else {
			
		}
	}
	
	void OnApplicationFocus(bool lose){
		
	}
	
	public static GameView	GetInstance() 
	{
		return _instance;
	}
	
    public int Stage
	{
		set
		{
		    _stage = value;
		}
		get
		{
			return _stage;
		}
	}
   
	public int Target
	{
		set
		{
		    _target = value;
		}
		get
		{
			return _target;
		}
	}
	
	public int Score
	{
		set
		{
			_score = value;
		}
		get
		{
			return _score;
		}
	}
	
	/// <summary>
	/// Grows the game-over panel over tweenInTime; the completion handlers then shrink it over
	/// tweenOutTime and only afterwards destroy the game, so teardown waits for both tweens.
	/// </summary>
	public void TimeUp() {
		Debug.Log("TimeUp  enter");
		iTween.ScaleTo(this._gameOverPanel.gameObject,iTween.Hash("scale",new Vector3(1,1,1),"time",tweenInTime,"islocal",true,"onComplete","OnGameOverScaleInComplete","onCompleteTarget",gameObject));
	}
	
	public void OnGameOverScaleInComplete()
	{
		Debug.Log("OnGameOverScaleInComplete  enter");
		iTween.ScaleTo(this._gameOverPanel.gameObject,iTween.Hash("scale",this.scaleToAmt,"time",tweenOutTime,"islocal",true,"onComplete","OnGameOverScaleOutComplete","onCompleteTarget",gameObject));
	}
	
	public void OnGameOverScaleOutComplete()
	{
		Debug.Log("OnGameOverScaleOutComplete  enter");
        GameEngine.GetInstance().GameDestroy();
        UIManager.GetInstance().ShowView((int)(UIManager.VIEW_INDEX.ViewMainPanel));
		AdBannerManager.GetInstance().ShowInterstitialAD();
		
		// Reports the failed level by UserManager's stage, not by _stage.
		Umeng.GA.FailLevel("Level "+UserManager.GetInstance().Stage);
	}
	
	/// <summary>
	/// Resetting the counter here makes each arming wait the full count even if an earlier
	/// countdown was under way.
	/// </summary>
	public void OnTimeupFadeInCompleteEx() {
		timeupStart = true;
		timeupFrameCount = 0;
	}
	
	public void StageLose() {
	}
	
	
	/// <summary>
	/// Enables the share button, grows the complete-level panel and plays the victory sound; its
	/// fade-in handler is empty, so the panel stays up until StageVictoryClose.
	/// </summary>
	public void StageVictory() {
		Debug.Log("StageVictory  enter");
		FacebookShareButton.GetInstance().Enabled = true;
		iTween.ScaleTo(this._completeLevelPanel.gameObject,iTween.Hash("scale",new Vector3(1,1,1),"time",tweenInTime,"islocal",true,"onComplete","OnCompleteLevelFadeInComplete","onCompleteTarget",gameObject));
		
		MusicManager.GetInstance().PlaySE ((int)(MusicManager.SE.SE_VICTORY3),100,2);
	}
	
	public void StageVictoryClose()
	{
		// StageManager moves to the next stage at once, while GameEngine.GameClear runs only after
		// the panel has shrunk, in OnCompleteLevelFadeOutComplete.
		StageManager.GetInstance().GotoNextStage();
		iTween.ScaleTo(this._completeLevelPanel.gameObject,iTween.Hash("scale",this.scaleToAmt,"time",tweenOutTime,"islocal",true,"onComplete","OnCompleteLevelFadeOutComplete","onCompleteTarget",gameObject));
	}
	
	public void OnCompleteLevelFadeInComplete()
	{
	}
	
	/// <summary>
	/// Switches to the gem-collect view and shows the next-stage panel labelled _stage+1; once it
	/// has grown, OnNextStagePanelFadeInComplete calls NextStage, which shrinks it and starts the
	/// game.
	/// </summary>
	public void NotifyGameClearFinishExt()
	{
		UIManager.GetInstance().ShowView((int)(UIManager.VIEW_INDEX.ViewGemCollectPanel));
		
		(_nextStagePanel.GetComponent(typeof(NextStageClick)) as NextStageClick).SetStage(_stage+1);
		
		// NextStage leaves the panel at (-45,450,-2) and scale 0.2, so the position is reset here
		// before it grows again.
		_nextStagePanel.transform.localPosition = new Vector3(0,0,-2);
		iTween.ScaleTo(this._nextStagePanel.gameObject,iTween.Hash("scale",new Vector3(1,1,1),"time",tweenInTime,"islocal",true,"onComplete","OnNextStagePanelFadeInComplete","onCompleteTarget",gameObject));
	}
	
	public void NotifyGameClearFinish()
	{
        Debug.Log("NotifyGameClearFinish   stage="+UserManager.GetInstance().Stage);
        
        // Stage numbers that leave remainder 1 by CityNumPerStage go to the stage-clear view; with
        // 5 per stage, stages 1, 6 and 11 do, while stage 7 reopens the stage map with an ad and a
        // finished-level report.
        if(UserManager.GetInstance().Stage%MapPanel.GetInstance().CityNumPerStage==1)
        {
            GameEngine.GetInstance().GameDestroy();
            UIManager.GetInstance().ShowView((int)(UIManager.VIEW_INDEX.ViewStageClearPanel));
        }
        else
        {
            GameEngine.GetInstance().GameDestroy();
            MapPanel.GetInstance().GoStage(UserManager.GetInstance().Stage);
            UIManager.GetInstance().ShowView((int)(UIManager.VIEW_INDEX.ViewStagePanel));
            AdBannerManager.GetInstance().ShowInterstitialAD();
            
            Umeng.GA.FinishLevel("Level "+UserManager.GetInstance().Stage);
	
        }


	}
	
	public void OnCompleteLevelFadeOutComplete()
	{
		GameEngine.GetInstance().GameClear();
	}
	
	public void OnTimeupFadeInComplete() {
		// Cleared first so Update stops calling this on later frames.
		timeupStart = false;
		
		GameEngine.GetInstance().GameDestroy();

		// The time-up panel slides out over 2 seconds while one result branch below runs at once:
		// nothing more when the score met the target, the new-score panel when it at least ties
		// the stored high score, otherwise the game-over panel.
		iTween.MoveTo(this._timeupPanel.gameObject,iTween.Hash("position",new Vector3(-768,0,0),"time",2,"islocal",true,"onComplete","OnTimeupFadeOutComplete","onCompleteTarget",gameObject));
		{
			 if(_score >= _target){
		}
		else if(_score >= UserManager.GetInstance().GetHighScore() ) {
			// The high score is saved before a name is entered; NewScoreInputComplete stores the
			// name later.
			UserManager.GetInstance().SetNewHighScore(_score);			
			iTween.MoveTo(this._newScorePanel.gameObject,iTween.Hash("position",new Vector3(0,0,-2),"time",2,"islocal",true,"onComplete","OnNewScorePanelFadeInComplete","onCompleteTarget",gameObject));
		}else {
			iTween.MoveTo(this._gameOverPanel.gameObject,iTween.Hash("position",new Vector3(0,0,-2),"time",2,"islocal",true));
		}
		}
	}
	
	public void OnGameOverPanelFadeOutComplete() {
		GameEngine.GetInstance().GameStart();
	}	
	
	public void OnGameOverPanelFadeInComplete() {
	}
	
	public void OnTimeupFadeOutComplete() {
	}
	
	public void OnNextStagePanelFadeInComplete() {
		NextStage();
	}
	
	/// <summary>
	/// Raises _stage before starting the engine, turning the zero-based value set by GameStart or
	/// GameStartFromStage into the one-based stage being played.
	/// </summary>
	public void OnNextStagePanelFadeOutComplete() {
		_stage ++;
		
		GameEngine.GetInstance().GameStart();
	}
	
	public void FirstStage() {
		
	}
	
	/// <summary>
	/// Shrinks the panel to 0.2 and moves it away over the same duration; only the ScaleTo carries
	/// a completion callback, so the engine's GameStart runs once.
	/// </summary>
	public void NextStage() {
		MusicManager.GetInstance().PlaySE ((int)(MusicManager.SE.SE_GAME_START),100,2);
		iTween.ScaleTo(this._nextStagePanel.gameObject,iTween.Hash("scale", new Vector3(0.2f,0.2f,0.2f),"time",tweenOutTime,"islocal",true,"onComplete","OnNextStagePanelFadeOutComplete","onCompleteTarget",gameObject));
		iTween.MoveTo(this._nextStagePanel.gameObject,iTween.Hash("position", new Vector3(-45,450,-2),"time",tweenOutTime,"islocal",true));
	
	}
	
	/// <summary>
	/// Pauses only when timed play is running, this view is not already paused and the engine is
	/// not paused; then it pauses the engine, sets _pause and slides the pause panel in over 1
	/// second.
	/// </summary>
	public void	GamePause() 
	{
		if (!GameEngine.GetInstance().GameTimePlaying()) {
            Debug.Log("GamePause   !GameTimePlaying");
		    return ;
		}
		if (_pause) {
            Debug.Log("GamePause   _pause");						
		    return ;
		}
		if (GameEngine.GetInstance().IsGamePause())
		{
            Debug.Log("GamePause   IsGamePause");						
			return ;
		}
		GameEngine.GetInstance().GamePause();
		_pause = true;
		
        Debug.Log("GamePause  move panel");						
		iTween.MoveTo(this._pausePanel.gameObject, iTween.Hash("position",new Vector3(0,0,-2),"time",1,"islocal",true));
	}
	
	/// <summary>
	/// Returns false and changes nothing when not paused; PauseNewGameButton charges coins only on
	/// true.
	/// </summary>
	public bool	RestartLevel() 
	{
		if(!_pause)
			return false;
		
		_pause = false;
		iTween.MoveTo(this._pausePanel.gameObject,iTween.Hash("position",new Vector3(-768,0,0),"time",1,"islocal",true));
		// The game is destroyed and the stage map reopened at UserManager's stage while the pause
		// panel is still sliding out.
		GameEngine.GetInstance().GameDestroy();
        
        MapPanel.GetInstance().GoStage(UserManager.GetInstance().Stage);
        UIManager.GetInstance().ShowView((int)(UIManager.VIEW_INDEX.ViewStagePanel));
        return true;
	}
	
	/// <summary>
	/// Calls this class's GameStart, which resets to stage 0 and score 0, not the engine's.
	/// </summary>
	public void	NewGame() 
	{
		if(!_pause)
			return;
		
		_pause = false;
		iTween.MoveTo(this._pausePanel.gameObject,iTween.Hash("position",new Vector3(-768,0,0),"time",1,"islocal",true));
		GameEngine.GetInstance().GameDestroy();
		GameStart();
	}
	
	public void	OnPausePanelFadeOutCompleteForNewGame() 
	{
	}
	
	/// <summary>
	/// _pause stays true while the panel slides out, so GamePause ignores requests until
	/// OnPausePanelFadeOutComplete resumes the engine and clears it.
	/// </summary>
	public void	GameResume() 
	{
		if (!_pause) return;
		
		iTween.MoveTo(this._pausePanel.gameObject,iTween.Hash("position",new Vector3(-768,0,0),"time",1,"islocal",true,"onComplete","OnPausePanelFadeOutComplete","onCompleteTarget",gameObject));
	}
	
	public void	OnPausePanelFadeOutComplete() 
	{
		GameEngine.GetInstance().GameResume();
		_pause = false;
	}
	
	
	/// <summary>
	/// For stage 3, _stage becomes 2 and the panel is labelled 3; after the panel shrinks,
	/// OnNextStagePanelFadeOutComplete raises _stage to 3.
	/// </summary>
	public void	GameStartFromStage(int stage) 
	{	
        Debug.Log("GameStartFromStage  enter  stage="+stage);
		_stage = stage-1;
		_score = 0;
		
		StageManager.GetInstance().GotoStage(stage);
		(_nextStagePanel.GetComponent(typeof(NextStageClick)) as NextStageClick).SetStage(_stage+1);
        _nextStagePanel.transform.localPosition = new Vector3(0,0,-2);
		iTween.ScaleTo(this._nextStagePanel.gameObject,iTween.Hash("scale",new Vector3(1,1,1),"time",tweenInTime,"islocal",true,"onComplete","OnNextStagePanelFadeInComplete","onCompleteTarget",gameObject));
		
	}
	
	/// <summary>
	/// Starts from stage 0 with score 0; the panel is labelled stage 1 and, once grown, NextStage
	/// takes over.
	/// </summary>
	public void	GameStart() 
	{	
		_stage = 0;
		_score = 0;
		
		(_nextStagePanel.GetComponent(typeof(NextStageClick)) as NextStageClick).SetStage(_stage+1);
        _nextStagePanel.transform.localPosition = new Vector3(0,0,-2);
		iTween.ScaleTo(this._nextStagePanel.gameObject,iTween.Hash("scale",new Vector3(1,1,1),"time",tweenInTime,"islocal",true,"onComplete","OnNextStagePanelFadeInComplete","onCompleteTarget",gameObject));
		
	}
	
	public void	Replay() 
	{
		GameStart();
	}
	
	/// <summary>
	/// Clears _pause without resuming the engine; PauseBackButton1 destroys the game before calling
	/// this.
	/// </summary>
	public void	BackMainMenuEx() 
	{
        iTween.MoveTo(this._pausePanel.gameObject,iTween.Hash("position",new Vector3(-768,0,0),"time",2,"islocal",true));
        _pause = false;
        
		UIManager.GetInstance().ShowView((int)(UIManager.VIEW_INDEX.ViewMainPanel));
	}
	
	public void	BackMainMenu() 
	{
		iTween.MoveTo(this._gameOverPanel.gameObject,iTween.Hash("position",new Vector3(768,0,0),"time",2,"islocal",true));
		UIManager.GetInstance().ShowView((int)(UIManager.VIEW_INDEX.ViewMainPanel));
	}
	
	/// <summary>
	/// Saves the name and swaps panels together over 2 seconds: the new-score panel slides out
	/// while the game-over panel slides in.
	/// </summary>
	public void NewScoreInputComplete(string name) 
	{
		UserManager.GetInstance().SetUserName(name);
		iTween.MoveTo(this._newScorePanel.gameObject, iTween.Hash("position",new Vector3(-768,0,0),"time",2,"islocal",true, "onComplete","OnNewScorePanelFadeInComplete","onCompleteTarget",gameObject));
		iTween.MoveTo(this._gameOverPanel.gameObject,iTween.Hash("position",new Vector3(0,0,-2),"time",2,"islocal",true));

	}
	
	
	/// <summary>
	/// Ignores zero or negative values. Every accepted value shows +v, plus at most one praise line
	/// by strict thresholds: above 300, above 200, above 120, above 80; so 200 gets the third tier
	/// and 80 gets none.
	/// </summary>
	public void AddScoreByCombo(int v)
	{
		if(v<=0){
			return;
		}
		
		FloatingTextManager.GetInstance().DisplayTextAt(this.transform,280,280,"+"+v);
		
		if(v>300){
			FloatingTextManager.GetInstance().DisplayTextAt(this.transform,220,200,"Wowooooo!",1.5f,0.2f);
		} else if(v>200) {
			FloatingTextManager.GetInstance().DisplayTextAt(this.transform,220,200,"Excelent!",1.5f,0.2f);
		}else if(v>120) {
			FloatingTextManager.GetInstance().DisplayTextAt(this.transform,220,200,"Great!",1.5f,0.2f);
		}else if(v>80) {
			FloatingTextManager.GetInstance().DisplayTextAt(this.transform,220,200,"Good!",1.5f,0.2f);
		}else{
		}
		
		AddScore(v);
	}
	
	public void AddScore(int v)
	{
		// Each call that leaves the score at or above Target shows the completion panel again, and
		// with Target 0 the first call already does.
		_score += v;
		if(_score>=_target){
			StageCompletePanel.GetInstance().Show(true);
		}
	}
}
