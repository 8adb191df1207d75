using UnityEngine;
using iGUI;

public class PlayerController : MonoBehaviour {
	public float MaxHealth = 100.0f;
	public float MoveSpeed = 150.0f;
	public float RotSpeed = 50.0f;
	public float JumpPower = 5000.0f;
	public float RateOfFire = 0.16f;
	public Transform Bullet;
	public Transform Explosion;
	public Transform Shard;
	public Texture DefaultTexture;
	public Texture DamagedTexture;
	public Texture DamagedTexture2;

	public float MaxEnergy = 100.0f;
	public float EnergyChargeRate = 100.0f;
	public float EnergyConsumptionPerFire = 10.0f;

	// Temp
	float Health;
	float lastFiredTime;
	float Energy;
	float shootTime = 0.0f;
	int lastHealthBar;
	int lastEnergyBar;

	void Awake() {
		Health = MaxHealth;
		Energy = MaxEnergy;
		// With no default assigned, the starting texture is kept so that full health restores it.
		if (DefaultTexture == null) { DefaultTexture = renderer.material.mainTexture; }
		// Zero changes just draw the initial bars.
		ChangeHealth(0);
		ChangeEnergy(0);

		lastFiredTime = Time.timeSinceLevelLoad;
	}

	// Note: uses Input.GetAxisRaw() to allow instant turning, less initial movement error and solid braking 
	void Update() {
		// Charge Energy
		ChangeEnergy(EnergyChargeRate*Time.deltaTime);


        bool isGrounded = Physics.Raycast(rigidbody.position, Vector3.down, 1);
        // In the air, thrust drops to a quarter, drag falls from 7 to 1, and a downward impulse
        // adds extra gravity.
        float multi = isGrounded?1.0f:0.25f;
				if (!isGrounded) {
					rigidbody.drag = 1;
					rigidbody.AddForce(Vector3.down*1.25f*Time.deltaTime*60.0f,ForceMode.Impulse);
				} else {
            		rigidbody.drag = 7;
				}

		// Apply thruster force
		Vector3 dir = Vector3.zero;
		dir.x = Input.GetAxisRaw("Horizontal");
		rigidbody.AddRelativeForce(dir*MoveSpeed*Time.deltaTime*60*multi,ForceMode.Acceleration); 

		// Apply jump impulse
		if (Input.GetMouseButtonDown(1) && isGrounded) {
			rigidbody.AddForce(transform.up*JumpPower,ForceMode.Impulse);
		}

		// Apply fireball
		shootTime += Time.deltaTime;
		// Fires on a fixed timer whatever the energy; each shot still costs
		// EnergyConsumptionPerFire.
		if (shootTime > 0.15f) {
			shootTime = 0.0f;
			Transform muzzle = transform.FindChild("FireMuzzle");
			Transform clone = Instantiate(Bullet,muzzle.position,muzzle.rotation) as Transform;
			// Keeps the new bullet from hitting the tank that fired it.
			Physics.IgnoreCollision(clone.collider,collider);
			lastFiredTime = Time.timeSinceLevelLoad;
			ChangeEnergy(-EnergyConsumptionPerFire);
		}
	}

	void InflictDamage(float damage) {
		ChangeHealth(-damage);
	}

	void ChangeHealth(float amount) {
		// A dead tank waits for its destruction at the end of the frame: a later hit there dies no more.
		if (Health <= 0.0f) { return; }
		Health += amount;
		if (Health<0.0f) {
			Health = 0.0f;
		}
		if (Health>MaxHealth) {
			Health = MaxHealth;
		}

		// Unlike the enemy's material, healing above two thirds restores the default texture.
		if (Health < MaxHealth*0.333) {
			renderer.material.mainTexture = DamagedTexture2;
		}
		else if (Health < MaxHealth*0.666) {
			renderer.material.mainTexture = DamagedTexture;
		} else {
			renderer.material.mainTexture = DefaultTexture;
		}

		Color tempColor;
		// Colour runs from red at zero to green at full: at half health, r and g are both about
		// 0.67.
		tempColor.r = Mathf.Lerp(1.0f,0.333f,Health/MaxHealth);
		tempColor.g = Mathf.Lerp(0.333f,1.0f,Health/MaxHealth);
		tempColor.b = 0.333f;
		tempColor.a = 0.75f;
		GameObject obj = GameObject.Find("HealthText");
		obj.renderer.material.color = tempColor;

		int healthBar = Mathf.CeilToInt(Health/10.0f);
		if (healthBar!=lastHealthBar) {
			string str = string.Empty;
			for (int i=0;i<healthBar;i++) { str += "I"; }
			TextMesh tm = (TextMesh) obj.GetComponent("TextMesh");
			tm.text = str;
			lastHealthBar = healthBar;
		}

		if (Health <= 0.0f) {
			Death();
		}
	}

	void ChangeEnergy(float amount) {
		Energy += amount;
		// Clamped to 0..MaxEnergy. With the default 100 per second charge and 10 per shot, each
		// 0.15 s gains 15 and spends 10, so firing never empties it.
		Energy = Mathf.Min(MaxEnergy,Mathf.Max(0.0f,Energy));

		int energyBar = Mathf.CeilToInt(Energy/10.0f);

		Color tempColor;
		tempColor.r = Mathf.Lerp(1.0f,0.333f,Energy/MaxEnergy);
		tempColor.g = Mathf.Lerp(0.333f,1.0f,Energy/MaxEnergy);
		tempColor.b = 0.333f;
		tempColor.a = 0.75f;
		GameObject obj = GameObject.Find("EnergyText");
		obj.renderer.material.color = tempColor;

		if (lastEnergyBar!=energyBar) {
			string str = string.Empty;
			for (int i=0;i<energyBar;i++) { str += "I"; }
			TextMesh tm = (TextMesh) obj.GetComponent("TextMesh");
			tm.text = str;
			lastEnergyBar = energyBar;
		}
	}

	void Death() {
		// Zeroes the energy display, then asks the object named GameController to count the lost
		// life and start the respawn timer.
		ChangeEnergy(-Energy);
		GameObject obj = GameObject.Find("GameController");
		obj.SendMessage("NotifyPlayerDeath");
		Transform clone = Instantiate(Explosion,transform.position,transform.rotation) as Transform;
		// The explosion and the 20 shards take the tank's current material colour.
		clone.renderer.material.color = renderer.material.color;
		
		int AmountOfShards = 20;
		for (int i=0;i<AmountOfShards;i++) {
			Transform shardClone = Instantiate(Shard,transform.position,transform.rotation) as Transform;
			shardClone.renderer.material.color = renderer.material.color;
			shardClone.localScale = Vector3.one*UnityEngine.Random.Range(0.25f,0.5f);
			Vector3 randomVector = new Vector3(transform.position.x+UnityEngine.Random.Range(-2.0f,2.0f), transform.position.y+UnityEngine.Random.Range(-1.0f,1.0f),transform.position.z+UnityEngine.Random.Range(-2.0f,2.0f));
			shardClone.rigidbody.MovePosition(randomVector);
			shardClone.rigidbody.AddExplosionForce(200f, transform.position, 50.0f);
		}
		
		DestroyObject(gameObject);
	}
}
