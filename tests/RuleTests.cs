/*
 * Two xUnit test classes. RuleTests builds on GameTest: it drives the game with named steps passed
 * to Do and Run, including "wait" pauses, then reads the resulting UI and saved state through
 * Active, Text and Get. DataTests calls static helpers and constructors directly, with no game
 * steps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : GameTest
{
	[Fact]
	public void LockedLevelsShowDetailsButCannotBePlayed()
	{
		// With level 2 opened, level 2 can be played. Level 3 still shows its reward, but
		// selecting it keeps both the current and the selected level at 2.
		PreferenceManager.OpenedLevel = 2;
		Do("MainMenu.OnNextClicked", "Mode.OnClassicClicked", "ClassicMode.button 2");
		Assert.True(Active("PlayNow"));
		Do("ClassicMode.button 3");
		Assert.False(Active("PlayNow"));
		Assert.Equal("60", Text("Reward"));
		Assert.Equal((2, 2), (GC.CURRENT_LEVEL, PreferenceManager.SelectedLevel));
	}

	[Fact]
	public void PurchasesNeedEnoughCash()
	{
		// 499 is one below the 500 that ten grenades cost, so neither purchase may go through.
		PreferenceManager.PlayerCash = 499;
		Do("MainMenu.OnStoreClicked", "Guns.indexerplusplus", "Guns.BuyButtonFunc");
		Assert.Equal((499, 0), (PreferenceManager.PlayerCash, StoreRecord.AK47Bought));
		Assert.True(Active("BuyButton"));
		Do(Enumerable.Repeat("Consumables.Generadepurchase", 10).ToArray());
		Do("Consumables.purchase");
		Assert.Equal((499, 0), (PreferenceManager.PlayerCash, PreferenceManager.GrenadeCount));
		Assert.Equal("500", Text("TotalPayment"));
	}

	[Fact]
	public void OnlyTheHighestOpenedLevelUnlocksTheNext()
	{
		// Finishing level 1 while level 3 is opened changes nothing. Only finishing level 3, the
		// highest opened level, raises it to 4. At 27 the game congratulates the player and opens
		// no further level.
		PreferenceManager.OpenedLevel = 3;
		Play(1);
		Do("LevelComplete.show true", "LevelComplete.show false");
		Assert.Equal(3, PreferenceManager.OpenedLevel);
		PreferenceManager.SelectedLevel = 3;
		Do("LevelComplete.show true", "LevelComplete.show false");
		Assert.Equal(4, PreferenceManager.OpenedLevel);
		PreferenceManager.SelectedLevel = PreferenceManager.OpenedLevel = 27;
		Assert.Contains("Congratulations", Run("LevelComplete.show true"));
		Assert.Equal(27, PreferenceManager.OpenedLevel);
	}

	[Fact]
	public void GameOverIsRaisedOnce()
	{
		Play(1);
		Do("Player.TakeDamage 100");
		Assert.True(Active("LevelOver"));
		// After the first game over is dismissed, another lethal hit must not show it again.
		Do("LevelOver.show false", "Player.TakeDamage 100");
		Assert.False(Active("LevelOver"));
	}

	[Fact]
	public void FireCannotCutAReloadShortAndAFullGunDoesNotReload()
	{
		Play(1);
		HashSet<bool> prompt = new HashSet<bool>();
		// This samples the reload prompt over about 0.4 s (20 × 0.02) to show it never appears
		// while the magazine is full.
		for (int i = 0; i < 20; i++, Do("wait 0.02")) prompt.Add(Get<Text>("Reload").enabled);
		Do("Player.OnReloadClicked", "wait 0.3");
		Assert.DoesNotContain(true, prompt);
		Assert.False(Get<Text>("Reload").enabled);
		Do("Player.OnFireDown", "Player.OnFireUp", "wait 0.3");
		PlayerControlScript player = Get<PlayerControlScript>("Player");
		// Fire held during a reload neither shoots nor cancels it. The count stays at 11/12 after
		// 0.5 s and reaches 12/12 after a further 0.6 s.
		player.OnReloadClicked();
		player.OnFireDown();
		Do("wait 0.5");
		Assert.Equal("11/12", Text("Bullets"));
		Do("Player.OnFireUp", "wait 0.6");
		Assert.Equal("12/12", Text("Bullets"));
	}

	[Fact]
	public void SwitchGunStepsToTheNextBoughtGunAndWraps()
	{
		// With these two guns bought, each swap steps 2 then 5, then wraps back to 1.
		StoreRecord.AK47Bought = StoreRecord.M21Bought = 1;
		Play(1);
		List<int> guns = new List<int>();
		for (int i = 0; i < 3; i++, guns.Add(StoreRecord.EquipedGun)) Do("Player.SwapFun");
		Assert.Equal(new[] { 2, 5, 1 }, guns);
		Assert.True(Active("Pistol") && !Active("M21"));
	}

	[Fact]
	public void TimerShowsMinutesSecondsAndHundredths()
	{
		Do("MainMenu.OnNextClicked", "Mode.OnTimeClicked", "wait 2.1", "LevelManager.TimeAttack 75.44");
		Assert.Equal("01 : 15 : 42", Text("Timer"));
	}
}

public class DataTests
{
	[Fact]
	public void ClampAngleWrapsOnceThenClamps()
	{
		// -370 wraps once to -10, which is in range. 100 is not wrapped and is clamped to 60.
		Assert.Equal(-10f, Methods.ClampAngle(-370, -60, 60));
		Assert.Equal(10f, Methods.ClampAngle(370, -360, 360));
		Assert.Equal(60f, Methods.ClampAngle(100, -60, 60));
		Assert.Equal(-60f, Methods.ClampAngle(-100, -60, 60));
	}

	[Fact]
	public void SpriteDataDividesSafelyAndStartsWithDocumentedDefaults()
	{
		// Division by zero yields 0.
		Assert.Equal(0f, SpHelper.Divide(5, 0));
		Assert.Equal(2.5f, SpHelper.Divide(5, 2));
		SpAtlas atlas = new SpAtlas();
		Assert.True(atlas.Dirty && atlas.DefaultTrim && !atlas.AutoUpdate);
		Assert.Equal(1, atlas.DefaultPadSize);
		SpSource source = new SpSource();
		Assert.True(source.Dirty);
		Assert.Equal(SpFlag.JustCreated, source.Flag);
		Assert.Equal((0.5f, 0.5f), (source.CustomPivot.x, source.CustomPivot.y));
	}
}
