/*
 * Builds the tank sample's two scenes from code. The title has Play and Quit texts that take mouse
 * hits through box colliders, plus a cursor drawn as a GUITexture. The play scene has its camera,
 * ground, status texts, and explosion, shard, bullet, player, powerup and two enemy prefabs, all
 * handed to GameController. TankBuild lists the two scene names in build order, and MainCamera is
 * shared with the tool scenes.
 */
using UnityEngine;

namespace Player
{
	/// <summary>
	/// The tank sample's own build (Player --build tank): scene 0 its title, scene 1 its play scene.
	/// Physics is not simulated, so the ground only answers the ground probes: bodies have no gravity
	/// there, and a hit is a contact typed in the Player.
	/// </summary>
	public static partial class Scenes
	{
		public static readonly string[] TankBuild = { "TankTitle", "TankGame" };

		// A 3D text: its mesh's renderer and its TextMesh.
		static GameObject Text3D(string name, float x, float y, string text)
		{
			// Each text's material is looked up by the object's own name, so Title, Play and Quit
			// each get a separate one.
			GameObject g = Obj(name, null, x, y, 0);
			Add<MeshRenderer>(g, r => r.sharedMaterial = Mat(name));
			Add<TextMesh>(g, t => t.text = text);
			return g;
		}
		static GameObject MainCamera(float x, float y, float z)
		{
			GameObject cam = Obj("Main Camera", null, x, y, z);
			// The MainCamera tag is what Unity's Camera.main looks for.
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			return cam;
		}

		// ---- tank scene 0: title; Play and Quit answer the mouse through their colliders ----
		static void TankTitleScene()
		{
			MainCamera(0, 0, -10);
			Text3D("Title", 0, 2, "TANK");
			foreach (string item in new[] { "Play", "Quit" })
			{
				// Play sits at y 0 and Quit at y -2, below the title at 2. Each box collider is 4
				// wide, so a click along the whole word hits it.
				GameObject g = Text3D(item, 0, item == "Play" ? 0 : -2, item);
				Add<BoxCollider>(g, b => b.size = new Vector3(4, 1, 1));
				Add<MenuControl>(g);
			}
			GameObject cursor = Obj("Cursor", null, 0.5f, 0.5f, 0);
			// At zero scale the GUITexture takes its size from pixelInset alone. Here that is a 32
			// by 32 image whose lower-left corner sits at the viewport centre (0.5, 0.5).
			cursor.transform.localScale = Vector3.zero;
			Add<GUITexture>(cursor, t => { t.texture = Tex("cursor", 32, 32); t.pixelInset = new Rect(0, 0, 32, 32); });
			Add<Cursor>(cursor);
			Add<TitleScreen>(Obj("TitleScreen"));
		}

		// ---- tank scene 1: play ----
		static void TankGameScene()
		{
			Add<CameraController>(MainCamera(0, 7.5f, -7.5f));
			// The ground box is 1 high and centred at -0.51, so its top is at -0.01, just below
			// the player placed at y 0.5.
			Add<BoxCollider>(Obj("Ground", null, 0, -0.51f, 0), b => b.size = new Vector3(400, 1, 400));
			// Six status texts, all empty and all at the origin.
			foreach (string t in new[] { "CenterText", "CenterText2", "ScoreText", "HealthText", "LifeText", "EnergyText" }) Text3D(t, 0, 0, "");

			GameObject explosion = Obj("Explosion");
			Add<MeshRenderer>(explosion, r => r.sharedMaterial = Mat("explosion"));
			Add<FlareController>(explosion, f => f.Duration = 0.5f);
			Prefab(explosion);
			GameObject shard = Obj("Shard");
			Add<MeshRenderer>(shard, r => r.sharedMaterial = Mat("shard"));
			Add<Rigidbody>(shard);
			Add<ShardController>(shard);
			Prefab(shard);
			GameObject bullet = Obj("Bullet");
			Add<MeshRenderer>(bullet, r => r.sharedMaterial = Mat("bullet"));
			Add<SphereCollider>(bullet);
			// The bullet's mass of 0.02 is tiny against the player's 500.
			Add<Rigidbody>(bullet, r => { r.useGravity = false; r.mass = 0.02f; });
			Add<BulletController>(bullet, b => b.Explosion = explosion.transform);
			Prefab(bullet);

			GameObject player = Obj("Player", null, 0, 0.5f, 0);
			player.tag = "Player";
			Add<MeshRenderer>(player, r => r.sharedMaterial = Mat("tank", Tex("tank")));
			Add<BoxCollider>(player);
			Add<Rigidbody>(player, r => { r.useGravity = false; r.mass = 500; });
			Obj("FireMuzzle", player, 0, 0.5f, 1.5f);
			Add<PlayerController>(player, p =>
			{
				p.Bullet = bullet.transform; p.Explosion = explosion.transform; p.Shard = shard.transform;
				p.DamagedTexture = Tex("tank_damaged"); p.DamagedTexture2 = Tex("tank_damaged2");
			});
			Prefab(player);

			GameObject powerup = Obj("HealthPowerup");
			Add<BoxCollider>(powerup, b => b.isTrigger = true);
			Add<PowerupController>(powerup);
			Prefab(powerup);

			Add<GameController>(Obj("GameController"), g =>
			{
				g.Player = player.transform; g.HealthPowerup = powerup.transform;
				// The two enemy prefabs differ only in name, scale and health: Enemy has 1 and
				// 100, BigEnemy has 2 and 300.
				g.Enemy = Enemy("Enemy", 1, 100, explosion, shard); g.BigEnemy = Enemy("BigEnemy", 2, 300, explosion, shard);
			});
		}
		static Transform Enemy(string name, float size, float health, GameObject explosion, GameObject shard)
		{
			GameObject e = Obj(name);
			e.tag = "Enemy";
			// Size scales every axis, so BigEnemy is twice as large in each direction.
			e.transform.localScale = Vector3.one * size;
			MeshRenderer coa = Add<MeshRenderer>(e, r => r.sharedMaterials = new[] { Mat("enemy") });
			Add<BoxCollider>(e);
			Add<Rigidbody>(e, r => r.useGravity = false);
			Add<ParticleEmitter>(Obj("Smoke", e));
			Add<EnemyController>(e, c =>
			{
				c.MaxHealth = health; c.Explosion = explosion.transform; c.Shard = shard.transform; c.coa = coa;
				c.DefaultTexture = Mat("enemy"); c.DamagedTexture = Mat("enemy_damaged"); c.DamagedTexture2 = Mat("enemy_damaged2");
			});
			return Prefab(e).transform;
		}
	}
}
