// Jobs 17-20, 22-24: windows, purchases, hero, widgets, PureMVC.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;
using static Scenes;

public class PartsTests
{
	const string W = WindowPath;
	static readonly string NL = Environment.NewLine;

	/// <summary>
	/// Captures the console output of one action and restores the writer even if the action throws.
	/// </summary>
	static string Out(Action a)
	{
		TextWriter o = Console.Out;
		StringWriter s = new StringWriter();
		Console.SetOut(s);
		try { a(); } finally { Console.SetOut(o); }
		return s.ToString();
	}

	static int Corns => UserManager.GetInstance().Corns;

	/// <summary>
	/// Compares all three floats exactly, so a view counts as shown only at the origin.
	/// </summary>
	static bool Shown(string v) => Find("UIRoot/" + v).transform.localPosition.Equals(new Vector3(0, 0, 0));

	/// <summary>
	/// A warning scales OK to zero and labels NO as OK. Confirming a coin purchase opens the shop.
	/// Confirming a review request pays 2000 coins, marks the review as notified, opens the store
	/// page and closes the window.
	/// </summary>
	[Fact]
	public void Job17_WarningConfirmAndReviewWindows()
	{
		Game();
		MessageWindow m = MessageWindow.GetInstance();
		m.ShowWarning("Hi");
		Assert.Equal("Hi", Text(W + "Message-Label"));
		Assert.Equal(new Vector3(0, 0, 0), Find(W + "OKButton").transform.localScale);
		Assert.Equal("OK", Text(W + "NOButton/Label"));
		m.ShowMessage("Coins", "Buy?", MessageWindow.MESSAGE_WINDOW_BUY_CORNS_CONFIRM);
		Run("click " + W + "OKButton");
		Assert.True(Shown("Shop-View") && !Shown("MainMenu-View"));
		m.ShowMessage("Review", "Rate us", MessageWindow.MESSAGE_WINDOW_CUSTOMER_REVIEW);
		string o = Out(() => Run("click " + W + "OKButton", "frames 1"));
		Assert.Equal(2000, Corns);
		Assert.True(UserManager.GetInstance().NotifiedForReview);
		Assert.Contains("OpenURL market://details?id=com.example.DestroyTheTemple", o);
		Assert.Contains("GA Bonus 2000", o);
		Assert.Null(Find(W));
	}

	/// <summary>
	/// A new window replaces the open one: the warning replaces the new-game confirm. The next
	/// window gets its OK scale and NO label back, and the gold-coin window is then the only child.
	/// </summary>
	[Fact]
	public void OneWindowAtATimeEachWithItsOwnButtons()
	{
		Game();
		MessageWindow m = MessageWindow.GetInstance();
		Transform t = m.transform;
		Run("click UIRoot/MainMenu-View/NewGame-Button");
		m.ShowWarning("W");
		Run("frames 1", "click " + W + "OKButton");
		Assert.True(Shown("MainMenu-View"));
		m.ShowMessage("T", "M", MessageWindow.MESSAGE_WINDOW_BUY_CORNS_CONFIRM);
		Run("frames 1");
		Assert.Equal(1, t.childCount);
		Assert.Equal(new Vector3(1, 1, 1), Find(W + "OKButton").transform.localScale);
		Assert.Equal("NO", Text(W + "NOButton/Label"));
		m.PurchaseGoldCorns();
		Run("frames 1");
		Assert.Equal("GoldCornsWindow(Clone)", t.GetChild(0).name);
		Assert.Equal(1, t.childCount);
		Run("click UIRoot/MessageWindow/GoldCornsWindow(Clone)/Close-Button");
		Assert.False(m.IsMessageWindowOn());
	}

