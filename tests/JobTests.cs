/*
 * Each test starts from GameTest's fresh menu state and presets saved values through
 * PreferenceManager or StoreRecord where it needs them. It then drives the game only with
 * Program.Execute command strings: button handlers, "wait" for simulated seconds, "key" and
 * "axis". Finally it checks the texts of named objects, which objects are active, saved values and
 * printed lines such as "[sound] click". The tests share static engine and preference state, which
 * is why they run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job in shared/JOBS.md, in its order.
public class JobTests : GameTest
{
	[Fact]
	public void MainMenuShowsSavedCashAndOpensPanels()
	{
		PreferenceManager.PlayerCash = 250;
		PreferenceManager.PlayerXp = 7;
		PreferenceManager.SoundEnabled = true;
		string next = Run("wait 0.02", "MainMenu.OnNextClicked");
		// The prefs were set before the first frame, and the menu texts must show those saved
		// values, 250 and 7.
		Assert.Equal(("250", "7"), (Text("MenuCash"), Text("MenuXP")));
		Assert.Contains("[interstitial ad]", next);
		Assert.Contains("[sound] click", next);
		Assert.True(Active("Mode"));
		Assert.False(Active("MainMenu"));
		Do("Mode.hide", "MainMenu.OnSettingsClicked");
		Assert.True(Active("Settings"));
		string links = Run("Settings.close", "MainMenu.OnRateUsClicked", "MainMenu.OnMoreGamesClicked");
		// Count splits on the given text, so the rate-us and more-games links must each print that
		// store prefix, giving 2.
		Assert.Equal(2, Count(links, "[open url] https://play.google.com/store/apps/"));
		Assert.False(Program.Execute("MainMenu.OnExitClicked"));
	}

	[Fact]
	public void SettingsSaveTogglesAndSetMusicVolume()
	{
		PreferenceManager.SoundEnabled = true;
		Do("MainMenu.OnSettingsClicked");
		// Sound was saved as on and music was never set, so the panel opens with SoundToggle on
		// and MusicToggle off.
		Assert.True(Get<Toggle>("SoundToggle").isOn);
		Assert.False(Get<Toggle>("MusicToggle").isOn);
		Do("MusicToggle.isOn true");
		Assert.True(PreferenceManager.MusicEnabled);
		Assert.Equal(0.4f, Get<AudioSource>("Music").volume);
		Do("SoundToggle.isOn false", "MusicToggle.isOn false");
		Assert.False(PreferenceManager.SoundEnabled);
		// Turning music off drops the Music source to volume 0. With sound off, closing the panel
		// prints no click sound.
		Assert.Equal(0f, Get<AudioSource>("Music").volume);
		Assert.DoesNotContain("[sound] click", Run("Settings.close"));
		Assert.True(Active("MainMenu"));
	}

	[Fact]
	public void QuitPanelOpensLinksClosesAndQuits()
	{
		Do("Quit.open");
		Assert.True(Active("Quit"));
		Assert.Equal(3, Count(Run("Quit.game1", "Quit.game2", "Quit.game3"), "[open url]"));
		Assert.Contains("[interstitial ad]", Run("Quit.close"));
		Assert.True(Active("MainMenu"));
		Assert.False(Active("Quit"));
		Assert.False(Program.Execute("Quit.OnYesClicked"));
	}

	[Fact]
	public void GunStoreBuysEquipsAndGoesOn()
	{
		PreferenceManager.PlayerCash = 600;
		Do("MainMenu.OnStoreClicked");
		// With nothing bought, the store opens on Gun1, which is already equipped and priced at
		// 100.
		Assert.True(Active("Gun1") && !Active("Gun2") && Active("EquippedButton"));
		Assert.Equal("100", Text("GunPrice"));
		Do("Guns.indexerplusplus");
		Assert.True(Active("Gun2") && !Active("Gun1") && Active("BuyButton"));
		Assert.Equal("500", Text("GunPrice"));
		Do("Guns.BuyButtonFunc");
		// Buying Gun2 for 500 leaves 600 − 500 = 100 and records AK47Bought as 1. Equipping then
		// stores index 2 in EquipedGun.
		Assert.Equal((100, 1), (PreferenceManager.PlayerCash, StoreRecord.AK47Bought));
		Assert.True(Active("EquipButton"));
		Do("Guns.EquipButtonFunc");
		Assert.Equal(2, StoreRecord.EquipedGun);
		Assert.True(Active("EquippedButton"));
		Do("Guns.indexerminusminus");
		Assert.True(Active("Gun1") && Active("EquipButton"));
		Do("Guns.nextButton");
		Assert.True(Active("Mode"));
		Do("Guns.BackButton");
		// BackButton leaves a "MainMenu(Clone)" object active and no object named Guns at all, not
		// merely a hidden one.
		Assert.True(Active("MainMenu(Clone)"));
		Assert.DoesNotContain(Engine.Objects, o => o.name == "Guns");
	}

	[Fact]
	public void ConsumablesPurchaseTakesTotalAndAddsCounts()
	{
		PreferenceManager.PlayerCash = 200;
		Do("MainMenu.OnStoreClicked", "Consumables.Generadepurchase", "Consumables.Generadepurchase", "Consumables.medicalpurchase");
		// Two grenades and one medkit total 150 before anything is paid. Purchase then leaves 200
		// − 150 = 50 and resets the total to 0.
		Assert.Equal(("2", "1", "150"), (Text("GrenadeCount"), Text("MedkitCount"), Text("TotalPayment")));
		Do("Consumables.purchase");
		Assert.Equal((50, 2, 1), (PreferenceManager.PlayerCash, PreferenceManager.GrenadeCount, PreferenceManager.MediPackCount));
		Assert.Equal("0", Text("TotalPayment"));
	}

	[Fact]
	public void StorePanelOpensAndClosesBackToMenu()
	{
		Do("MainMenu.OnStoreClicked");
		Assert.True(Active("Store") && !Active("MainMenu"));
		Do("Store.close");
		Assert.True(Active("MainMenu") && !Active("Store"));
	}

	[Fact]
	public void KeyDKeepsSavedDataInMenuStoreAndPlay()
	{
		PreferenceManager.PlayerCash = 300;
		Do("key D", "MainMenu.OnStoreClicked", "key D", "Store.close");
		Play(1);
		Do("key D");
		// Pressing D in the menu, the store and the game must all leave the saved cash of 300
		// unchanged.
		Assert.Equal(300, PreferenceManager.PlayerCash);
	}

	[Fact]
	public void FreeCoinsAddTheRewardAfterTheAd()
	{
		Assert.Contains("[unity ad] rewardedVideo", Run("FreeCoins.Btn_GetFreeCoins"));
		// Cash starts at 0 after DeleteAll, so the whole 100 comes from the rewarded video.
		Assert.Equal(100, PreferenceManager.PlayerCash);
	}

	[Fact]
	public void ModeSelectionOpensClassicListOrPlayWithEquippedGun()
	{
		StoreRecord.F2000Bought = 1;
		// Gun 3 is marked as bought and equipped, so the timed game must show the F2000 with a
		// 30/30 magazine.
		StoreRecord.EquipedGun = 3;
		Do("MainMenu.OnNextClicked", "Mode.OnClassicClicked");
		Assert.True(Active("ClassicMode"));
		Do("ClassicMode.close", "Mode.hide");
		Assert.True(Active("MainMenu") && !Active("Mode"));
		Do("MainMenu.OnNextClicked", "Mode.OnTimeClicked");
		Assert.True(Active("Loading"));
		Do("wait 2.1");
		Assert.Equal(GC.GameMode.Timed, GC.selectedMode);
		Assert.True(Active("Timer") && Active("F2000"));
		Assert.Equal("30/30", Text("Bullets"));
	}

	[Fact]
	public void ClassicListShowsLevelPagesAndPlays()
	{
		PreferenceManager.OpenedLevel = 3;
		Do("MainMenu.OnNextClicked", "Mode.OnClassicClicked", "ClassicMode.button 3");
		// With OpenedLevel 3, button 3 selects level 3. CURRENT_LEVEL becomes 3, and the panel
		// shows a reward of 60, 4 enemies per wave and 8 in total.
		Assert.Equal(("60", "4", "8"), (Text("Reward"), Text("EnemiesPerWave"), Text("TotalEnemies")));
		Assert.True(Active("PlayNow"));
		Assert.Equal(3, GC.CURRENT_LEVEL);
		Do("ClassicMode.nextPage");
		Assert.True(Active("Page2") && !Active("Page1"));
		// From Page2, two more clicks still leave Page3 active, and one backPage returns to Page2.
		Do("ClassicMode.nextPage", "ClassicMode.nextPage");
		Assert.True(Active("Page3"));
		Do("ClassicMode.backPage");
		Assert.True(Active("Page2"));
		Do("ClassicMode.playNow");
		Assert.True(Active("Loading") && !Active("ClassicMode"));
	}

	[Fact]
	public void LoadingCyclesSpinnerInOrderAndLoadsGameAfterTwoSeconds()
	{
		Do("Loading.open");
		List<string> frames = new List<string>();
		for (int i = 0; i < 50; i++)
		{
			string sprite = Get<SpriteRenderer>("LoadingSpinner").sprite.name;
			// Fifty frames of 0.02 s cover the first second. A sprite name is recorded only when
			// it differs from the last one recorded.
			if (frames.LastOrDefault() != sprite) frames.Add(sprite);
			Do("wait 0.02");
		}
		Assert.Equal(new[] { "Spinner2", "Spinner3", "Spinner1", "Spinner2" }, frames);
		Do("wait 0.9");
		// After 1.0 + 0.9 = 1.9 s there is no Player yet. At 2.1 s the game scene has loaded.
		Assert.False(Active("Player"));
		Do("wait 0.2");
		Assert.True(Active("Player"));
	}

	[Fact]
	public void ClassicLevelOneIsPlayedToLevelComplete()
	{
		Play(1);
		Assert.Equal("3", Text("TotalEnemies"));
		Assert.True(Active("TotalEnemiesBar"));
		// Play already waited the 2.1 s load, and 7 more seconds let all three level 1 enemies
		// appear before firing starts.
		Do("wait 7");
		Assert.Equal(3, Enemies.Length);
		FireUntil(3);
		Assert.Equal("3", Text("KillCount"));
		Assert.True(Active("LevelComplete"));
		// Cash rises from 0 to 25 for level 1, and level 2 is opened.
		Assert.Equal((25, 2), (PreferenceManager.PlayerCash, PreferenceManager.OpenedLevel));
	}

	[Fact]
	public void LevelCompleteWalksToNextLevelRetriesAndGoesToMenu()
	{
		PreferenceManager.SoundEnabled = true;
		Play(1);
		Do("wait 7");
		FireUntil(3);
		Assert.Contains("[sound] footsteps", Run("LevelComplete.OnNextClicked"));
		// While the player walks to the next level, the HUD and the LevelComplete panel are
		// hidden. After 5.5 s the HUD is back, with the player at z 40 and level 2's total of 6.
		Assert.False(Active("HUD") || Active("LevelComplete"));
		Do("wait 5.5");
		Assert.True(Active("HUD"));
		Assert.Equal(40, Get<Transform>("Player").position.z, 2);
		Assert.Equal("6", Text("TotalEnemies"));
		Do("wait 1.5");
		Assert.Equal(3, Enemies.Length);
		Do("LevelComplete.OnRetryClicked", "wait 0.02");
		// Retry keeps the player at the level 2 spot, z 40, and clears the enemies within one
		// frame.
		Assert.Equal(40, Get<Transform>("Player").position.z, 2);
		Assert.Empty(Enemies);
		Do("LevelComplete.OnMenuClicked");
		Assert.True(Active("MainMenu"));
	}

	[Fact]
	public void TimedModeCountsDownToLevelOver()
	{
		Do("MainMenu.OnNextClicked", "Mode.OnTimeClicked", "wait 3.1");
		// The 2.1 s load leaves about one second of play, so the middle timer field reads in the
		// fifties. The next 59 s run the time out.
		Assert.Matches(@"^00 : 5\d : \d\d$", Text("Timer"));
		Assert.False(Active("TotalEnemiesBar"));
		Do("wait 59");
		Assert.True(Active("LevelOver"));
		Assert.Equal(0f, Time.timeScale);
		Do("LevelOver.OnRetryClicked", "wait 2.5");
		// Level over stops time with timeScale 0. The timer reaching 57 within 2.5 s after Retry
		// shows that time runs again.
		Assert.StartsWith("00 : 57 : ", Text("Timer"));
	}

	[Fact]
	public void SurvivalSendsWavesOfFive()
	{
		Do("MainMenu.OnNextClicked", "Mode.OnSurvivalClicked", "wait 9");
		Assert.Equal(5, Enemies.Length);
		Assert.False(Active("TotalEnemiesBar"));
		FireUntil(5);
		// After five kills in survival, another five enemies are present and no LevelComplete
		// panel appears.
		Assert.Equal(5, Enemies.Length);
		Assert.False(Active("LevelComplete"));
	}

	[Fact]
	public void DragAndMouseTurnTheCameraWithinPitchLimits()
	{
		Play(1);
		Transform view = Get<Transform>("GameCamera");
		Do("Player.OnBeginDrag 0,0", "Player.OnDrag 30,20", "Player.OnEndDrag 30,20");
		// A drag of (30, 20) fits 0.3° per pixel: yaw grows by 30 × 0.3 = 9°, and pitch changes by
		// −20 × 0.3 = −6°, read back as 354 because euler angles lie in 0 to 360.
		Assert.Equal(354, view.eulerAngles.x, 1);
		Assert.Equal(9, view.eulerAngles.y, 1);
		Do("Player.OnBeginDrag 0,0", "Player.OnDrag 0,1000", "Player.OnEndDrag 0,1000");
		// The 1000-pixel drag would go far past the limit, so pitch stops at 300, that is −60°.
		Assert.Equal(300, view.eulerAngles.x, 1);
		Do("Player.useMouse true", "axis Mouse X 2");
		// With the mouse in use, a Mouse X axis of 2 adds 30° of yaw, from 9 to 39.
		Assert.Equal(39, view.eulerAngles.y, 1);
	}

	[Fact]
	public void ShotsHitBodyAndHeadAndAnEmptyGunReloads()
	{
		PreferenceManager.SoundEnabled = true;
		Play(1);
		Do("wait 7");
		string body = Run("Player.OnFireDown", "Player.OnFireUp", "wait 0.3");
		// One shot uses one of 12 rounds and leaves an enemy at health 50, with a blood effect
		// spawned.
		Assert.Equal("11/12", Text("Bullets"));
		Assert.Contains(Enemies, e => e.GetComponent<EnemyScript>().health == 50);
		Assert.Contains("[sound] enemy dies", body);
		Assert.True(Active("Blood(Clone)"));
		// Dragging 19 pixels raises the aim by about 19 × 0.3 = 5.7°, so the next shot must hit a
		// head.
		Assert.Contains("[sound] headshot", Run("Player.OnBeginDrag 0,0", "Player.OnDrag 0,19", "Player.OnEndDrag 0,19", "Player.OnFireDown", "Player.OnFireUp"));
		Do("Player.OnReloadClicked", "wait 1.3");
		Assert.Equal("12/12", Text("Bullets"));
		Do("Player.OnFireDown");
		WaitUntil(() => Text("Bullets") == "0/12");
		Do("Player.OnFireUp");
		HashSet<bool> prompt = new HashSet<bool>();
		// Over 30 frames (0.6 s), the Reload prompt must be seen both shown and hidden, so it
		// blinks while the gun is empty. One second later the gun has refilled on its own and the
		// prompt is off.
		for (int i = 0; i < 30; i++, Do("wait 0.02")) prompt.Add(Get<Text>("Reload").enabled);
		Assert.Equal(2, prompt.Count);
		Do("wait 1");
		Assert.Equal("12/12", Text("Bullets"));
		Assert.False(Get<Text>("Reload").enabled);
	}

	[Fact]
	public void SwitchWeaponActivatesNextBoughtGunAndStoreShowsItEquipped()
	{
		StoreRecord.AK47Bought = StoreRecord.L96A1Bought = 1;
		StoreRecord.EquipedGun = 2;
		Play(1);
		Assert.True(Active("AK47"));
		Do("Player.SwapFun");
		// With AK47 equipped as gun 2 and L96A1 bought, SwapFun moves to L96A1. The store then
		// shows Gun4 as equipped, so the swap also changes the equipped gun.
		Assert.True(Active("L96A1") && !Active("AK47"));
		Do("PausePanel.OnMenuClicked", "MainMenu.OnStoreClicked", "Guns.indexerplusplus", "Guns.indexerplusplus", "Guns.indexerplusplus");
		Assert.True(Active("Gun4") && Active("EquippedButton"));
	}

	[Fact]
	public void SniperZoomNarrowsTheFieldOfView()
	{
		StoreRecord.L96A1Bought = 1;
		StoreRecord.EquipedGun = 4;
		Play(1);
		Assert.True(Active("ZoomBar"));
		Do("ZoomBar.value 1");
		// ZoomBar values 1 and 0.5 give fields of view 20 and 40, two points that fit 60 − 40 ×
		// value.
		Assert.Equal(20f, Get<Camera>("GameCamera").fieldOfView);
		Do("ZoomBar.value 0.5");
		Assert.Equal(40f, Get<Camera>("GameCamera").fieldOfView);
	}

	[Fact]
	public void PauseStopsTimeUntilResume()
	{
		Do("MainMenu.OnNextClicked", "Mode.OnTimeClicked", "wait 4", "Player.OnFireDown", "Player.OnFireUp", "wait 0.3", "Player.OnReloadClicked");
		// After one shot (11/12) a reload is started, and pausing then shows a video ad.
		Assert.Contains("[unity ad] video", Run("HUD.OnPauseClicked"));
		Assert.True(Active("PausePanel"));
		string timer = Text("Timer");
		Vector3 enemy = Enemies[0].transform.position;
		Do("wait 1.5");
		// During 1.5 paused seconds, the timer, the first enemy's position and the unfinished
		// reload all stay the same.
		Assert.Equal((timer, enemy, "11/12"), (Text("Timer"), Enemies[0].transform.position, Text("Bullets")));
		Do("PausePanel.OnResumeClicked", "wait 1.2");
		Assert.False(Active("PausePanel"));
		Assert.NotEqual(timer, Text("Timer"));
		// After resuming, 1.2 s is enough for the timer to move and the reload to finish at 12/12.
		Assert.Equal("12/12", Text("Bullets"));
		Assert.Contains("[interstitial ad]", Run("PausePanel.OnRetryClicked", "wait 0.1"));
		// Retry shows an interstitial ad and restarts the timer, which reads 00 : 59 after 0.1 s.
		Assert.Matches(@"^00 : 59 : \d\d$", Text("Timer"));
		Do("PausePanel.OnMenuClicked");
		Assert.True(Active("MainMenu"));
	}

	[Fact]
	public void EnemiesHurtThePlayerUntilGameOver()
	{
		PreferenceManager.SoundEnabled = true;
		Play(1);
		Do("wait 9");
		// By 9 s, the level 1 enemies have already hurt the player.
		Assert.True(Get<Slider>("Health").value < 100);
		Do("Player.TakeDamage 10");
		// A hit of 10 sets the damage overlay's alpha to 0.1.
		Assert.Equal(0.1f, Get<Image>("Damage").color.a, 3);
		string end = Run("Player.TakeDamage 100");
		Assert.True(Active("LevelOver"));
		Assert.Contains("[sound] mission lost", end);
		Assert.Contains("[unity ad] video", end);
		// A further 100 ends the game: LevelOver opens with the mission-lost sound and a video ad,
		// and the player script is disabled, so health stays frozen over the next 5 s.
		Assert.False(Get<PlayerControlScript>("Player").enabled);
		float health = Get<Slider>("Health").value;
		Do("wait 5");
		Assert.Equal(health, Get<Slider>("Health").value);
		Do("LevelOver.OnRetryClicked", "wait 0.02");
		// Retry brings the HUD back within one frame, and Menu then returns to the main menu.
		Assert.True(Active("HUD") && !Active("LevelOver"));
		Do("LevelOver.OnMenuClicked");
		Assert.True(Active("MainMenu"));
	}
}
