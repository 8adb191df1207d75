/*
 * Holds audio and screen-effect settings in static fields, loads them from PlayerPrefs in Awake
 * and keeps this object alive across scene loads.
 */
using UnityEngine;

public class ConfigObj : MonoBehaviour
{
	public static int gamenkouka_flag = 1;
	public static int bgm_mute;
	public static int se_mute;
	public static float bgm_vol;
	public static float se_vol;
	public static bool bgm_flag;
	
	// Use this for initialization
	void Awake(){
		// When nothing is saved, both flags default to 1 and both volumes to 0.5; the keys match
		// ConfigSystem.SaveConfig.
		bgm_mute = PlayerPrefs.GetInt("bgm_mute",1);
		se_mute = PlayerPrefs.GetInt("se_mute",1);
		bgm_vol = PlayerPrefs.GetFloat("bgm_vol",0.5f);
		se_vol = PlayerPrefs.GetFloat("se_vol",0.5f);
		
		bgm_flag = false;
		gamenkouka_flag= PlayerPrefs.GetInt("ggParticleFlag",1);
	}

	void Start(){
		DontDestroyOnLoad(gameObject);	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