	/// <summary>
	/// The copy shows the given text and reports a buy wait until it is hidden.
	/// </summary>
	[Fact]
	public void Job18_WaitingWindowShowsAndHides()
	{
		Game();
		WaitingWindow w = WaitingWindow.GetInstance();
		w.DisplayWaitingWindow("Connecting", WaitingWindow.WAITING_BUY_PRODUCT, 60);
		Run("frames 5");
		Assert.Equal("Connecting", Text("Waiting(Clone)/WaitingLabel"));
		Assert.True(w.IsWaitingBuy() && !w.IsWaitingRequestProductInfo());
		w.HideWaitingWindow();
		Run("frames 1");
		Assert.Null(Find("Waiting(Clone)"));
	}

	/// <summary>
	/// Hiding keeps the wait type, while a zero timeout removes the window and clears the type; two
	/// displays in a row leave a single copy.
	/// </summary>
	[Fact]
	public void WaitingTimeoutClearsEventHideKeepsIt()
	{
		Game();
		WaitingWindow w = WaitingWindow.GetInstance();
		w.DisplayWaitingWindow("A", WaitingWindow.WAITING_BUY_PRODUCT, 0);
		w.HideWaitingWindow();
		System.Threading.Thread.Sleep(5);
		Run("frames 2");
		Assert.True(w.IsWaitingBuy());
		w.DisplayWaitingWindow("B", 1, 60);
		w.DisplayWaitingWindow("C", 1, 60);
		Run("frames 1");
		Assert.Single(Scene.Roots(), r => r.name == "Waiting(Clone)");
		w.DisplayWaitingWindow("D", 1, 0);
		Assert.True(w.IsWaitingRequestProductInfo());
		System.Threading.Thread.Sleep(5);
		Run("frames 2");
		Assert.Null(Find("Waiting(Clone)"));
		Assert.False(w.IsWaitingRequestProductInfo() || w.IsWaitingBuy());
	}

	/// <summary>
	/// An unpaid Android purchase shows the cancel result and pays nothing. A paid one credits 2000
	/// coins only after OnPurchaseResponse, and logInfo lists the newest entry first.
	/// </summary>
	[Fact]
	public void Job19_AndroidPluginCoins()
	{
		Game();
		AndroidPurchases.purchases.Clear();
		Run("send IABConnection Buy2000Corns");
		Assert.Equal("Purchase failed: RESULT_USER_CANCELED", Text(W + "Message-Label"));
		Assert.Equal(0, Corns);
		AndroidPurchases.PayNextPurchase();
		Run("send IABConnection Buy2000Corns", "send MyUnityGameObjectReceiver OnPurchaseResponse {\"productId\":\"dt_x\"}");
		Assert.Equal(2000, Corns);
		Assert.Equal("dt_x", AndroidPurchases.purchases["dt_x"].productId);
		Assert.Equal("OnPurchaseResponse: {\"productId\":\"dt_x\"}" + NL + "OnRequestPurchaseResponse: RESULT_OK" + NL
			+ "OnRequestPurchaseResponse: RESULT_USER_CANCELED" + NL, Get<MyUnityGameObjectReceiver>("MyUnityGameObjectReceiver").logInfo);
	}

	/// <summary>
	/// Startup queries seven SKUs. An unpaid buy pays nothing. After PayNextPurchase the purchase
	/// is recorded, so the consume that follows succeeds, is logged and credits 2000.
	/// </summary>
	[Fact]
	public void Job20_GooglePlayCoins()
	{
		string o = Out(Game);
		Assert.Contains("total purchases: 0, total skus: 7", o);
		Assert.Contains("sku[6].productId=dt_99999coins", o);
		IAPConnection.GetInstance().Buy2000Corns();
		Assert.Equal("Purchase failed: ", Text(W + "Message-Label"));
		Assert.Equal(0, Corns);
		GoogleIAB.PayNextPurchase();
		o = Out(IAPConnection.GetInstance().Buy2000Corns);
		Assert.Equal(2000, Corns);
		Assert.Contains("consumePurchaseSucceededEvent: GooglePurchase dt_2000coins", o);
	}

