// Stand-in for the scene file: builds in code the objects the scene would hold, with their Inspector
// values. Art is blank placeholders named after their fields.
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Empties the world and builds the scene in it. Level 1 runs east from its spawn, level 2
	/// south and level 3 north.
	/// </summary>
	public static void Build()
	{
		World.Clear();
		GameObject playerSpawn = Place("playerSpawn", 500, 500);
		GameObject level1SpawnPoint = Place("level1SpawnPoint", 0, 0);
		GameObject level2SpawnPoint = Place("level2SpawnPoint", 0, -20);
		GameObject level3SpawnPoint = Place("level3SpawnPoint", 0, 20);

		GameObject player = Solid("player", 0, 0, 0.5f, 1, 0.5f, "Player");
		Player playerScript = Add<Player>(player);
		playerScript.playerSpeed = 5;
		playerScript.playerSpawn = playerSpawn;
		Inventory inventory = Add<Inventory>(player);
		inventory.playerHP = 3;
		inventory.playerMaxHP = 8;
		Guns guns = Add<Guns>(player);
		guns.shotgunDamage = 2;
		guns.knifeDamage = 1;
		guns.shotgunHitEffect = Effect("shotgunHitEffect");
		guns.bloodEffect = Effect("bloodEffect");
		guns.bloodRedEffect = Effect("bloodRedEffect");
		guns.bloodBlueEffect = Effect("bloodBlueEffect");
		guns.knifeHitEffect = Effect("knifeHitEffect");
		Menu menu = Add<Menu>(player);
		menu.level1SpawnPoint = level1SpawnPoint;
		menu.level2SpawnPoint = level2SpawnPoint;
		menu.level3SpawnPoint = level3SpawnPoint;
		Add<MouseLook>(player).sensitivity = 2;
		MyReset reset = Add<MyReset>(player);
		Add<Score>(player);
		Add<Timer>(player);
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();

		GameObject camera = Child(player, "camera", 0, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		GameObject weapons = Child(camera, "weapons", 0);
		WeaponSwitching switching = Add<WeaponSwitching>(weapons);
		switching.player = player;
		switching.knife = guns.knifeSprite = Weapon(weapons, "knife");
		switching.shotgun = guns.shotgunSprite = playerScript.shotgunSprite = Weapon(weapons, "shotgun");
		switching.shotgun.SetActive(false);

		// Level 1, the Prison: pickups in a row, the green door before its key, and the grates.
		Pickup<ItemBanana>("banana", 2, 0, "Banana");
		Pickup<ItemHeart>("heart", 4, 0, "Heart");
		Pickup<Shells>("shells", 6, 0, "Shells");
		Add<Door>(Door("greenDoor", 8, 0, 1, 2)).greenDoor = true;
		Pickup<ItemKeyCard>("greenKeyCard", 10, 0, "Card").thisIsGreen = true;
		reset.shotguns = new GameObject[] { Pickup<ItemShotgun>("shotgunPickup", 12, 0, "Untagged").gameObject };
		Grate grate1 = Add<Grate>(Solid("grate1", 12, -2, 1, 1, 1, "Untagged"));
		Grate grate2 = Add<Grate>(Solid("grate2", 30, 0, 1, 1, 1, "Untagged"));
		grate1.otherGrate = grate2.gameObject;
		grate2.otherGrate = grate1.gameObject;
		grate1.gameObject.AddComponent<AudioSource>();
		grate2.gameObject.AddComponent<AudioSource>();
		Add<Elevator>(Solid("level1end", 32, 0, 1, 1, 1, "Untagged")).level1end = true;
		GameObject billboard = Place("billboard", 3, 3);
		billboard.AddComponent<SpriteRenderer>();
		Add<Billboard>(billboard);

		// Level 2, the Freezer: a monkey behind glass, and a turret that shoots across the way at a wall.
		GameObject glass = Solid("glass", 0, -22, 2, 2, 0.2f, "Glass");
		glass.AddComponent<AudioSource>();
		Monkey monkey = Add<Monkey>(Solid("monkey", 0, -23, 0.5f, 0.5f, 0.5f, "Monkey"));
		monkey.glass = glass;
		glass.AddComponent<SpriteRenderer>().sprite = monkey.glass001;
		glass.AddComponent<Animator>().ShowSprite("shattered", monkey.glass005, monkey.glass001);
		monkey.gameObject.AddComponent<Animator>();
		monkey.gameObject.AddComponent<SpriteRenderer>();
		GameObject turretBullet = Place("turretBullet", 0, 0);
		turretBullet.SetActive(false);
		DelayBullet delayBullet = Add<DelayBullet>(Bullet(turretBullet, "delayBullet"));
		delayBullet.speed = 6;
		delayBullet.destroyTime = 2;
		delayBullet.hurtDisplayTime = 0.5f;
		delayBullet.damage = 1;
		delayBullet.delay = 0.3f;
		delayBullet.parent = turretBullet;
		delayBullet.bulletSprite = Child(delayBullet.gameObject, "delayBulletSprite", 0);
		delayBullet.bulletSprite.AddComponent<SpriteRenderer>();
		delayBullet.hitSprite = Effect("hitSprite");
		Turret turret = Add<Turret>(Enemy("turret", -3, -26, 90, "Turret"));
		turret.turretHP = 2;
		turret.gunRange = 4;
		turret.shootInterval = 1;
		turret.bullet = turretBullet.transform;
		turret.gun = Gun(turret.gameObject, "turretGun");
		Solid("wall", 4, -26, 0.2f, 3, 4, "Wall");
		Add<Elevator>(Solid("level2end", 0, -30, 1, 1, 1, "Untagged")).level2end = true;

		// Level 3, Hell?: a cracked wall on the right, and a snake behind a door ahead.
		GameObject crackedWall = Solid("crackedWall", 2, 20, 0.2f, 2, 2, "CrackedWall");
		crackedWall.AddComponent<Animator>();
		crackedWall.AddComponent<AudioSource>();
		Add<Door>(Door("door", 0, 25, 2, 1));
		GameObject snakeBullet = Bullet(null, "bullet");
		snakeBullet.SetActive(false);
		Bullet bullet = Add<Bullet>(snakeBullet);
		bullet.speed = 6;
		bullet.destroyTime = 2;
		bullet.hurtDisplayTime = 0.5f;
		bullet.damage = 1;
		bullet.bulletSprite = Child(snakeBullet, "bulletSprite", 0);
		bullet.bulletSprite.AddComponent<SpriteRenderer>();
		bullet.hitSprite = delayBullet.hitSprite;
		Snake snake = Add<Snake>(Enemy("snake", 0, 28, 180, "Snake"));
		snake.snakeHP = 2;
		snake.moveSpeed = 2;
		snake.target = player.transform;
		snake.gunRange = 4;
		snake.followRange = 5;
		snake.shootInterval = 1;
		snake.bullet = snakeBullet.transform;
		snake.gun = Gun(snake.gameObject, "snakeGun");
		snake.gameObject.AddComponent<NavMeshAgent>().speed = snake.moveSpeed;
		Add<Elevator>(Solid("level3end", -4, 20, 1, 1, 1, "Untagged")).level3end = true;
	}

	/// <summary>
	/// The object of that name, for the tests.
	/// </summary>
	public static GameObject Find(string name)
	{
		return World.objects.Find(found => found.name == name);
	}

	static GameObject Place(string name, float x, float z, float yaw = 0, string tag = "Untagged")
	{
		GameObject placed = new GameObject(name);
		placed.tag = tag;
		placed.transform.position = new Vector3(x, 0.5f, z);
		placed.transform.rotation = Quaternion.Euler(0, yaw, 0);
		return placed;
	}

	/// <summary>
	/// An object with a box collider of the given size.
	/// </summary>
	static GameObject Solid(string name, float x, float z, float width, float height, float depth, string tag)
	{
		GameObject solid = Place(name, x, z, 0, tag);
		solid.transform.localScale = new Vector3(width, height, depth);
		solid.AddComponent<BoxCollider>();
		return solid;
	}

	/// <summary>
	/// A child that keeps its parent's facing, the given distance ahead of it.
	/// </summary>
	static GameObject Child(GameObject parent, string name, float ahead, string tag = "Untagged")
	{
		GameObject child = Place(name, 0, 0, 0, tag);
		child.transform.parent = parent.transform;
		child.transform.position = parent.transform.position + parent.transform.forward * ahead;
		child.transform.rotation = parent.transform.rotation;
		return child;
	}

	/// <summary>
	/// Adds a script with its art filled in by blank placeholders named after their fields.
	/// </summary>
	static T Add<T>(GameObject target) where T : MonoBehaviour, new()
	{
		T script = target.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(Texture) || field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Sprite) || field.FieldType == typeof(GUISkin))
			{
				Object art = (Object)System.Activator.CreateInstance(field.FieldType);
				art.name = field.Name;
				field.SetValue(script, art);
			}
		}
		return script;
	}

	static T Pickup<T>(string name, float x, float z, string tag) where T : MonoBehaviour, new()
	{
		GameObject pickup = Solid(name, x, z, 1, 1, 1, tag);
		pickup.AddComponent<SpriteRenderer>();
		pickup.AddComponent<AudioSource>();
		return Add<T>(pickup);
	}

	static GameObject Door(string name, float x, float z, float width, float depth)
	{
		GameObject door = Solid(name, x, z, width, 2, depth, "Door");
		door.AddComponent<Animator>();
		door.AddComponent<AudioSource>();
		return door;
	}

	static GameObject Weapon(GameObject weapons, string name)
	{
		GameObject weapon = Child(weapons, name, 0.3f);
		weapon.AddComponent<Animator>();
		weapon.AddComponent<SpriteRenderer>();
		Add<ShotgunBob>(weapon);
		return weapon;
	}

	/// <summary>
	/// A snake or turret: both colliders and an animator.
	/// </summary>
	static GameObject Enemy(string name, float x, float z, float yaw, string tag)
	{
		GameObject enemy = Solid(name, x, z, 1, 1, 1, tag);
		enemy.transform.rotation = Quaternion.Euler(0, yaw, 0);
		enemy.AddComponent<CapsuleCollider>();
		enemy.AddComponent<Animator>();
		return enemy;
	}

	/// <summary>
	/// A gun ahead of an enemy and above the line of sight, so its shots don't hide the player
	/// from the enemy, nor the enemy from the player's weapons.
	/// </summary>
	static Transform Gun(GameObject enemy, string name)
	{
		Transform gun = Child(enemy, name, 0.8f).transform;
		gun.position += Vector3.up * 0.3f;
		return gun;
	}

	/// <summary>
	/// A small shot with its sound, under the given parent when there is one.
	/// </summary>
	static GameObject Bullet(GameObject parent, string name)
	{
		GameObject shot = parent == null ? Place(name, 0, 0) : Child(parent, name, 0);
		shot.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		shot.AddComponent<BoxCollider>();
		shot.AddComponent<AudioSource>();
		return shot;
	}

	/// <summary>
	/// An effect prefab that vanishes half a second after it is made.
	/// </summary>
	static GameObject Effect(string name)
	{
		GameObject effect = Place(name, 0, 0);
		effect.SetActive(false);
		effect.AddComponent<SpriteRenderer>();
		Add<DestroyAfter>(effect).timeToDestruction = 0.5f;
		return effect;
	}
}
