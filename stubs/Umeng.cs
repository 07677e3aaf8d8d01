// Stand-in for Umeng analytics (not Umeng's code): prints each event instead of sending it.
using UnityEngine;

namespace Umeng
{
	public class GA
	{
		public enum BonusSource
		{
			Source2 = 2
		}

		public static void FailLevel(string level)
		{
			Debug.Log("GA FailLevel " + level);
		}

		public static void FinishLevel(string level)
		{
			Debug.Log("GA FinishLevel " + level);
		}

		public static void Use(string item, int amount, double price)
		{
			Debug.Log("GA Use " + item + " " + amount + " " + price);
		}

		public static void Bonus(double coin, BonusSource source)
		{
			Debug.Log("GA Bonus " + coin + " " + source);
		}
	}
}
