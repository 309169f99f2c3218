/*
 * Runs the scripts in Program's scene and checks what they show: menu highlighting, the kill
 * announcer, the scope, projectile lifetime and the knife and gun swap. Engine and Program keep
 * static state, so each test starts with Program.Load. Listen captures console output so that the
 * sounds AudioSource prints can be checked. A test that calls Listen after Load leaves out the
 * takeIn sound that Load's frame plays.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads the scene the start loads. The scene is static, so the tests stay in this one
/// class, which xunit runs one test at a time.
/// </summary>
public class JobTests {

	static StringWriter Listen()
	{
		StringWriter output = new StringWriter();
		// Output written before this call isn't captured.
		Console.SetOut(output);
		return output;
	}

	static string[] Sounds(StringWriter output)
	{
		// Keeps AudioSource's lines in the order they played.
		return output.ToString().Split('\n').Where(line => line.StartsWith("sound: ")).ToArray();
	}

	static string[] ActiveWeapons()
	{
		return Program.weaponManager.allWeapons.Where(w => w.gameObject.activeSelf).Select(w => w.name).ToArray();
	}

	static UISprite KnifeGunSprite()
	{
		return GameObject.Find("btnKnifeGun").GetComponent<UISprite>();
	}

	static void AssertScope(bool shown)
	{
		// Shown means the overlay alpha is exactly 1, slowZoom is set and the crosshair is
		// inactive. Hidden is the reverse.
		Assert.Equal(shown ? 1f : 0f, RoomMultiplayerMenu.zoomUi.alpha);
		Assert.Equal(shown, SniperScope.slowZoom);
		Assert.Equal(!shown, Program.crosshair.activeSelf);
	}

	[Fact]
	public void KillAnnouncerPlaysRaisedFlagsOneAFrameInChainOrder()
	{
		Program.Load(8);
		StringWriter output = Listen();
		KillingSoundsEffects.isOwnage = true;
		KillingSoundsEffects.isGodLike = true;
		// One frame plays one sound. Godlike comes first even though isOwnage was raised first,
		// and ownage follows on the next frame.
		Program.Wait(0.1f);
		Assert.Equal(new[] { "sound: godlike" }, Sounds(output));
		Program.Wait(0.1f);
		Assert.Equal(new[] { "sound: godlike", "sound: ownage" }, Sounds(output));
	}

	[Fact]
	public void MatchSetupLightsEachChosenButtonAndDimsTheRest()
	{
		Program.Load(8);
		MapSelection menu = Program.menu;
		foreach (GameObject[] group in new[] { menu.btnMaps, menu.btnGameModes, menu.btnPlayerCount })
			for (int chosen = group.Length - 1; chosen >= 0; chosen--)
			{
				// All lit beforehand, so every button that the choice leaves lit shows.
				foreach (GameObject button in group.Concat(menu.borders))
				{
					button.SetActive(true);
					// Borders have no UISprite, so the null-conditional skips them and they are
					// only reactivated.
					button.GetComponent<UISprite>()?.alpha = 1;
				}
				Program.Click(group[chosen].name);
				Program.Wait(0.1f);
				// The chosen button goes to alpha 1 and the rest go to 0.5. With three map buttons
				// and map 2 chosen, that is 0.5 1 0.5.
				Assert.Equal(group.Select((b, i) => i == chosen ? 1f : 0.5f), group.Select(b => b.GetComponent<UISprite>().alpha));
				// Only a map choice moves the borders: border i is active exactly when map i is
				// chosen.
				if (group == menu.btnMaps)
					Assert.Equal(group.Select((b, i) => i == chosen), menu.borders.Select(b => b.activeSelf));
			}
	}

	[Fact]
	public void AimingTheRifleShowsTheScopeAndReleasingUndoesIt()
	{
		// Saved weapon 1 puts weapon1, the one with the scope, in hand.
		Program.Load(1);
		Program.weaponManager.SelectedWeapon.aimed = true;
		Program.Wait(0.1f);
		AssertScope(true);
		Program.weaponManager.SelectedWeapon.aimed = false;
		Program.Wait(0.1f);
		AssertScope(false);
	}

	[Fact]
	public void PuttingTheRifleAwayWhileAimingClosesTheScope()
	{
		Program.Load(8);
		Program.Click("btnKnifeGun");
		// Six frames cover the swap, which the last test shows lands on the fifth frame.
		Program.Wait(0.6f);
		Program.weaponManager.SelectedWeapon.aimed = true;
		Program.Wait(0.1f);
		AssertScope(true);
		// Putting the rifle away calls deselectWeapon, which clears aimed, so the scope closes a
		// frame later, long before the swap.
		Program.Click("btnKnifeGun");
		Program.Wait(0.1f);
		AssertScope(false);
	}

	[Fact]
	public void ProjectileIsDestroyedLifeTimeSecondsAfterItAppears()
	{
		Program.Load(8);
		new GameObject("grenade").AddComponent<WaitForDestroy>();
		// It appears at the next frame and lives lifeTime, 5 s, from there.
		Program.Wait(5);
		Assert.NotNull(GameObject.Find("grenade"));
		Program.Wait(0.1f);
		Assert.Null(GameObject.Find("grenade"));
	}

	[Fact]
	public void MatchTakesUpOnlyTheSavedWeaponAndOffersTheKnifeGunButtonOnlyOnWeapon8()
	{
		// Listening before Load captures the takeIn sound from Load's frame.
		StringWriter output = Listen();
		Program.Load(8);
		Assert.Equal(new[] { "weapon8" }, ActiveWeapons());
		Assert.Equal(new[] { "sound: takeIn" }, Sounds(output));
		Assert.Equal(1f, KnifeGunSprite().alpha);

		Program.Load(1);
		Assert.Equal(new[] { "weapon1" }, ActiveWeapons());
		// With any saved weapon but 8, the button is nearly transparent, and the click below
		// changes nothing even after ten frames.
		Assert.Equal(0.01f, KnifeGunSprite().alpha);
		Program.Click("btnKnifeGun");
		Program.Wait(1);
		Assert.Equal(new[] { "weapon1" }, ActiveWeapons());
		Assert.Equal("weapon1", Program.weaponManager.SelectedWeapon.name);
	}

	[Fact]
	public void KnifeGunClickSavesTheOtherWeaponAndSwapsAfterSwitchTime()
	{
		Program.Load(8);
		StringWriter output = Listen();
		Program.Click("btnKnifeGun");
		// Two clicks before any frame give one swap and one takeIn sound.
		Program.Click("btnKnifeGun");
		Program.Wait(0.4f);
		// After four frames weapon1 is already selected, but weapon8 is still the active object
		// until the fifth frame.
		Assert.Equal("weapon1", Program.weaponManager.SelectedWeapon.name);
		Assert.Equal(new[] { "weapon8" }, ActiveWeapons());
		Program.Wait(0.1f);
		Assert.Equal(new[] { "weapon1" }, ActiveWeapons());
		Assert.Equal(new[] { "sound: takeIn" }, Sounds(output));
		Assert.Equal("__knife", KnifeGunSprite().spriteName);

		// At timeScale 0, Frame still runs Update, but game time stands still, so a coroutine
		// waiting on WaitForSeconds never comes due.
		Time.timeScale = 0;
		Program.Click("btnKnifeGun");
		Program.Wait(1);
		Assert.Equal("weapon1", Program.weaponManager.SelectedWeapon.name);
		Time.timeScale = 1;
		// Once time runs again, five frames finish the swap back to weapon8 and the button shows
		// the gun.
		Program.Wait(0.5f);
		Assert.Equal("weapon8", Program.weaponManager.SelectedWeapon.name);
		Assert.Equal(new[] { "weapon8" }, ActiveWeapons());
		Assert.Equal("__gun", KnifeGunSprite().spriteName);
	}
}
