/*
 * Tracks three randomly chosen gem types and fills one bar per type as gems of that type arrive.
 * GenerateRandomCollectGems picks the types, resets the counts and redraws; AddType counts a
 * match, redraws and asks StageManager whether the stage is won, telling the engine that victory
 * is pending if so. A bar counts as done once its count reaches WATER_LEVEL of MAX_COLLECT_NUM.
 */
using UnityEngine;

public class GemCollectPanel : MonoBehaviour {
	public const int COLLECT_NUM_BASE = 100;
	/// <summary>
	/// Reset per stage to the base plus twice the stage; at stage 10 it is 120, and 0.712 of 120 is
	/// 85.44, so 86 gems fill a bar past the mark while 85 do not.
	/// </summary>
	public int MAX_COLLECT_NUM = COLLECT_NUM_BASE;
	public const float WATER_LEVEL= 0.712f;
	private static GemCollectPanel _instance;
	public UIFilledSprite _collectSprite1;
	public UIFilledSprite _collectSprite2;
	public UIFilledSprite _collectSprite3;
	
	public UISprite gemSprite1;
	public UISprite gemSprite2;
	public UISprite gemSprite3;
	
	public UILabel _okLabel1;
	public UILabel _okLabel2;
	public UILabel _okLabel3;
	
	public UISprite okSprite1;
	public UISprite okSprite2;
	public UISprite okSprite3;
	
	int gemType1 = 0;
	int gemType2 = 0;
	int gemType3 = 0;
	
	int gemNum1;
	int gemNum2;
	int gemNum3;
	
	public	static GemCollectPanel GetInstance()
	{
		return _instance;
	}
	
	void Start () {
		_instance = this;
	}
	
	public	void GenerateRandomCollectGems(int maxType,int excludeType)
	{
		// Random.Range with ints excludes its maximum, so types run from 1 to maxType-1; the retry
		// loops need at least three such values other than excludeType or they never finish.
		gemType1 = Random.Range(1,maxType);
		while(gemType1==excludeType)	gemType1=Random.Range(1,maxType);
		gemType2 = Random.Range(1,maxType);
		while(gemType2==excludeType||gemType2==gemType1)	gemType2=Random.Range(1,maxType);
		gemType3 = Random.Range(1,maxType);
		while(gemType3==excludeType||gemType3==gemType1||gemType3==gemType2)	gemType3=Random.Range(1,maxType);
		
		gemSprite1.spriteName = "Cube"+gemType1;
		gemSprite1.MarkAsChanged();
		gemSprite2.spriteName = "Cube"+gemType2;
		gemSprite2.MarkAsChanged();
		gemSprite3.spriteName = "Cube"+gemType3;
		gemSprite3.MarkAsChanged();
		
		gemNum1 = gemNum2 = gemNum3 = 0;
		
		UpdateCollectionBar();
		
		// Set after UpdateCollectionBar, so that redraw uses the previous maximum; with all counts
		// just reset to zero every fill is 0 either way.
		MAX_COLLECT_NUM = COLLECT_NUM_BASE + StageManager.GetInstance().CurrentStage*2;
	}
	
	private	void UpdateCollectionBar()
	{
		// Multiplying by 1.0f forces float division; integer division would give 0 until a bar is
		// full.
		_collectSprite1.fillAmount = 1.0f*gemNum1/MAX_COLLECT_NUM;
		_collectSprite1.MarkAsChanged();
		_collectSprite2.fillAmount = 1.0f*gemNum2/MAX_COLLECT_NUM;
		_collectSprite2.MarkAsChanged();
		_collectSprite3.fillAmount = 1.0f*gemNum3/MAX_COLLECT_NUM;
		_collectSprite3.MarkAsChanged();
		
		// The check sprite appears only when the fill is strictly above WATER_LEVEL; the OK labels
		// stay hidden in both branches.
		if(_collectSprite1.fillAmount >WATER_LEVEL)
		{
			_okLabel1.alpha = 0.0f;
			okSprite1.alpha = 1.0f;
		}else{
            _okLabel1.alpha = 0.0f;
            okSprite1.alpha = 0.0f;
		}
		
		if(_collectSprite2.fillAmount>WATER_LEVEL)
		{
			_okLabel2.alpha = 0.0f;
			okSprite2.alpha = 1.0f;
		}else{
            _okLabel2.alpha = 0.0f;
            okSprite2.alpha = 0.0f;
		}
		
		if(_collectSprite3.fillAmount>WATER_LEVEL)
		{
			_okLabel3.alpha = 0.0f;
			okSprite3.alpha = 1.0f;
		}else{
            _okLabel3.alpha = 0.0f;
            okSprite3.alpha = 0.0f;
		}
	}
	
	void Update () {
	}
	
	public	void AddType(int t)
	{
		// Because the three types are distinct, at most one count moves; an unmatched type is
		// ignored and counts are not capped, so a fill can pass 1.
		if(gemType1==t)		gemNum1++;
		if(gemType2==t)		gemNum2++;
		if(gemType3==t)		gemNum3++;
		
		UpdateCollectionBar();
		
		// Victory is decided by StageManager, not by this class's CheckVictory directly.
		if(StageManager.GetInstance().CheckVictory())
		{
			GameEngine.GetInstance().GameVictoryPending();
		}
	}
	
	/// <summary>
	/// Returns the slot, 1 to 3, holding type t, or 0 when no slot does.
	/// </summary>
	public	int IsCollectType(int t)
	{
		if(gemType1==t)		return 1;
		if(gemType2==t)		return 2;
		if(gemType3==t)		return 3;
		return 0;
	}
	
	/// <summary>
	/// True only when all three counts are at or above WATER_LEVEL of MAX_COLLECT_NUM.
	/// </summary>
	public	bool CheckVictory()
	{
		if (1.0f * gemNum1 / MAX_COLLECT_NUM <WATER_LEVEL) {
            return false;
        }
        if (1.0f * gemNum2 / MAX_COLLECT_NUM < WATER_LEVEL) {
            return false;
        }
        if (1.0f * gemNum3 / MAX_COLLECT_NUM < WATER_LEVEL) {
            return false;
        }

        return true;
	}

}
