/*
 * Drops this object along its local y direction with a growing offset from a random x start, and
 * snaps it back to its start position when the offset passes -0.4 or eatResetFlag is raised.
 * ikResetFlag also restores the start position.
 */
using UnityEngine;

public class game_moveobject : MonoBehaviour {
	
	public static float tiltPosY = 0;
	
	private Vector3 resPos = new Vector3(0,0,0);
	
	public GameObject eyeL;
	public GameObject eyeR;
	
	public GameObject audio_a;
	public GameObject audio_b;
	public GameObject audio_c;
	
	public static float chikuwaT;
	
	private float randomPosX;
	
	public static bool ikResetFlag;
	
	private float moveY;
	
	public static bool eatResetFlag;
	
	// Use this for initialization
	void Start () 
	{
		ikResetFlag = false;
		resPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(ikResetFlag)
		{
			ikResetFlag = false;
			transform.position = resPos;
		}
		
		Matrix4x4 mat = transform.worldToLocalMatrix;
		
		Vector3 vy = new Vector3(mat.m10,mat.m11,mat.m12).normalized;
		
		Vector3 targetPos = new Vector3(randomPosX,transform.position.y,transform.position.z);
		
		
		// moveY is cumulative and is added to the current position each frame, so the object
		// speeds up along -vy through a cycle.
		moveY = moveY - (Time.deltaTime*1.2f);
		
		targetPos = targetPos + moveY*vy;
		
		if(moveY < -0.4f  || eatResetFlag)
		{
			moveY = 0.0f;
			targetPos = resPos;
			
			transform.position = resPos;
			
			// The next cycle's x comes from this value, drawn between -2 and 2; the reset itself
			// uses resPos.
			randomPosX = Random.Range(-2f, 2f);
			
			if(eatResetFlag)
			{
				// audio_b plays only when the reset came from eatResetFlag, not when the object
				// timed out.
				audio_b.audio.Play();
			}
			
			eatResetFlag = false;
			
		}

		
		transform.position = targetPos;
	}

    /// <summary>
    /// Plays the clip from a temporary object at the given position with logarithmic rolloff, and
    /// destroys that object after clip.length seconds.
    /// </summary>
    private AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		GameObject audioChild = new GameObject("One shot audio:"+clip.name);
        audioChild.transform.position = position;
        AudioSource audioChildObj = audioChild.AddComponent<AudioSource>();

		audioChildObj.rolloffMode = AudioRolloffMode.Logarithmic;
		
        audioChildObj.clip = clip;
		audioChildObj.volume = volume;
        audioChildObj.Play();

        Destroy( audioChild,clip.length);
		return audioChildObj;
	}
	
	

}
