/*
 * Scene controller whose private methods are reached by name through Unity messaging; apart from
 * SetBGM calling SetBGMSE, none of them calls another. Pausing saves and zeroes Time.timeScale and
 * GG.gameLevel, and scene changes go through FadeScene. It also toggles the shared CheckTrigger3
 * gate that the touch scripts read, and uses remote XML to fill a label or pick a page to open.
 */
using UnityEngine;
using System.Xml;

public class SystemMain : MonoBehaviour {
	
	public GameObject target;
	public TextMesh rss_obj;
	/// <summary>
	/// Saved by GamePause and restored by the cancel methods and GoTitle; it holds 0 until
	/// GamePause first runs.
	/// </summary>
	private float before_TimeScale;

	public UIPanel configPanel;

	public string nextSceneString = string.Empty;
	
	// Use this for initialization
	void Awake () {
		Application.targetFrameRate = 60;
		Application.runInBackground = true;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void check(){
	}
	
	
	void ResetPlay(){
		if(target){
			target.animation.Play();
		}
	}
	
	void DisableCameraLookAt(){
		// While true, ZoomPan freezes, TouchHit ignores taps and checkMousePos stops moving its
		// player.
		MenuTriggerCheck.CheckTrigger3 = true;
	}
	
	void EnableCameraLookAt(){
		MenuTriggerCheck.CheckTrigger3 = false;
	}
	
	
	void ScreenShot(){
		Application.CaptureScreenshot("ss.png");
	}
	
	
	void xmlLoader() {
		string url = "http://www.studio.example/rss/test.xml";
		
		XmlDocument doc = new XmlDocument();
		// With no resolver, external entities and DTDs named in the feed are not fetched.
		doc.XmlResolver = null;

		try {
			doc.Load(url);		
			
			XmlNodeList node_list = doc.SelectNodes("statuses/status/text");
			
			if(node_list == null){
				return;
			}
			else{
				if(rss_obj){
					
					// Node texts are joined one per line; no nodes leave the label blank, and any
					// load or parse failure shows error instead.
					rss_obj.text = string.Empty;
					for ( int i = 0; i < node_list.Count; i++ ){
						if(i > 0){
							rss_obj.text += "\n";
						}
					    rss_obj.text += node_list[i].InnerText;
					}
				}
			}
		}
		catch{
			if(rss_obj){
				rss_obj.text = "error";
			}
			
		}
	}
	
	
	void webAccess() {
		string url = "http://www.studio.example/rss/url.xml";
		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;

		try {
			doc.Load(url);		
			
			XmlNodeList node_list = doc.SelectNodes("statuses/status/text");
			
			if(node_list == null){
				
				Application.OpenURL("http://www.studio.example/");
			}
			else{
				// With no nodes the indexer gives null, reading InnerText throws, and the catch
				// opens the fallback page; only absolute http or https links are opened.
				string link = node_list[0].InnerText;
				System.Uri uri;
				if(System.Uri.TryCreate(link, System.UriKind.Absolute, out uri)
					&& (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps)){
					Application.OpenURL(link);
				}
				else{
					Application.OpenURL("http://www.studio.example/");
				}
			}
		}
		catch{
			Application.OpenURL("http://www.studio.example/");
		}
	}
	
	
	void GoTitle(){
		FadeScene.btnState0 = true;
		FadeScene.loadLevelString = nextSceneString;
		// Puts back the speed saved by GamePause, where the other two title exits force speed 1.
		Time.timeScale = before_TimeScale;
	}
	
	
	void GoTitleFromGarary(){
		FadeScene.btnState0 = true;
		FadeScene.loadLevelString = nextSceneString;
		Time.timeScale = 1f;
	}
	
	void GoTitleFromConfig(){
		ConfigSystem.SaveConfig();
		
		FadeScene.btnState0 = true;
		FadeScene.loadLevelString = nextSceneString;
		Time.timeScale = 1f;
	}
	
	
	void GamePause(){
		
		// Level 10 marks the pause; the old level is kept so the cancel methods can restore it.
		GG.before_gameLevel = GG.gameLevel;
		GG.gameLevel = 10;
		before_TimeScale = Time.timeScale;
		Time.timeScale = 0.0f;
		GameObject timeKeeper = GameObject.FindWithTag("TimeKeeper");
		if(timeKeeper) timeKeeper.BroadcastMessage("PauseGame", SendMessageOptions.DontRequireReceiver);
	}
	
	
	void GamePauseCancel(){
		
		Time.timeScale = before_TimeScale;
		GG.gameLevel = GG.before_gameLevel;
		GameObject timeKeeper = GameObject.FindWithTag("TimeKeeper");
		if(timeKeeper) timeKeeper.BroadcastMessage("ResumeGame", SendMessageOptions.DontRequireReceiver);
	}
	
	
	void OnConfiguseCancel(){
		
		// Same restore as GamePauseCancel, but with no ResumeGame broadcast.
		Time.timeScale = before_TimeScale;
		GG.gameLevel = GG.before_gameLevel;
	}
	
	
	void OnOffConfig(){
		
	}
	
	
	// ConfigSystem sends SetBGMSE, GameLevelMain SetBGM with the track it plays: the music takes
	// ConfigObj's volume and mute.
	private AudioSource bgm;
	
	void SetBGM(AudioSource source){
		bgm = source;
		SetBGMSE();
	}
	
	void SetBGMSE(){
		AudioSource music = bgm ? bgm : audio;
		if(music){
			music.volume = ConfigObj.bgm_vol;
			// A bgm_mute of 1 means sound on; any other value mutes.
			music.mute = (ConfigObj.bgm_mute != 1);
		}
	}
	
	
	void OffConfig(){
		
	}

}