	/// <summary>
	/// A RESULT_OK with no purchase under way only reports it. Each product is then bought once per
	/// plugin, so the total grows twice each pass (2000, 4000, 9000, 14000, ...). The Google side
	/// is called by reflection, so IAPConnection must keep public methods named Buy&lt;n&gt;Corns.
	/// </summary>
	[Fact]
	public void EachProductPaysBothPluginsUnknownOkWarns()
	{
		Game();
		Run("send MyUnityGameObjectReceiver OnRequestPurchaseResponse RESULT_OK");
		Assert.Equal("Purchased item: [RESULT_OK]", Text(W + "Message-Label"));
		Assert.Equal(0, Corns);
		int total = 0;
		foreach (int n in new int[] { 2000, 5000, 12000, 21000, 32000, 45000, 99999 })
		{
			AndroidPurchases.PayNextPurchase();
			Run("send IABConnection Buy" + n + "Corns");
			Assert.Equal(total += n, Corns);
			GoogleIAB.PayNextPurchase();
			string o = Out(() => typeof(IAPConnection).GetMethod("Buy" + n + "Corns").Invoke(IAPConnection.GetInstance(), null));
			Assert.Equal(total += n, Corns);
			Assert.Contains("consumePurchaseSucceededEvent: GooglePurchase dt_" + n + "coins", o);
		}
	}

	/// <summary>
	/// Rounding to three decimals lets float noise such as 0.12000001 still match.
	/// </summary>
	static double[] Figures(HeroVO h, int l)
	{
		return new double[] { h.GetLifeCount(l), h.GetAttackMin(l), h.GetAttackMax(l), h.GetCriticalRate(l), h.GetVampireAmt(l),
			h.GetSputteringAmt(l), h.GetDodgeAmt(l), h.GetAttackSuperimposedAmt(l), h.GetHealAmt(l), h.GetAttackPlusAmt(l),
			h.GetProtectionAmt(l) }.Select(v => Math.Round(v, 3)).ToArray();
	}

	/// <summary>
	/// At level 3, below every factor level of 5, most figures equal their bases. At level 7 they
	/// have grown, e.g. attack min 10 + (7 − 5) × 3 = 16 and critical rate 0.1 + 2 × 0.01 = 0.12.
	/// </summary>
	[Fact]
	public void Job22_HeroFiguresBeforeAndAfterFactorLevel()
	{
		HeroVO h = new HeroVO { LifeBase = 100, LifeFactor = 10, LifeFactorLevel = 5, AttackRangeMin = 10, AttackRangeMax = 20,
			AttackFactor = 3, AttackFactorLevel = 5, CritRate = 0.1f, CritFactor = 0.01f, CritFactorLevel = 5, VampireAmt = 0.2f,
			VampireFactor = 0.1f, VampireFactorLevel = 5, SputteringAmt = 0.5f, SputteringFactor = 0.1f, SputteringFactorLevel = 5,
			DodgeRate = 0.1f, DodgeFactor = 0.1f, DodgeFactorLevel = 5, AttackSuperimposedAmt = 2, AttackSuperimposedFactor = 1,
			AttackSuperimposedFactorLevel = 5, HealAmt = 10, HealFactor = 2, HealFactorLevel = 5, AttackPlusAmt = 4,
			AttackPlusFactor = 2, AttackPlusFactorLevel = 5, ProtectionPercent = 0.1f, ProtectionFactor = 0.05f, ProtectionFactorLevel = 5 };
		Assert.Equal(new double[] { 150, 10, 20, 0.1, 0.2, 0.5, 0.1, 2, 10, 4, 0.1 }, Figures(h, 3));
		Assert.Equal(new double[] { 180, 16, 26, 0.12, 0.4, 0.7, 0.3, 4, 14, 8, 0.2 }, Figures(h, 7));
		Assert.InRange(h.GetAttackDamage(3), 10, 20);
		Assert.InRange(h.GetAttackDamage(7), 16, 26);
	}

