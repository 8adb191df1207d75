/*
 * Keeps the config widgets and ConfigObj's static settings in step. Start fills the widgets from
 * ConfigObj, Update copies them back every frame, and SaveConfig writes the statics to PlayerPrefs
 * under the keys ConfigObj reads.
 */
using UnityEngine;

public class ConfigSystem : MonoBehaviour
{
		
	public	UIPanel	configPanel;
	public	UICheckbox bgmCheckBox;
	public	UICheckbox seCheckBox;
	public	UISlider	bgmSlider;
	public	UISlider	seSlider;
	public	UICheckbox gamenKoukaUI;
	// Use this for initialization
	void Start ()
	{
		// A stored 1 shows as checked; GG.ggParticleFlag mirrors the effect checkbox.
		bgmCheckBox.isChecked = (ConfigObj.bgm_mute == 1) ? true : false;
		seCheckBox.isChecked = (ConfigObj.se_mute == 1) ? true : false;
		bgmSlider.sliderValue = ConfigObj.bgm_vol;
		seSlider.sliderValue = ConfigObj.se_vol;
		gamenKoukaUI.isChecked = (ConfigObj.gamenkouka_flag == 1) ? true : false;		
		GG.ggParticleFlag = gamenKoukaUI.isChecked;
	}

	// Update is called once per frame
	void Update ()
	{
		ConfigObj.bgm_mute = bgmCheckBox.isChecked ? 1 : 0;
		ConfigObj.se_mute = seCheckBox.isChecked ? 1 : 0;
		ConfigObj.bgm_vol = bgmSlider.sliderValue;
		ConfigObj.se_vol = seSlider.sliderValue;
		// SetBGMSE reaches this object's components each frame while the panel is enabled, or
		// every frame when no panel is assigned; a missing receiver raises no error.
		if(configPanel){
			if(configPanel.enabled){
				gameObject.SendMessage("SetBGMSE",string.Empty,SendMessageOptions.DontRequireReceiver);				
			}
		}
		else{
			gameObject.SendMessage("SetBGMSE",string.Empty,SendMessageOptions.DontRequireReceiver);
		}
		
		ConfigObj.gamenkouka_flag = gamenKoukaUI.isChecked ? 1 : 0;
		GG.ggParticleFlag = gamenKoukaUI.isChecked;
	}
	
	public static void SaveConfig(){
		PlayerPrefs.SetInt("bgm_mute",ConfigObj.bgm_mute);
		PlayerPrefs.SetInt("se_mute",ConfigObj.se_mute);
		PlayerPrefs.SetFloat("bgm_vol",ConfigObj.bgm_vol);
		PlayerPrefs.SetFloat("se_vol",ConfigObj.se_vol);
		PlayerPrefs.SetInt("ggParticleFlag",ConfigObj.gamenkouka_flag);
		
		PlayerPrefs.Save();
	}
}
