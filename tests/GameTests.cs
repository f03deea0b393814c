/*
 * Runs the game levels end to end through the Play base's scripted commands: each test loads a
 * level for one gun via the loading scene, moves game time on with wait commands, then checks
 * scene objects, components, saved keys and the lines the engine printed. Level stops right after
 * its 3.1 s load, and Game waits 2.2 s more before its commands, so the times in each test count
 * from those points. Static members such as END.startCountdown, GunJS.gun_Chosen and
 * playerLife.laptops are read straight from their classes.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game levels project and project_2.</summary>
public class GameTests : Play
{
	[Fact]
	public void TheIntroPlaysThenTheWeaponComesOutWithItsLaptops()
	{
		// Counted from the load, the intro clip plays at 0.02 s, the view and weapon are still
		// hidden at 1.92 s and out by 2.12 s, and END.startCountdown turns true within the 2 s
		// after that.
		Level("deagle");
		Do("wait 0.02");
		Assert.True(Get<Animation>("mainCamera").IsPlaying("animation"));
		Assert.False(On("FPP") || On("gunCamera") || On("aim"));
		Do("wait 1.9");
		Assert.False(On("FPP"));
		Do("wait 0.2");
		Assert.True(On("FPP") && On("gunCamera") && On("aim") && On("deagle") && On("deagleLaptops"));
		Assert.False(On("mp5") || On("mp5Laptops"));
		Assert.Equal("LIFE: 100\nLaptops: 0/5", Get<GUIText>("lifeGui").text);
		Assert.False(END.startCountdown);
		Do("wait 2");
		Assert.True(END.startCountdown);
		NoErrors();
	}

	[Fact]
	public void ExtraWeaponsPlayTheSecondIntroInTheSecondLevel()
	{
		Level("ump");
		Do("wait 0.02");
		Assert.Equal("project_2", Application.loadedLevelName);
		Assert.True(Get<Animation>("mainCamera").IsPlaying("cameraInitialAnimation_2_(extraWeapons)"));
		Do("wait 1.2");
		Assert.False(On("FPP") || END.startCountdown);
		Do("wait 1");
		Assert.True(On("ump") && On("FPP"));
		Assert.False(On("ak47") || On("deagleLaptops"));
		Assert.Equal(32, Get<Camera>("gunCamera").fieldOfView);
		NoErrors();
	}

	[Fact]
	public void TheTriggerFiresAtOnceThenEveryIntervalUntilEmpty()
	{
		// The first shot goes off with the press itself: one round of the deagle's 12 is gone, and
		// the flash, light and one bullet appear; the flash is off again within 0.12 s.
		Game("deagle", "send Gun SetTriggerState true");
		var gun = Get<GunJS>("Gun");
		Assert.Equal(11, gun.bulletCount);
		Assert.True(Get<Renderer>("d_muzzleFlash").enabled);
		Assert.Equal(1, Get<Light>("SpotLight").intensity);
		Assert.Equal(1, Count("bullet(Clone)"));
		Do("wait 0.12");
		Assert.False(Get<Renderer>("d_muzzleFlash").enabled);
		Do("wait 0.88");
		// Four shots by 1 s, the first at 0, put the interval between a quarter and a third of a
		// second. By 4 s all 12 rounds are spent and the empty sound has played. Reload refills to
		// 12 between 0.9 and 1.1 s.
		Assert.Equal(4, Said("sound shotSound"));
		Do("wait 3", "send Gun SetTriggerState false");
		Assert.Equal(0, gun.bulletCount);
		Assert.Equal(12, Said("sound shotSound"));
		Assert.True(Said("sound emptySound") > 0);
		Do("send Gun Reload", "wait 0.9");
		Assert.Equal(0, gun.bulletCount);
		Do("wait 0.2");
		Assert.Equal(12, gun.bulletCount);
		NoErrors();
	}

	[Theory]
	[InlineData("mp5", 40, 0.1)]
	[InlineData("ump", 30, 0.08)]
	[InlineData("ak47", 20, 0.2)]
	public void ShotsLandOnPhysicsSteps(string weapon, int capacity, double interval)
	{
		Game(weapon, "send Gun SetTriggerState true", "wait 1", "send Gun SetTriggerState false");
		// Shots can only fall on fixed steps of 0.02 s, so the interval is counted in whole steps,
		// rounded up; the 1e-3 keeps float noise from pushing an exact quotient past a whole
		// number. For mp5, 0.1 / 0.02 gives 5 steps, and the 50 steps of the 1 s wait allow 1 +
		// 50/6 = 9 to 1 + 50/5 = 11 shots, the first fired on the press.
		int steps = (int)Math.Ceiling(interval / 0.02 - 1e-3);
		Assert.Equal(capacity, Get<GunJS>("Gun").bulletCapacity);
		Assert.InRange(Said("sound shotSound"), 1 + 50 / (steps + 1), 1 + 50 / steps);
	}

	[Fact]
	public void TheShotgunFiresThreePelletsAndTheStw25ABurstOfTwo()
	{
		Game("shotgun", "send Gun SetTriggerState true", "send Gun SetTriggerState false");
		Assert.Equal(3, Count("bulletShotgun(Clone)"));
		Do("wait 0.1");
		Assert.Equal(3, Count("bulletShotgun(Clone)"));
		Do("wait 0.2");
		Assert.Equal(0, Count("bulletShotgun(Clone)"));
		Assert.Equal(11, Get<GunJS>("Gun").bulletCount);
		// One stw25 press gives a burst of two bullets and two shot sounds, leaving 19 rounds.
		Game("stw25", "move zombie aimer", "move enemy aimer", "send Gun SetTriggerState true", "send Gun SetTriggerState false", "wait 0.2");
		Assert.Equal(2, Count("bullet(Clone)"));
		Assert.Equal(2, Said("sound shotSound"));
		Assert.Equal(19, Get<GunJS>("Gun").bulletCount);
	}

	[Fact]
	public void ChangingWeaponsSwapsAfterTheTakeOut()
	{
		// The swap waits for the take-out: at 0.9 s the chosen gun is still the deagle, and by 1.1
		// s the mp5 with its 40-round clip is out.
		Game("deagle", "send Gun changeToMp5", "wait 0.9");
		Assert.Equal("deagle", GunJS.gun_Chosen);
		Do("wait 0.2");
		Assert.Equal("mp5", GunJS.gun_Chosen);
		Assert.True(On("mp5"));
		Assert.False(On("deagle"));
		Assert.Equal(40, Get<GunJS>("Gun").bulletCapacity);
		Do("send Gun changeToDeagle", "wait 1.1");
		Assert.True(On("deagle"));
		Assert.Equal(12, Get<GunJS>("Gun").bulletCapacity);
	}

	[Fact]
	public void SightAimsAfterAMomentAndTheChangeButtonTakesTheAimOff()
	{
		// isAiming only turns true between 0.2 and 0.4 s after the press, and the crosshair then
		// hides. The change button cancels aiming, and a second sight press 0.4 s after the first
		// turns it off again.
		Game("deagle", "press sight", "wait 0.2");
		Assert.False(sight.isAiming);
		Assert.True(Get<Animation>("gunCamera").IsPlaying("inAim"));
		Do("wait 0.2");
		Assert.True(sight.isAiming && sight.walkSpeed);
		Assert.False(On("aim"));
		Do("press change");
		Assert.False(sight.isAiming);
		Assert.True(Get<Animation>("gunCamera").IsPlaying("offAim"));
		Do("press sight", "wait 0.4", "press sight", "wait 0.4");
		Assert.False(sight.isAiming);
		Assert.True(On("aim"));
		Do("set isWalking 1", "wait 0.1");
		Assert.True(Get<Animation>("FPP").IsPlaying("walking"));
		var gun = Get<Animation>("gun");
		Get<aim>("aimer").anim_Aim.length = 0.5f;
		Do("set aimButton 0", "wait 0.02", "set aimButton 1", "wait 0.56");
		Assert.True(gun.IsPlaying("Aiming"));
		Do("wait 1.5");
		Assert.False(gun.isPlaying);
		NoErrors();
	}

	[Fact]
	public void TheShotgunKeepsItsCrosshairWhenAiming()
	{
		Game("shotgun", "press sight", "wait 0.4");
		Assert.True(sight.isAiming);
		Assert.True(On("aim"));
		Assert.True(Get<Animation>("gunCamera").IsPlaying("inAimShotgun"));
	}

	[Fact]
	public void BulletsFlyBleedAndExpire()
	{
		// After three fixed steps the bullet is at z = 3. By 0.18 s it has hit the zombie: one
		// blood effect and 25 damage. A bullet spawned at Limits is gone within two steps, one at
		// the aimer lasts 1.9 to 2.1 s, and an enemy bullet lasts 4.9 to 5.1 s.
		Game("deagle", "send Gun SetTriggerState true", "send Gun SetTriggerState false", "wait 0.06");
		Assert.Equal(3, Obj("bullet(Clone)").transform.position.z, 3);
		Do("wait 0.12");
		Assert.Equal(0, Count("bullet(Clone)"));
		Assert.Equal(1, Count("blood(Clone)"));
		Assert.Equal(75, Get<zombieLife>("zombie").life);
		Do("spawn bullet Limits", "wait 0.04");
		Assert.Equal(0, Count("bullet(Clone)"));
		Do("spawn bullet aimer", "wait 1.9");
		Assert.Equal(1, Count("bullet(Clone)"));
		Do("wait 0.2");
		Assert.Equal(0, Count("bullet(Clone)"));
		Do("spawn balaEnemy bullet_position", "wait 4.9");
		Assert.Equal(1, Count("balaEnemy(Clone)"));
		Do("wait 0.2");
		Assert.Equal(0, Count("balaEnemy(Clone)"));
	}

	[Theory]
	[InlineData("deagle", 75)]
	[InlineData("mp5", 90)]
	[InlineData("shotgun", 0)]
	[InlineData("stw25", 50)]
	[InlineData("ak47", 85)]
	[InlineData("ump", 88)]
	public void EachWeaponDealsItsDamage(string weapon, int life)
	{
		// Each expected value is the enemy's life after one press. If it starts at 100 like the
		// zombie, the shotgun's three pellets take it all and the stw25 burst takes half.
		Game(weapon, "move zombie aimer");
		var enemy = Get<inimigo>("enemy");
		Do("send Gun SetTriggerState true", "send Gun SetTriggerState false", "wait 0.25");
		Assert.Equal(life, enemy.life);
	}

	[Fact]
	public void DeathsLeaveCorpsesThatCountSinkAndGo()
	{
		// Three deagle hits in 0.8 s leave the zombie at 25, and the next kills it by 1.1 s,
		// adding a corpse and one saved kill. The first corpse then stays at y = 0 for about 7.6 s
		// more, sinks below -0.5 over the next 2 s and is removed within a further 2.4 s.
		Game("deagle", "send Gun SetTriggerState true", "wait 0.8");
		Assert.Equal(25, Get<zombieLife>("zombie").life);
		Assert.Equal(0, Count("inimigo_morto(Clone)"));
		Do("wait 0.3");
		Assert.Equal(0, Count("zombie"));
		Assert.Equal(1, PlayerPrefs.GetInt("kills"));
		var corpse = Obj("inimigo_morto(Clone)");
		Assert.True(corpse.GetComponent<Animation>().IsPlaying("death"));
		Do("wait 1.2", "send Gun SetTriggerState false", "wait 0.2");
		Assert.Equal(0, Count("enemy"));
		Assert.Equal(2, Count("inimigo_morto(Clone)"));
		Assert.Equal(2, PlayerPrefs.GetInt("kills"));
		Do("wait 6.2");
		Assert.Equal(0, corpse.transform.position.y);
		Do("wait 2");
		Assert.True(corpse.transform.position.y < -0.5f);
		Do("wait 2.4");
		Assert.DoesNotContain(corpse, Engine.Objects);
		Assert.Equal(1, Count("inimigo_morto(Clone)"));
	}

	/// <summary>
	/// All the enemy bullets spawn on the Player in one frame, then one fixed step lets them land.
	/// Each costs 5 health, so Hit(20) takes all 100.
	/// </summary>
	void Hit(int bullets) => Do(Enumerable.Repeat("spawn balaEnemy Player", bullets).Append("wait 0.02").ToArray());

	[Fact]
	public void EnemyBulletsCostHealthThatGrowsBack()
	{
		Game("deagle");
		var life = Get<playerLife>("Player");
		Hit(1);
		Assert.Equal(95, life.Health);
		Assert.Equal(0, Count("balaEnemy(Clone)"));
		Do("wait 2.6");
		Assert.Equal(100, life.Health);
		Do("wait 1");
		Assert.Equal(100, life.Health);
	}

	[Fact]
	public void HealthOverlaysFollowTheirBounds()
	{
		// Health 50 shows neither overlay, 25 shows yellow, and 24 switches to red with yellow
		// off. The 2 s wait brings no regrowth here, since 25 less one hit is exactly 24.
		Game("deagle");
		var life = Get<playerLife>("Player");
		Hit(10);
		Assert.Equal(50, life.Health);
		Assert.False(On("yellow") || On("red"));
		Hit(5);
		Assert.Equal(25, life.Health);
		Assert.True(On("yellow"));
		Assert.False(On("red"));
		Do("wait 2");
		Hit(1);
		Assert.Equal(24, life.Health);
		Assert.True(On("red"));
		Assert.False(On("yellow"));
	}

	[Fact]
	public void NoHealthLeftEndsTheGame()
	{
		Game("deagle");
		Hit(20);
		Assert.Equal("YOU DIED!", Get<GUIText>("guiInfos").text);
		Assert.True(On("MainMenu"));
		Assert.False(On("FPP"));
		Assert.Equal(0, Time.timeScale);
		Do("click MainMenu");
		Assert.Equal("level Main Menu", Lines.Last());
	}

	[Fact]
	public void LaptopsCountAndTheFirstWithTheDeagleShowsTheServers()
	{
		// The first deagle laptop swaps the player view for the servers camera and blanks the life
		// text, for less than 10 s. With all five collected, the count reads 5/5 and the server
		// prompt clears within 5 s.
		Game("deagle", "move Player deagleLaptops1", "wait 0.04");
		Assert.Equal(1, playerLife.laptops);
		Assert.True(On("serversCamera"));
		Assert.False(On("FPP"));
		Assert.Equal(" ", Get<GUIText>("lifeGui").text);
		Do("wait 10");
		Assert.False(On("serversCamera"));
		Assert.True(On("FPP"));
		foreach (var i in new[] { 2, 3, 4, 5 })
			Do($"move Player deagleLaptops{i}", "wait 0.04");
		Assert.Equal(5, Said("sound beep"));
		Assert.Equal("LIFE: 100\nLaptops: 5/5", Get<GUIText>("lifeGui").text);
		Assert.Equal("GO TO THE MAIN SERVER!", Get<GUIText>("guiInfos").text);
		Do("wait 5");
		Assert.Equal(" ", Get<GUIText>("guiInfos").text);
	}

	[Fact]
	public void OtherWeaponsGetNoServersViewAndFewLaptopsDoNotEnd()
	{
		Game("mp5", "move Player mp5Laptops1", "wait 0.04");
		Assert.Equal(1, playerLife.laptops);
		Assert.False(On("serversCamera"));
		Assert.True(On("FPP"));
		Do("move Player Servers", "wait 0.04", "wait 6");
		Assert.Contains("log menos que 5", Lines);
		Assert.False(playerLife.objectiveConcluded);
		Assert.Equal("project", Application.loadedLevelName);
	}

	[Fact]
	public void SpawnersSwitchTheirSpotsOn()
	{
		Game("deagle", "move Player spawner02", "wait 0.04", "move Player spawner09", "wait 0.04");
		Assert.True(On("spot02"));
		Assert.True(On("spot09") && On("spot10"));
		Assert.False(On("spot03"));
	}

	[Fact]
	public void SeekersComeEveryFiveSecondsInTheSecondLevel()
	{
		// Timed from the load, there is no seeker at 4.9 s, one at 5.1 s and two at 6.1 s. After
		// 50 s more, a seeker's forward still turns by more than acos(0.99999), about 0.26
		// degrees, in each step.
		Level("ak47");
		Do("wait 4.9");
		Assert.Equal(0, Count("seeker(Clone)"));
		Do("wait 0.2");
		Assert.Equal(1, Count("seeker(Clone)"));
		Do("wait 1");
		Assert.Equal(2, Count("seeker(Clone)"));
		var seeker = Obj("seeker(Clone)").transform;
		var before = seeker.rotation;
		Do("wait 0.5");
		Assert.NotEqual(before, seeker.rotation);
		Do("wait 50");
		for (int frame = 0; frame < 3; frame++)
		{
			var a = seeker.forward;
			Do("wait 0.02");
			var b = seeker.forward;
			Assert.True(a.x * b.x + a.y * b.y + a.z * b.z < 0.99999f, "still turning, not snapped to its target");
		}
	}

	[Fact]
	public void TheFirstAmmoGivesHealthAndAMinuteOfUnlimitedAmmo()
	{
		// Four hits leave 80 health. The first ammo pickup restores 100 and starts a 60 s count
		// shown in whole seconds, and a shot during it leaves the clip at 12. A later pickup
		// restores nothing: 100 less two hits stays 90, with one beep in all.
		Game("deagle");
		Hit(4);
		Do("move Player ammo", "wait 0.04");
		var gun = Get<GunJS>("Gun");
		Assert.Equal(100, Get<playerLife>("Player").Health);
		Assert.True(gun.unlimitedAmmo);
		Assert.Equal("Unlimited Ammo: 60s left.", Get<GUIText>("guiInfos").text);
		Do("wait 1");
		Assert.Equal("Unlimited Ammo: 59s left.", Get<GUIText>("guiInfos").text);
		Do("send Gun SetTriggerState true", "send Gun SetTriggerState false");
		Assert.Equal(12, gun.bulletCount);
		Hit(2);
		Do("move Player Servers", "wait 0.04", "move Player ammo", "wait 0.04");
		Assert.Equal(90, Get<playerLife>("Player").Health);
		Assert.Equal(1, Said("sound beep"));
		GunJS.ammo = true;
		Do("wait 1.02");
		Assert.Equal("Unlimited Ammo: 59s left.", Get<GUIText>("guiInfos").text);
		Do("wait 59.1");
		Assert.False(gun.unlimitedAmmo);
		Assert.Equal(" ", Get<GUIText>("guiInfos").text);
	}

	[Fact]
	public void PauseHidesTheGameAndShowsTheMenu()
	{
		// Loading project directly leaves the kills set beforehand at 0 by 3.2 s. The pause menu
		// shows between 0.1 and 0.2 s after the press, health below 100 stays fixed over 2 s of
		// pause, and the saved music value sets the GameMaster volume.
		Run("set kills 4");
		Engine.Load("project");
		Do("wait 3.2", "set music 0.5");
		Assert.Equal(0, PlayerPrefs.GetInt("kills"));
		Hit(1);
		Do("press Pause", "wait 0.1");
		Assert.True(On("Player"));
		Do("wait 0.1");
		Assert.True(On("menu"));
		Assert.False(On("spot01") || On("lifeGui") || On("guiInfos") || On("FPP") || On("Player"));
		var health = Get<playerLife>("Player").Health;
		Do("wait 2");
		Assert.Equal(health, Get<playerLife>("Player").Health);
		Assert.True(health < 100);
		Assert.Equal(0.5f, Get<AudioSource>("GameMaster").volume);
		Do("click low");
		Assert.Equal("low", PlayerPrefs.GetString("quality"));
		Do("click high", "click menuMainMenu");
		Assert.Equal("high", PlayerPrefs.GetString("quality"));
		Assert.Equal("level Main Menu", Lines.Last());
	}

	[Fact]
	public void TheDoorPromptsAndOpensAndClosesOnAction()
	{
		Game("deagle", "move Player door", "wait 0.04");
		Assert.Contains("box (909, 200, 150, 22) Press ACTION button", Engine.Drawn);
		Do("press action");
		Assert.True(Get<Animation>("door").IsPlaying("Open"));
		Do("press action");
		Assert.Equal(new[] { "log Door is now open", "log Door is now close" }, Lines.Where(l => l.StartsWith("log Door")));
		Do("move Player aimer", "wait 0.04");
		Assert.Empty(Engine.Drawn);
	}

	[Fact]
	public void PortaOpensOnceAfterThePlayerComes()
	{
		Game("deagle", "click actionSign");
		Assert.False(Get<Animation>("Door").IsPlaying("porta"));
		Do("move FPP porta", "wait 0.04", "click actionSign");
		Assert.True(Get<Animation>("Door").IsPlaying("porta"));
		Assert.DoesNotContain("log success", Lines);
		Do("move Player porta", "wait 0.04");
		Assert.Equal("porta1", PlayerPrefs.GetString("action"));
		Do("wait 1", "click actionSign");
		Assert.False(Get<Animation>("Door").IsPlaying("porta"));
		Assert.True(Get<Animation>("porta1").IsPlaying("porta"));
		Assert.Equal(2, Said("log success"));
	}

	[Fact]
	public void TheBoxLogsClicksOnlyWhileSomethingIsInside()
	{
		Game("deagle", "click Action");
		Assert.Equal(0, Said("log mouse clicou"));
		Do("move Player box", "wait 0.04", "click Action");
		Assert.Equal(1, Said("log mouse clicou"));
		Do("move Player aimer", "wait 0.04", "click Action");
		Assert.Equal(1, Said("log mouse clicou"));
	}

	[Fact]
	public void SlowMotionTogglesAndRunsOutAfterTwoSeconds()
	{
		// Action toggles slow motion at scale 0.3 and scales the fixed step with it: 0.02 × 0.3 =
		// 0.006. Turned on again, it still holds after a 6 s wait and is off 1 s later. That fits
		// a limit of two scaled seconds: 6 × 0.3 = 1.8 and 7 × 0.3 = 2.1.
		Game("deagle", "press action");
		Assert.Equal(0.3f, Time.timeScale);
		Assert.Equal(0.006f, Time.fixedDeltaTime, 5);
		Do("press action");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime, 5);
		Do("press action", "wait 6");
		Assert.Equal(0.3f, Time.timeScale);
		Do("wait 1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SmallBehavioursDoWhatTheySay()
	{
		Game("deagle", "set playerLife 80");
		var laptop = Obj("deagleLaptops1").transform;
		var before = laptop.forward;
		Do("wait 1");
		var after = laptop.forward;
		Assert.Equal(60, Math.Acos(before.x * after.x + before.y * after.y + before.z * after.z) * 180 / Math.PI, 0);
		Assert.Equal(1.6f, Get<Camera>("mainCamera").aspect);
		Assert.Equal("Nenhum botao de açao pressionado", Get<GUIText>("guiText").text);
		Assert.Equal("Player Life: 80\nZombie Life: 100", Get<GUIText>("gui_playerLife").text);
		Do("set actionButton 1", "wait 0.02");
		Assert.Equal("Botao 'Action' esta sendo pressionado", Get<GUIText>("guiText").text);
	}

	[Fact]
	public void FiveLaptopsAtTheServersEndTheGameWithTheTimePlayed()
	{
		// A first-run PLAY leads to a deagle level, and the loop waits one step at a time for the
		// countdown. About 4 + 0.5 + 5 + 0.1 = 9.6 s later the Player reaches Servers with five
		// laptops, and a time of 9 is saved. endScene follows between 4.8 and 5.0 s after that.
		Run("wait 6.1", "click PLAY", "wait 3.1");
		while (!END.startCountdown)
			Do("wait 0.02");
		Do("wait 4");
		foreach (var i in Enumerable.Range(1, 5))
			Do($"move Player deagleLaptops{i}", "wait 0.1");
		Do("wait 5", "move Player Servers", "wait 0.1");
		Assert.Contains("sound alarm", Lines);
		Assert.Equal(9, PlayerPrefs.GetInt("time"));
		Do("wait 4.8");
		Assert.Equal("project", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("endScene", Application.loadedLevelName);
		Do("wait 3.1");
		Assert.Equal("Kills: 0\nTime: 9 seconds", Get<GUIText>("text").text);
	}
}