	/// <summary>
	/// With factor 5 at level 9, sputtering reads 0 from a base of 0 and 1 from a base of 1. A
	/// critical amount is 1 unless a crit is certain, and then never below 1. A dodge rate of 1
	/// always dodges and 0 never does.
	/// </summary>
	[Fact]
	public void HeroRoundingCapsAndCertainRolls()
	{
		HeroVO h = new HeroVO { LifeBase = 101, HealAmt = 2.5f, HealFactor = 1.5f, SputteringFactor = 5, CritAmt = 2.5f, DodgeRate = 1 };
		Assert.Equal(151, h.GetLifeCount(0));
		Assert.Equal(4, h.GetHealAmt(1));
		Assert.Equal(0, h.GetSputteringAmt(9));
		h.SputteringAmt = 1;
		Assert.Equal(1, h.GetSputteringAmt(9));
		Assert.Equal(1, h.GetCriticalAmt(0));
		h.CritRate = 1;
		Assert.Equal(2.5f, h.GetCriticalAmt(0));
		h.CritAmt = 0.5f;
		Assert.Equal(1, h.GetCriticalAmt(0));
		Assert.True(h.Dodge(0));
		h.DodgeRate = 0;
		Assert.False(h.Dodge(0));
	}

	/// <summary>
	/// Adding 500 coins shows 20 after one frame, while SetNumberIm shows 1000 at once. The about
	/// text scrolls a third of a unit per frame (20 in 60), with the clip range moving the other
	/// way.
	/// </summary>
	[Fact]
	public void Job23_CoinsCountUpAboutScrollsAndBackShowsMenu()
	{
		Game();
		UserManager.GetInstance().AddCorns(500);
		Run("frames 1");
		Assert.Equal("20", Text(GamePath + "Corns-Label"));
		UserManager.GetInstance().AddCorns(500);
		Get<NumberLabel>(GamePath + "Corns-Label").SetNumberIm(1000);
		Run("frames 1");
		Assert.Equal("1000", Text(GamePath + "Corns-Label"));
		UIManager.GetInstance().ShowView(4);
		AutoScrollLabel.GetInstance().ScrollFromStart();
		Run("frames 60");
		Assert.Equal(20, Find("UIRoot/About-View/About-Panel").transform.localPosition.y, 3);
		Assert.Equal(-20, Get<UIPanel>("UIRoot/About-View/About-Panel").clipRange.y, 3);
		Run("click UIRoot/About-View/Back-Button");
		Assert.True(Shown("MainMenu-View") && !Shown("About-View"));
	}

	/// <summary>
	/// Pairs of frame count and expected text while counting from 0 to 1000. Steps are 20 up to
	/// 700, 10 up to 850, 4 up to 990, then 1; e.g. 35 × 20 = 700 and 710 + 14 × 10 = 850. Counting
	/// down starts with a step of 20.
	/// </summary>
	[Fact]
	public void NumberLabelStepSizesAtGapBounds()
	{
		Game();
		UserManager.GetInstance().AddCorns(1000);
		int[] at = { 35, 700, 1, 710, 14, 850, 1, 854, 34, 990, 1, 991, 9, 1000, 5, 1000 };
		for (int i = 0; i < at.Length; i += 2)
		{
			Run("frames " + at[i]);
			Assert.Equal(at[i + 1].ToString(), Text(GamePath + "Corns-Label"));
		}
		UserManager.GetInstance().UseCorns(1000);
		Run("frames 1");
		Assert.Equal("980", Text(GamePath + "Corns-Label"));
	}

