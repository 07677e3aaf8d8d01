/*
 * Tracks the element types most recently entered by the player in a queue capped at seven, and
 * detects combos against a list of skill patterns. A pattern matches when the newest queue
 * entries, read from newest to oldest, equal it. InitSkill must run before AddType or AddTypeEx,
 * because both use the queue and skill list it creates. AddTypeEx ignores inputs that arrive
 * within 100 ms of the last accepted one and only reports whether any combo matched. AddType
 * spawns an effect prefab for every matching skill.
 */
using UnityEngine;
using System.Collections;
using System;

public class SkillManager : MonoBehaviour
{
    private const int QUEUE_SIZE = 7;
    private const int MAGIC_TIME_NUMBER = 100;  //0.1秒内计算的一次按键，
	public GameObject skillEffectFirePrefab;
	public GameObject skillEffectWaterPrefab;
	public GameObject skillEffectWoodPrefab;
	public GameObject skillEffectStonePrefab;
	public GameObject skillEffectMetalPrefab;    

	public GameObject skillEffectBlackPrefab;
	public GameObject skillEffectWhitePrefab;

    /// <summary>
    /// A pattern is stored in arrays of QUEUE_SIZE length, so count must not exceed QUEUE_SIZE or
    /// the number of values passed.
    /// </summary>
    private class Skill
    {
        private int _skillID;
        private int _typeCount;
        private int[] _skillTypes;
        private int[] _tempArray;

        public Skill( int skillID, int count, params int[] arr )
        {
            _skillID = skillID; 
            _typeCount = count;
            _skillTypes = new int[QUEUE_SIZE];
            _tempArray = new int[QUEUE_SIZE];
            for( int i = 0; i < count; ++i )
            {
                _skillTypes[i] = arr[i];
            }
        }

        /// <summary>
        /// Copies the queue oldest-first into the scratch array, then walks it from the newest
        /// entry while advancing through the pattern. For the queue WATER, FIRE, FIRE and the
        /// pattern FIRE, FIRE, the two newest entries match and it returns true. A longer,
        /// asymmetric pattern would have to be listed newest-first.
        /// </summary>
        public bool IsFit( Queue queue )
        {
            if (queue.Count < _typeCount)
                return false;
            int c = 0;
            int i = 0;

            foreach (int type in queue)
            {
                _tempArray[i++] = type;
            }
            i = queue.Count-1;
            for ( ; i >= 0; --i )
            {
                if (_tempArray[i]!=_skillTypes[c])
                    return false;
                c++;
                if (c==_typeCount)
                    return true;
            }
            return false;
        }

        public int GetSkillID()
        {
            return _skillID;
        }
    }

    private Queue _queue;
    private ArrayList _skills;
    private int[] _tempArray;
    /// <summary>
    /// Starts at DateTime's default value, so the first AddTypeEx call always passes the time
    /// check.
    /// </summary>
    private DateTime _lastAddTime;

	private static SkillManager _instance;
	// Use this for initialization
	void Start () {
        _instance = this;
        // GetRepeatCount uses this array, so it needs Start to have run first.
        _tempArray = new int[QUEUE_SIZE];
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static SkillManager GetInstance()
	{
		return _instance;
	}

    public void InitSkill()
    {
        // Later calls keep the existing queue and skills, so the queued history is not reset.
        if (_queue!=null)
            return;
        _queue = new Queue();
        _skills = new ArrayList();

        // Skill IDs 1 to 7 index the effects array in InvokeSkill as ID - 1, so their order must
        // match the prefab order there: fire, water, wood, stone, metal, black, white.
        _skills.Add(new Skill(1, 2, (int)HeroElementType.FIRE, (int)HeroElementType.FIRE));
        _skills.Add(new Skill(2, 2, (int)HeroElementType.WATER, (int)HeroElementType.WATER));
        _skills.Add(new Skill(3, 2, (int)HeroElementType.WOOD, (int)HeroElementType.WOOD));
        _skills.Add(new Skill(4, 2, (int)HeroElementType.STONE, (int)HeroElementType.STONE));
        _skills.Add(new Skill(5, 2, (int)HeroElementType.METAL, (int)HeroElementType.METAL));

		_skills.Add(new Skill(6, 2, (int)HeroElementType.SPECIAL_PLUS, (int)HeroElementType.SPECIAL_PLUS));
		_skills.Add(new Skill(7, 2, (int)HeroElementType.SPECIAL_MIN, (int)HeroElementType.SPECIAL_MIN));

    }

	public bool AddTypeEx( int type )
	{
        DateTime dtTime = DateTime.Now;
        // A rejected input is neither queued nor used to reset the timer, so only accepted inputs
        // restart the 100 ms window.
        if (dtTime.Subtract(_lastAddTime).TotalMilliseconds < MAGIC_TIME_NUMBER)
        {
            return false;
        }
        _lastAddTime = dtTime;
        // Dropping the oldest entry keeps at most QUEUE_SIZE types, which also keeps the scratch
        // arrays from overflowing.
        if (_queue.Count >= QUEUE_SIZE)
            _queue.Dequeue();
		_queue.Enqueue(type);
		DisplayQueue();
        // The queue is not cleared after a match, so entering FIRE three times returns true on
        // both the second and the third entry.
        return CheckSkillsEx();
	}
	
    public void AddType( int type )
    {
        if (_queue.Count >= QUEUE_SIZE)
            _queue.Dequeue();
        _queue.Enqueue(type);
        DisplayQueue();
		CheckSkills();
    }

    public void DisplayQueue()
    {
    }

    public bool CheckSkillsEx()
    {
        foreach (Skill skill in _skills)
        {
            if (skill.IsFit(_queue))
            {
                return true;
            }
        }
        return false;
    }

    public void CheckSkills()
    {
        // Every matching skill is invoked. With the current two-of-a-kind patterns, at most one
        // can match, because the newest entry decides which.
        foreach (Skill skill in _skills)
        {
            if (skill.IsFit( _queue ) )
            {
                InvokeSkill( skill.GetSkillID() );
			}
        }
    }

    /// <summary>
    /// Counts how many of the newest entries equal the newest one. For WOOD, FIRE, FIRE, FIRE it
    /// returns 3. An empty queue returns 1.
    /// </summary>
    public int GetRepeatCount()
    {
        int iResult = 1;
        if (_queue.Count <= 0 )
            return iResult;
        int i = 0;
        int j = 0;
        foreach (int type in _queue)
        {
            _tempArray[i++] = type;
        }
        int lastType = _tempArray[_queue.Count - 1];


        j = _queue.Count - 2;
        for (; j >= 0; --j )
        {
            if (_tempArray[j]!=lastType)
            {
                break;
            }
            else
            {
                iResult++;
            }
        }
        return iResult;
    }

    public void InvokeSkill( int skillID )
    {
		GameObject[] effects = { skillEffectFirePrefab, skillEffectWaterPrefab, skillEffectWoodPrefab, skillEffectStonePrefab,
			skillEffectMetalPrefab, skillEffectBlackPrefab, skillEffectWhitePrefab };
		// The spawned effect is parented to this object and destroyed one second later.
		GameObject effect = Instantiate(effects[skillID-1]) as GameObject;
		effect.transform.parent = this.transform;
		Destroy(effect, 1.0f);
	}
}
