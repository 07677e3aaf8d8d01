/*
 * Holds one hero's configured stats and derives level-dependent values from them. Most stats have
 * a base value, a per-level increment (Factor) and a threshold level (FactorLevel). The Get
 * methods add (level - threshold) * increment once the level passes the threshold, and otherwise
 * return the base. GetAttackDamage, GetCriticalAmt and Dodge also roll Unity's random generator,
 * so they can return different results for the same level. The setters are plain assignments with
 * no validation, so ranges such as min not exceeding max depend on whoever fills the object.
 */
using System;

public class HeroVO
{
    /// <summary>
    /// Most stat groups share one layout: a base amount, a per-level increment, the level where
    /// growth starts, and an All flag. No method in this class reads the All flags; they are only
    /// stored and exposed.
    /// </summary>
    private int heroID;
    private int heroType;
    private string name;
    private string image;
    private string detail;
    private int lifeBase;
    private int lifeFactor;
    private int lifeFactorLevel;
    private int attackRangeMin;
    private int attackRangeMax;
    private int attackFactor;
    private int attackFactorLevel;
    private float critRate;
    private float critAmt;
    private float critFactor;
    private int critFactorLevel;
    private bool critAll;
	private float vampireAmt;
	private float vampireFactor;
	private int vampireFactorLevel;
	private bool vampireAll;
	private float sputteringAmt;
	private float sputteringFactor;
	private int sputteringFactorLevel;
	private bool sputteringAll;
    private float dodgeRate;
    private float dodgeAmt;
    private float dodgeFactor;
    private int dodgeFactorLevel;
    private bool dodgeAll;
    private int attackSuperimposedAmt;
    private int attackSuperimposedFactor;
    private int attackSuperimposedFactorLevel;
    private float healAmt;
    private float healFactor;
    private int healFactorLevel;
    private bool healAll;
    private int attackPlusAmt;
    private int attackPlusFactor;
    private int attackPlusFactorLevel;
    private float protectionPercent;
    private float protectionFactor;
    private int protectionFactorLevel;
    private bool protectionAll;   
   
    public HeroVO()
    {
    }

    public int HeroID
    {
        get { return heroID; }
        set { heroID = value; }
    }
    public int HeroType
    {
        get { return heroType; }
        set { heroType = value; }
    }
    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    public string Image
    {
        get { return image; }
        set { image = value; }
    }
    public string Detail
    {
        get { return detail; }
        set { detail = value; }
    }
    public int LifeBase
    {
        get { return lifeBase; }
        set { lifeBase = value; }
    }

    /// <summary>
    /// With lifeBase 100, lifeFactor 10, lifeFactorLevel 3 and level 5, life is 100 + 2 * 10 = 120,
    /// then 180 after the 1.5 multiplier. At level 2 it stays at 100 and becomes 150. The cast
    /// truncates, so 101 becomes 151.
    /// </summary>
    public int GetLifeCount(int level)
    {
        int life;
        if (level >= lifeFactorLevel)
            life = lifeBase + (level - lifeFactorLevel) * lifeFactor;
        else
            life = lifeBase;
        life = (int)(life * 1.5f);///物理攻击最后要乘1.5,所以上限总量提升一下
        return life;
    }
    
    public string GetSpecialSkillDesc(int level)
    {
        return "No";
    }

    public string GetHeroTip(int level)
    {
        return "No";
    }

   
    public int LifeFactor
    {
        get { return lifeFactor; }
        set { lifeFactor = value; }
    }
    public int LifeFactorLevel
    {
        get { return lifeFactorLevel; }
        set { lifeFactorLevel = value; }
    }
    public int AttackRangeMin
    {
        get { return attackRangeMin; }
        set { attackRangeMin = value; }
    }

    /// <summary>
    /// GetAttackMin and GetAttackMax shift both ends of the range by the same level bonus, so the
    /// width of the range never changes with level.
    /// </summary>
    public int GetAttackMin(int level)
    {
        if (level >= attackFactorLevel)
            return attackRangeMin + (level - attackFactorLevel) * attackFactor;
        return attackRangeMin;
    }

    public int GetAttackMax(int level)
    {
        if (level >= attackFactorLevel)
            return attackRangeMax + (level - attackFactorLevel) * attackFactor;
        return attackRangeMax;
    }   
 
