// Tests of the scripts, driven by the stand-in's frame step.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WeaponsTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts on an emptied scene at time 0;
	/// the assembly attribute stops tests from sharing the static Engine lists at the same time.
	/// </summary>
	public WeaponsTests () { Engine.Clear(); }

	/// <summary>
	/// Quarter-second frames, so Run(4) moves Time.time on by one second.
	/// </summary>
	static void Run (int frames) { for (int i = 0; i < frames; i++) Engine.Frame(0.25f); }

	/// <summary>
	/// Passes when the squared distance is under 1e-6, that is, within 0.001.
	/// </summary>
	static void Near (Vector3 expected, Vector3 actual)
	{
		Vector3 d = expected - actual;
		Assert.True(d.x * d.x + d.y * d.y + d.z * d.z < 1e-6f);
	}

	static GameObject Template (string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static GameObject Find (string name) { return Engine.objects.Find(g => g.name == name); }

	/// <summary>
	/// Default unit scale at the origin, so the box spans -0.5 to 0.5 on each axis.
	/// </summary>
	static MaterialGeneric Crate (MaterialType type)
	{
		GameObject crate = new GameObject("crate");
		crate.AddComponent<BoxCollider>();
		MaterialGeneric m = crate.AddComponent<MaterialGeneric>();
		m.type = type;
		m.durability = 10;
		m.decal = Template("decal");
		m.wreck = Template("wreck");
		return m;
	}

	/// <summary>
	/// A hit on the top face of such a crate, at y 0.5 with the normal up; its collider stays null.
	/// </summary>
	static readonly RaycastHit hit = new RaycastHit { point = new Vector3(0, 0.5f, 0), normal = Vector3.up };

	static AnimationClip Clip (GameObject g, string name, float length)
	{
		AnimationClip clip = new AnimationClip { name = name, length = length };
		g.animation.AddClip(clip, name);
		return clip;
	}

	[Fact]
	public void AmmoSwapsMagazinesRunsOutAndRefills ()
	{
		// Spending the last round in the magazine loads the next one: holders fall from 2 to 1,
		// the magazine refills to 2 and inReload is set.
		AmmoHolder ammo = new AmmoHolder { maxHolders = 2, maxInHolder = 2, currentHoldersNum = 2, currentAmmoInHolder = 1 };
		ammo.decAmmo();
		Assert.True(ammo.inReload);
		Assert.Equal((1, 2), (ammo.currentHoldersNum, ammo.currentAmmoInHolder));
		ammo.decAmmo();
		ammo.decAmmo();
		Assert.False(ammo.isEnoughAmmo());
		ammo.inReload = false;
		ammo.incAmmo();
		Assert.True(ammo.inReload);
		ammo.inReload = false;
		ammo.addHolder();
		Assert.True(ammo.inReload);
		// Three rounds of refills push past the limits, yet the counts stop at maxHolders 2 and
		// maxInHolder 2.
		for (int i = 0; i < 3; i++) { ammo.incAmmo(); ammo.addHolder(); }
		Assert.Equal((2, 2), (ammo.currentHoldersNum, ammo.currentAmmoInHolder));
	}

	[Fact]
	public void DestructableTakesDecalsAndBreaksIntoWreck ()
	{
		MaterialGeneric crate = Crate(MaterialType.destructable);
		crate.applyDamage(4, hit, true);
		Assert.Equal(6, crate.durability);
		// The decal hangs under the crate, faces along the hit normal and sits 0.01 above the hit
		// point, at y 0.51.
		Transform decal = crate.transform.children[0];
		Assert.True(decal.gameObject.activeSelf);
		Near(Vector3.up, decal.forward);
		Near(new Vector3(0, 0.51f, 0), decal.position);
		// 6 more damage takes durability from 6 to 0 and destroys the crate; the decal goes with
		// it as its child, and a wreck copy appears.
		crate.applyDamage(6, hit, true);
		Assert.False(crate.gameObject);
		Assert.False(decal.gameObject);
		Assert.True(Find("wreck(Clone)").activeSelf);
	}

	[Fact]
	public void DamageFollowsMaterialType ()
	{
		MaterialGeneric reactive = Crate(MaterialType.reactive), basic = Crate(MaterialType.basic);
		Rigidbody body = reactive.gameObject.AddComponent<Rigidbody>();
		reactive.applyDamage(5, hit, false);
		Near(new Vector3(0, -1, 0), body.velocity);
		Assert.Empty(reactive.transform.children);
		basic.applyDamage(5, hit, true);
		Assert.Equal(10, basic.durability);
		MaterialGeneric both = Crate(MaterialType.reactive_destructable);
		both.applyDamage(5);
		Assert.Equal(5, both.durability);
		Assert.Empty(both.transform.children);
		both.decal = null;
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		both.applyDamage(3, hit, true);
		Assert.Equal("Decal object is missed! Check: crate", log.ToString().Trim());
		Assert.Equal(2, both.durability);
	}

	[Fact]
	public void ShellIsEjectedTurnedAndMoving ()
	{
		GameObject shell = Template("shell");
		shell.AddComponent<Rigidbody>();
		MuffGenerator generator = new GameObject("generator").AddComponent<MuffGenerator>();
		generator.transform.position = new Vector3(1, 2, 3);
		// Yawed 90 degrees, so forward is +x: speed 2 gives the copy a velocity of (2, 0, 0), and
		// its angles are the generator's (0, 90, 0) plus 30 about z from muffRotation.
		generator.transform.rotation = Quaternion.Euler(0, 90, 0);
		generator.muff = shell;
		generator.muffSpeed = 2;
		generator.muffRotation = new Vector3(0, 0, 30);
		generator.activateOnAwake = true;
		Run(1);
		GameObject copy = Find("shell(Clone)");
		Assert.True(copy.activeSelf);
		Near(new Vector3(1, 2, 3), copy.transform.position);
		Near(new Vector3(0, 90, 30), copy.transform.localEulerAngles);
		Near(new Vector3(2, 0, 0), copy.rigidbody.velocity);
	}

	[Fact]
	public void MuzzleFlashFlickers ()
	{
		MuzzleFX flash = new GameObject("flash").AddComponent<MuzzleFX>();
		flash.scaleVector = new Vector3(1, 2, 0);
		for (int i = 0; i < 20; i++)
		{
			Run(1);
			Vector3 scale = flash.transform.localScale;
			Assert.InRange(scale.x, 0.5f, 1.5f);
			// One shared factor in [0.5, 1.5] scales every axis: with scaleVector (1, 2, 0), x is
			// the factor, y is twice it and z is 0.
			Near(new Vector3(scale.x, 2 * scale.x, 0), scale);
			Assert.InRange(flash.transform.localEulerAngles.z, 0, 45);
		}
		Assert.NotEqual(0, flash.transform.localEulerAngles.z);
	}

	[Fact]
	public void PickupGivesMagazinesToThePlayerOnly ()
	{
		GameObject player = new GameObject("player") { tag = "Player" };
		player.AddComponent<BoxCollider>();
		WeaponGeneric weapon = new GameObject("weapon").AddComponent<WeaponGeneric>();
		weapon.transform.parent = player.transform;
		weapon.ammo.maxHolders = 5;
		SimplePickup pickup = new GameObject("pickup").AddComponent<SimplePickup>();
		pickup.ammoAmountToAdd = 2;
		Run(2);
		Assert.True(pickup.collider is BoxCollider && pickup.collider.isTrigger);
		Near(new Vector3(0, 50, 0), pickup.transform.localEulerAngles);
		pickup.gameObject.SendMessage("OnTriggerEnter", pickup.collider);
		Assert.True(pickup);
		// A pickup's own collider is not tagged Player, so it was ignored; the player's collider
		// counts, the weapon reaches 3 magazines and the pickup is destroyed.
		pickup.gameObject.SendMessage("OnTriggerEnter", player.collider);
		Assert.Equal(3, weapon.ammo.currentHoldersNum);
		Assert.False(pickup);
	}

	[Fact]
	public void TimedDestructionWaitsForLifeTimeAndInvisibility ()
	{
		TimedDestruction plain = new GameObject("plain").AddComponent<TimedDestruction>();
		TimedDestruction hidden = new GameObject("hidden").AddComponent<TimedDestruction>();
		plain.lifeTime = hidden.lifeTime = 1;
		hidden.onlyIfNotVisible = true;
		Run(1);
		hidden.gameObject.SendMessage("OnBecameVisible", null);
		// At five frames, t = 1.25 s, plain is still there; the sixth frame, t = 1.5 s, removes
		// it, while hidden, still visible, stays.
		Run(4);
		Assert.True(plain);
		Run(1);
		Assert.False(plain);
		Assert.True(hidden);
		hidden.gameObject.SendMessage("OnBecameInvisible", null);
		Run(1);
		Assert.False(hidden);
	}

	static GameObject Destructor (bool detachChildren, out GameObject child)
	{
		// Built inactive so that timeOut and detachChildren are set before SetActive(true) sends
		// Awake and OnEnable; AddComponent on an active object would send them at once.
		GameObject g = Template("destructor");
		TimedObjectDestructor destructor = g.AddComponent<TimedObjectDestructor>();
		destructor.timeOut = 0.5f;
		destructor.detachChildren = detachChildren;
		child = new GameObject("child");
		child.transform.parent = g.transform;
		g.SetActive(true);
		return g;
	}

	[Fact]
	public void TimedObjectDestructorTakesChildrenUnlessDetached ()
	{
		GameObject child, detachedChild;
		GameObject g = Destructor(false, out child), detaching = Destructor(true, out detachedChild);
		// At t 0.25 both objects stand; at t 0.5, the timeOut, both go, taking child with g, while
		// the detached child stays.
		Run(1);
		Assert.True(g && detaching);
		Run(1);
		Assert.False(g || child || detaching);
		Assert.True(detachedChild);
	}

	[Fact]
	public void DestroyThisTimedAfterItsTime ()
	{
		destroyThisTimed shell = new GameObject("shell").AddComponent<destroyThisTimed>();
		shell.destroyTime = 0.5f;
		Run(2);
		Assert.True(shell);
		Run(1);
		Assert.False(shell);
	}

	[Fact]
	public void TraceGrowsAfterItsTimeThenHidesAndRestartsWhenEnabled ()
	{
		TraceFX trace = new GameObject("trace").AddComponent<TraceFX>();
		LineRenderer line = trace.gameObject.GetComponent<LineRenderer>();
		trace.ActivityTime = 0.5f;
		trace.speed = 0.5f;
		line.SetPosition(1, new Vector3(0, 0, 9));
		// The endpoint keeps z 9 through t 0.5, and the third frame sets it to 0.5.
		Run(2);
		Assert.Equal(9, line.GetPosition(1).z);
		Run(1);
		Assert.Equal(0.5f, line.GetPosition(1).z);
		trace.gameObject.SetActive(false);
		// Reactivating sends OnEnable again, which restarts the trace: it is still shown after
		// three more frames, and the fourth hides it with the endpoint back at 0.
		trace.gameObject.SetActive(true);
		Run(1);
		Assert.Equal(0.5f, line.GetPosition(1).z);
		Run(2);
		Assert.True(trace.gameObject.activeSelf);
		Run(1);
		Assert.False(trace.gameObject.activeSelf);
		Assert.Equal(0, line.GetPosition(1).z);
	}

	[Fact]
	public void WeaponEffectsShowOnActivateAndHideAfterTheirTime ()
	{
		WeaponFX manager = new GameObject("manager").AddComponent<WeaponFX>();
		manager.transform.position = new Vector3(1, 2, 3);
		GameObject flash = new GameObject("flash"), sometimes = new GameObject("sometimes");
		manager.FXs = new[] {
			new weaponFX { FXObject = flash, resetTransform = true, ActivityTime = 0.5f },
			new weaponFX { FXObject = sometimes, randomize = true } };
		// The first frame parents flash under the manager, moves it to the manager's position and
		// hides it.
		Run(1);
		Assert.False(flash.activeSelf);
		Assert.Same(manager.transform, flash.transform.parent);
		Near(manager.transform.position, flash.transform.position);
		manager.Activate();
		Run(1);
		Assert.True(flash.activeSelf);
		Run(1);
		Assert.False(flash.activeSelf);
		int shown = 0;
		// With randomize set, each Activate may or may not show sometimes; the bounds accept 50 to
		// 150 shows out of 200.
		for (int i = 0; i < 200; i++)
		{
			manager.Activate();
			if (sometimes.activeSelf) shown++;
		}
		Assert.InRange(shown, 50, 150);
	}

	[Fact]
	public void WeaponAnimationFollowsTheWeapon ()
	{
		GameObject g = new GameObject("weapon");
		WeaponAnimation animation = g.AddComponent<WeaponAnimation>();
		WeaponGeneric weapon = g.GetComponent<WeaponGeneric>();
		animation.idleAnimation = Clip(g, "idle", 1);
		animation.fireAnimation = Clip(g, "fire", 1);
		animation.reloadAnimation = Clip(g, "reload", 1);
		Run(1);
		Assert.True(g.animation.IsPlaying("idle"));
		Engine.Frame(0.25f, "Fire1");
		Engine.Frame(0.5f, "Fire1");
		Run(1);
		Assert.True(g.animation.IsPlaying("fire"));
		Run(1);
		Assert.True(g.animation.IsPlaying("idle"));
		Assert.Empty(g.animation.queued);
		// Set by hand, as a magazine change would set it: the next Update reports reload and the
		// reload clip plays.
		weapon.ammo.inReload = true;
		Run(1);
		Assert.True(g.animation.IsPlaying("reload"));
	}

	[Fact]
	public void WeaponFiresDamagesReloadsAndRunsDry ()
	{
		GameObject g = new GameObject("weapon");
		WeaponGeneric weapon = g.AddComponent<WeaponGeneric>();
		weapon.damage = 3;
		// One round in the first of two magazines of 2: the first shot spends it and loads the
		// second, so there are three shots in all.
		weapon.ammo = new AmmoHolder { maxHolders = 2, maxInHolder = 2, currentHoldersNum = 2, currentAmmoInHolder = 1 };
		g.AddComponent<MuffGenerator>().muff = Template("shell");
		GameObject flash = new GameObject("flash");
		WeaponFX effects = new GameObject("effects").AddComponent<WeaponFX>();
		// On a child object; Fire's BroadcastMessage reaches it as well as the MuffGenerator on
		// the weapon itself.
		effects.transform.parent = g.transform;
		effects.FXs = new[] { new weaponFX { FXObject = flash, resetTransform = true } };
		MaterialGeneric crate = Crate(MaterialType.destructable);
		crate.transform.position = new Vector3(0, 0, 5);
		Run(1);
		Engine.Frame(0.25f, "Fire1");
		Assert.Equal(WeaponStatus.fire, weapon.weaponStatus);
		Assert.True(flash.activeSelf);
		Assert.NotNull(Find("shell(Clone)"));
		// The crate at z 5 lies on the weapon's ray along +z, and damage 3 takes it from 10 to 7.
		Assert.Equal(7, crate.durability);
		Run(1);
		Assert.Equal(WeaponStatus.reload, weapon.weaponStatus);
		Run(1);
		Assert.Equal(WeaponStatus.idle, weapon.weaponStatus);
		for (int i = 0; i < 3; i++)
		{
			Engine.Frame(0.25f, "Fire1");
			Run(1);
		}
		Assert.False(weapon.ammo.isEnoughAmmo());
		Assert.True(crate);
		// Of the three later presses, two fire, taking the crate from 7 to 4 to 1, and the last
		// finds no round left.
		Assert.Equal(1, crate.durability);
	}
}
