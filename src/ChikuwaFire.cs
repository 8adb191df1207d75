/*
 * Throws a projectile on a 0.5-second timer while game_MeshMorpher reports play mode 1 and no
 * damage. Each tick chooses a hammer or a normal throw, a random spawn point and the current
 * rotation. In the same frame, FireRocket instantiates the matching prefab, adjusts its height and
 * mass by EatChikuwa.ChikuwaEatCount and pushes it along the spawner's up axis.
 */
using UnityEngine;


public class ChikuwaFire : MonoBehaviour
{
	public GameObject target;
	public GameObject target2;
	public HeadLookController	headLook;
	private bool shutFlag;
	private bool hammerFlag;
	
	public float speed = 10f;
	public float smooth = 2f;
	public float tiltAngle = 10f;
	private Vector3 defPos = new Vector3(0f,0f,0f);
	private Quaternion defRot = new Quaternion(0f,0f,0f,0f);
	private Vector3 attackPos = new Vector3(0f,0f,0f);
	private float ctime;
	private int nonTammerCount;
	// Use this for initialization
	void Start ()
	{
				defPos = transform.position;
				defRot = transform.rotation;
				shutFlag =false;
				hammerFlag = false;
				ctime = 0;
				nonTammerCount = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
			if(game_MeshMorpher.gamePlayMode==1 && !game_MeshMorpher.damegaFlag){
					ctime += Time.deltaTime;
					// A hammer is chosen with chance 1 in 3, because integer Range(0,3) returns 0
					// to 2, or 1 in 2 once more than 10 ticks in a row have passed without one.
					if (ctime >= 0.5f) {
							ctime = 0;
							if(nonTammerCount >10){
									if(Random.Range(0,2) == 1){
											hammerFlag = true;
											nonTammerCount = 0;
									}
							}
							else if(Random.Range(0,3) == 1){
									hammerFlag = true;
									nonTammerCount = 0;		
							}
							if(!hammerFlag){
								nonTammerCount++;
							}
							attackPos.x = Random.Range (0, Screen.width);
							attackPos.y = Screen.height * 0.9f;
							attackPos.z = 100;
							attackPos = Camera.main.ScreenToWorldPoint (attackPos);
							// Integer Random.Range gives a spawn x from -4 to 3.
							defPos = new Vector3(Random.Range(-4,4),2.8f,-9.3f);

							defRot = transform.rotation;
							shutFlag = true	;
					}
			}
			if(shutFlag){
				FireRocket(attackPos);
				shutFlag = false;
			}
		
		
	}

	private void FireRocket(Vector3 at){
		GameObject thrown;
		// By eat count: above 19, both prefabs spawn 1.4 lower with mass 1. From 10 to 19, the
		// hammer keeps its height with mass 2 and the other drops 0.6 with mass 1.5. Below 10,
		// only the hammer changes, rising by 1.4.
		if(hammerFlag){
				hammerFlag = false;
				if(EatChikuwa.ChikuwaEatCount > 9 && EatChikuwa.ChikuwaEatCount <= 19){
						
				}
				else if(EatChikuwa.ChikuwaEatCount > 19){
						defPos.y -=1.4f;
				}
				else {
						defPos.y +=1.4f;
				}
				thrown = Instantiate(target2,defPos, transform.rotation) as GameObject;
				if(EatChikuwa.ChikuwaEatCount > 9 && EatChikuwa.ChikuwaEatCount <= 19){
						thrown.rigidbody.mass=2f;
				}
				else if(EatChikuwa.ChikuwaEatCount > 19){
						thrown.rigidbody.mass=1f;
				}
				else{
				
				}
		}
		else{
				if(EatChikuwa.ChikuwaEatCount > 9 && EatChikuwa.ChikuwaEatCount <= 19){
						defPos.y -=0.6f;
				}
				else if(EatChikuwa.ChikuwaEatCount > 19){
						defPos.y -=1.4f;
				}
				else{
						
				}
				thrown = Instantiate(target,defPos, transform.rotation) as GameObject;
				if(EatChikuwa.ChikuwaEatCount > 9 && EatChikuwa.ChikuwaEatCount <= 19){
						thrown.rigidbody.mass=1.5f;

				}
				else if(EatChikuwa.ChikuwaEatCount > 19){
						thrown.rigidbody.mass=1f;
				}
				else {
				}
		}
		// One AddForce of 3000 along the spawner's up axis, which requires both prefabs to have a
		// Rigidbody.
		Vector3 thrown_force = defRot * ( Vector3.up * 3000f );
			thrown.rigidbody.AddForce(thrown_force.x, thrown_force.y, thrown_force.z);
	}
	
	
			

}