    /// <summary>
    /// UnityEngine.Random.Range with ints excludes its upper bound, so the +1 makes attackRangeMax
    /// itself a possible roll. With min 10, max 20, factor 2, factor level 1 and level 5, the roll
    /// is 10..20 plus a bonus of 8, giving 18..28.
    /// </summary>
    public int GetAttackDamage(int level)
    {
        int attack = UnityEngine.Random.Range(attackRangeMin, attackRangeMax + 1);
        int attackReturn;
        if (level >= attackFactorLevel)
            attackReturn = attack + (level - attackFactorLevel) * attackFactor;
        else
            attackReturn = attack;
        return attackReturn;
    }

    public int AttackRangeMax
    {
        get { return attackRangeMax; }
        set { attackRangeMax = value; }
    }
    public int AttackFactor
    {
        get { return attackFactor; }
        set { attackFactor = value; }
    }
    public int AttackFactorLevel
    {
        get { return attackFactorLevel; }
        set { attackFactorLevel = value; }
    }
    public float CritRate
    {
        get { return critRate; }
        set { critRate = value; }
    }
    /// <summary>
    /// Returns a damage multiplier, where 1 means no crit. A non-positive base rate or a crit
    /// amount below 1 always gives 1. Otherwise the roll of 0..999 is compared with &lt;= against
    /// the level-scaled rate times 1000. A rate of 0.25 therefore accepts rolls 0 to 250.
    /// </summary>
    public float GetCriticalAmt(int level)
    {
        if (critRate <= 0)
            return 1;

        if (critAmt < 1)
            return 1;

        if (UnityEngine.Random.Range(0, 1000) <= GetCriticalRate(level) * 1000)
            return critAmt;
        return 1;

    }
    /// <summary>
    /// Using &lt;= here and &gt;= in the attack getters gives the same result at the threshold
    /// level, because (level - critFactorLevel) is 0 there. The rate has no upper cap, so a large
    /// factor can push it past 1.
    /// </summary>
    public float GetCriticalRate(int level)
    {
        float rate;
        if (level <= critFactorLevel)
            rate = critRate;
        else
            rate = critRate + (level - critFactorLevel) * critFactor;

        return rate;
    }
    public float CritAmt
    {
        get { return critAmt; }
        set { critAmt = value; }
    }
    public float CritFactor
    {
        get { return critFactor; }
        set { critFactor = value; }
    }
    public int CritFactorLevel
    {
        get { return critFactorLevel; }
        set { critFactorLevel = value; }
    }
    public bool CritAll
    {
        get { return critAll; }
        set { critAll = value; }
    }
    

	public float VampireAmt
	{
		get { return vampireAmt; }
		set { vampireAmt = value; }
	}


	/// <summary>
	/// Returns the level-scaled vampire amount with no upper or lower clamp. With base 0.1, factor
	/// 0.02, factor level 2 and level 5, it returns 0.16.
	/// </summary>
	public float GetVampireAmt( int level )
	{
		float rate;
		if (level <= vampireFactorLevel)
			rate = vampireAmt;
		else
			rate = vampireAmt + (level - vampireFactorLevel) * vampireFactor;
		
		return rate;
	}
	
	public float VampireFactor
	{
		get { return vampireFactor; }
		set { vampireFactor = value; }
	}
	public int VampireFactorLevel
	{
		get { return vampireFactorLevel; }
		set { vampireFactorLevel = value; }
	}
	public bool VampireAll
	{
		get { return vampireAll; }
		set { vampireAll = value; }
	}
	
	
	
	
	public float SputteringAmt
	{
		get { return sputteringAmt; }
		set { sputteringAmt = value; }
	}
	/// <summary>
	/// The early returns test only the base amount, before any level scaling. A base of 0 or less
	/// gives 0, and a base of 1 or more gives 1. Only a base strictly between 0 and 1 is scaled,
	/// and Math.Min caps that result at 1.
	/// </summary>
	public float GetSputteringAmt( int level )
	{
        if (SputteringAmt <= 0) return 0;
        if (SputteringAmt >= 1) return 1; 
		if (level >= sputteringFactorLevel)
			return Math.Min(1, sputteringAmt + (level - sputteringFactorLevel) * sputteringFactor);
		return sputteringAmt;
	}
	
