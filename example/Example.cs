// Plays the host's part: builds one small scene in code, plays frames with the stand-in's
// frame step and prints what the scripts did.
using System;
using System.Linq;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Shared with Step, which reports on them after every frame; Main sets them before the first
	/// Step.
	/// </summary>
	static GameObject weapon, trace, flash;
	static MaterialGeneric crate;
	static GameObject[] seen = {};

	static GameObject Template (string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Needs weapon to be set and to carry an Animation already; Main calls it only after adding
	/// WeaponAnimation.
	/// </summary>
	static AnimationClip Clip (string name, float length)
	{
		AnimationClip clip = new AnimationClip { name = name, length = length };
		weapon.animation.AddClip(clip, name);
		return clip;
	}

	/// <summary>
	/// Destroy takes objects out of Engine.objects, so only live copies are counted.
	/// </summary>
	static int Count (string name) { return Engine.objects.Count(g => g.name == name); }

	// Plays a frame and prints what the scripts did.
	static void Step (string what, float deltaTime, params string[] buttons)
	{
		Engine.Frame(deltaTime, buttons);
		WeaponGeneric w = weapon.GetComponent<WeaponGeneric>();
		// The clip column shows the first of idle, fire and reload that is playing, or - when none
		// is; the crate column reads gone once the crate's implicit bool turns false.
		Console.WriteLine("{0,-14} t={1:F1} rounds {2} magazines {3} {4,-6} clip {5,-6} fx [{6}] shells {7} crate {8} decals {9} wrecks {10}{11}",
			what, Time.time, w.ammo.currentAmmoInHolder, w.ammo.currentHoldersNum, w.weaponStatus,
			new[] { "idle", "fire", "reload" }.FirstOrDefault(weapon.animation.IsPlaying) ?? "-",
			string.Join(" ", new[] { trace, flash }.Where(g => g.activeSelf).Select(g => g.name)),
			Count("Shell(Clone)"), crate ? crate.durability.ToString() : "gone", Count("Decal(Clone)"), Count("Wreck(Clone)"),
			string.Concat(seen.Where(g => !g).Select(g => ", destroyed " + g.name)));
		// Snapshot for the next Step, which names each of these objects that its frame destroyed.
		seen = Engine.objects.ToArray();
	}

	public static void Main ()
	{
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<BoxCollider>();
		weapon = new GameObject("Weapon");
		weapon.transform.parent = player.transform;
		WeaponGeneric w = weapon.AddComponent<WeaponGeneric>();
		w.damage = 3;
		// Two magazines of three, the first full: the loop fires six rounds, and at damage 3 the
		// crate's durability of 10 falls to 7, 4 and 1 before the fourth hit breaks it.
		w.ammo = new AmmoHolder { maxHolders = 3, maxInHolder = 3, currentHoldersNum = 2, currentAmmoInHolder = 3 };
		WeaponAnimation animation = weapon.AddComponent<WeaponAnimation>();
		animation.idleAnimation = Clip("idle", 1);
		animation.fireAnimation = Clip("fire", 0.2f);
		animation.reloadAnimation = Clip("reload", 0.5f);
		trace = new GameObject("trace");
		trace.AddComponent<TraceFX>().speed = 0.5f;
		flash = new GameObject("flash");
		flash.AddComponent<MuzzleFX>();
		weapon.AddComponent<WeaponFX>().FXs = new[] {
			new weaponFX { FXObject = trace, resetTransform = true },
			new weaponFX { FXObject = flash, resetTransform = true } };
		MuffGenerator muffs = weapon.AddComponent<MuffGenerator>();
		muffs.muff = Template("Shell");
		muffs.muff.AddComponent<Rigidbody>();
		muffs.muff.AddComponent<destroyThisTimed>().destroyTime = 1;

		crate = new GameObject("Crate").AddComponent<MaterialGeneric>();
		crate.gameObject.AddComponent<BoxCollider>();
		crate.transform.position = new Vector3(0, 0, 5);
		crate.type = MaterialType.destructable;
		crate.durability = 10;
		crate.decal = Template("Decal");
		crate.decal.AddComponent<TimedObjectDestructor>().timeOut = 0.5f;
		crate.wreck = Template("Wreck");
		crate.wreck.AddComponent<TimedDestruction>().lifeTime = 1;

		SimplePickup pickup = new GameObject("Pickup").AddComponent<SimplePickup>();
		pickup.transform.position = new Vector3(2, 0, 0);

		Step("start", 0.1f);
		while (w.ammo.isEnoughAmmo())
		{
			Step("Fire1", 0.1f, "Fire1");
			// With a press on every frame, the frame after a magazine change would take the reload
			// branch of WeaponGeneric.Update and drop that press; the blank frame takes that
			// branch instead.
			Step("", 0.1f);
		}
		Step("Fire1 (empty)", 0.1f, "Fire1");
		pickup.gameObject.SendMessage("OnTriggerEnter", player.collider);
		Step("pickup", 0.1f);
		Step("Fire1", 0.1f, "Fire1");
		// Gives the timers on the last shell, decals and wreck a further second.
		for (int i = 0; i < 2; i++) Step("", 0.5f);
	}
}