	/// <summary>
	/// Out-of-range values are ignored. A target 0.009 away is taken at once, and a farther one is
	/// approached 0.01 per frame (0.509 to 0.519). The splash dims red to 0.5 three frames in four.
	/// </summary>
	[Fact]
	public void SliderSnapsIgnoresOutOfRangeSplashEveryFourth()
	{
		Game();
		NumberSlider s = Get<NumberSlider>(GamePath + "Time-Slider");
		UISlider u = Get<UISlider>(GamePath + "Time-Slider");
		s.SetValue(0.5f);
		Run("frames 100");
		s.SetValue(1.5f);
		s.SetValue(-0.1f);
		Run("frames 5");
		Assert.Equal(0.5f, u.sliderValue);
		s.SetValue(0.509f);
		Run("frames 1");
		Assert.Equal(0.509f, u.sliderValue);
		s.SetValue(0.6f);
		Run("frames 1");
		Assert.Equal(0.519, u.sliderValue, 4);
		Assert.Equal(u.sliderValue, Find(GamePath + "Time-Slider/Foreground").transform.localScale.x);
		UISprite sp = Get<UISprite>(GamePath + "ScoreFactor-Sprite");
		Get<ScoreFactorSplash>(GamePath + "ScoreFactor-Sprite").Splash(true);
		foreach (float v in new float[] { .5f, .5f, .5f, 1, .5f, .5f, .5f, 1 })
		{
			Run("frames 1");
			Assert.Equal(v, sp.color.r);
		}
		Get<ScoreFactorSplash>(GamePath + "ScoreFactor-Sprite").Splash(false);
		Run("frames 3");
		Assert.Equal(1, sp.color.r);
	}

	/// <summary>
	/// At a third of a unit per frame, 2400 frames would reach 800, but the scroll stops at 760.
	/// Restarting resets position and clip to 0, and 3 frames give 1.
	/// </summary>
	[Fact]
	public void AboutScrollStopsAt760AndRestarts()
	{
		Game();
		Transform p = Find("UIRoot/About-View/About-Panel").transform;
		UIPanel panel = p.GetComponent<UIPanel>();
		AutoScrollLabel.GetInstance().ScrollFromStart();
		Run("frames 2400");
		Assert.Equal(760, p.localPosition.y);
		Assert.Equal(-760, panel.clipRange.y, 0);
		AutoScrollLabel.GetInstance().ScrollFromStart();
		Assert.Equal(0, p.localPosition.y);
		Assert.Equal(0, panel.clipRange.y);
		Run("frames 3");
		Assert.Equal(1, p.localPosition.y, 3);
	}

	/// <summary>
	/// Observers receive only notifications of their own name, with a missing body or type arriving
	/// as null.
	/// </summary>
	[Fact]
	public void Job24_NotifierReachesObserversOfItsName()
	{
		var got = new List<INotification>();
		Facade.Instance.RegisterObserver("PartsN", n => got.Add(n));
		Facade.Instance.RegisterObserver("PartsOther", n => got.Add(null));
		Notifier s = new Proxy("P");
		s.SendNotification("PartsN");
		s.SendNotification("PartsN", 7);
		s.SendNotification("PartsN", 8, "t");
		Assert.Equal(3, got.Count);
		Assert.True(got.All(n => n.Name == "PartsN"));
		Assert.Equal(new object[] { null, 7, 8 }, got.Select(n => n.Body));
		Assert.Equal(new string[] { null, null, "t" }, got.Select(n => n.Type));
	}

	/// <summary>
	/// The text form separates parts with a plain newline and writes null for missing ones, and a
	/// null proxy name falls back to Proxy.
	/// </summary>
	[Fact]
	public void NotificationTextAndProxyNameFallback()
	{
		Assert.Equal("Notification Name: a\nBody:null\nType:null", new Notification("a").ToString());
		Assert.Equal("Notification Name: a\nBody:5\nType:t", new Notification("a", 5, "t").ToString());
		Assert.Equal("Proxy", new Proxy(null, 3).ProxyName);
		Assert.Equal(3, new Proxy("p", 3).Data);
	}
}