	public float SputteringFactor
	{
		get { return sputteringFactor; }
		set { sputteringFactor = value; }
	}
	public int SputteringFactorLevel
	{
		get { return sputteringFactorLevel; }
		set { sputteringFactorLevel = value; }
	}
	public bool SputteringAll
	{
		get { return sputteringAll; }
		set { sputteringAll = value; }
	}
	
	
	
	
    public float DodgeRate
    {
        get { return dodgeRate; }
        set { dodgeRate = value; }
    }
    public float DodgeAmt
    {
        get { return dodgeAmt; }
        set { dodgeAmt = value; }
    }
    /// <summary>
    /// Uses a strict &lt; against the chance times 1000, so a chance of 0.3 accepts rolls 0..299,
    /// exactly 300 of 1000. A chance of 0 or less never dodges, and 1 or more always does.
    /// </summary>
    public bool Dodge( int level )
    {
        float amt = GetDodgeAmt(level);

        if (UnityEngine.Random.Range(0, 1000) < (amt * 1000))
            return true;
        return false;
    }
	
	public float GetDodgeAmt( int level )
	{
        float rate;
        if (level <= dodgeFactorLevel)
            rate = dodgeRate;
        else
            rate = dodgeRate + (level - dodgeFactorLevel) * dodgeFactor;

        return rate;
	}
    public float DodgeFactor
    {
        get { return dodgeFactor; }
        set { dodgeFactor = value; }
    }
    public int DodgeFactorLevel
    {
        get { return dodgeFactorLevel; }
        set { dodgeFactorLevel = value; }
    }
    public bool DodgeAll
    {
        get { return dodgeAll; }
        set { dodgeAll = value; }
    }
    public int AttackSuperimposedAmt
    {
        get { return attackSuperimposedAmt; }
        set { attackSuperimposedAmt = value; }
    }
    public int GetAttackSuperimposedAmt(int level)
    {
        if (level >= attackSuperimposedFactorLevel)
            return attackSuperimposedAmt + (level - attackSuperimposedFactorLevel) * attackSuperimposedFactor;
        return attackSuperimposedAmt;
    }
    public int AttackSuperimposedFactor
    {
        get { return attackSuperimposedFactor; }
        set { attackSuperimposedFactor = value; }
    }
    public int AttackSuperimposedFactorLevel
    {
        get { return attackSuperimposedFactorLevel; }
        set { attackSuperimposedFactorLevel = value; }
    }
    public float HealAmt
    {
        get { return healAmt; }
        set { healAmt = value; }
    }
    /// <summary>
    /// The float result is cast to int, which truncates toward zero. A scaled heal of 12.9 returns
    /// 12.
    /// </summary>
    public int GetHealAmt(int level)
    {
        if (level >= healFactorLevel)
            return (int)(HealAmt + (level - healFactorLevel) * healFactor);
        return (int)HealAmt;
    }
    public float HealFactor
    {
        get { return healFactor; }
        set { healFactor = value; }
    }
    public int HealFactorLevel
    {
        get { return healFactorLevel; }
        set { healFactorLevel = value; }
    }
    public bool HealAll
    {
        get { return healAll; }
        set { healAll = value; }
    }
    public int AttackPlusAmt
    {
        get { return attackPlusAmt; }
        set { attackPlusAmt = value; }
    }
    public int GetAttackPlusAmt(int level)
    {
        if (level >= attackPlusFactorLevel)
            return attackPlusAmt + (level - attackPlusFactorLevel) * attackPlusFactor;
        return attackPlusAmt;
    }
    public int AttackPlusFactor
    {
        get { return attackPlusFactor; }
        set { attackPlusFactor = value; }
    }
    public int AttackPlusFactorLevel
    {
        get { return attackPlusFactorLevel; }
        set { attackPlusFactorLevel = value; }
    }
    public float ProtectionPercent
    {
        get { return protectionPercent; }
        set { protectionPercent = value; }
    }
    public float ProtectionFactor
    {
        get { return protectionFactor; }
        set { protectionFactor = value; }
    }
    public int ProtectionFactorLevel
    {
        get { return protectionFactorLevel; }
        set { protectionFactorLevel = value; }
    }

    /// <summary>
    /// This reads the ProtectionFactor property rather than the field, but that property just
    /// returns the field. The result is not clamped to any percentage range.
    /// </summary>
    public float GetProtectionAmt(int level)
    {
        if (level >= protectionFactorLevel)
            return protectionPercent + (level - protectionFactorLevel) * ProtectionFactor;
        return protectionPercent;
    }

    public bool ProtectionAll
    {
        get { return protectionAll; }
        set { protectionAll = value; }
    }
}
