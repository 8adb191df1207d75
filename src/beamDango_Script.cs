/*
 * Plays a cutting sequence on the dango and then removes it. Update moves kireruCase through two
 * animations, then a one-second rise and fall of timeCount, and destroys the object at stage 4.
 * setBlood chooses which blood effect is shown, and the same choice decides which emitter is
 * stopped later. setColorChange swaps the first shared material on both renderers.
 */
using System;
using UnityEngine;

[Serializable]
public class beamDango_Script : MonoBehaviour
{

public GameObject dango;
public GameObject blood;
public GameObject blood_big;

public Material mate_black;//黒
public Material mate_red;//赤
public Material mate_green;//緑

public Renderer dango_coa1;
public Renderer dango_coa2;

private float timeCount;
private int kireruCase;
private  bool BigFlag;	
	
    /// <summary>
    /// Both blood effects stay hidden until setBlood enables one of them.
    /// </summary>
    public virtual void Awake  ()
    {
		
			if(blood) 
				blood.SetActive(false);
			if(blood_big) 
				blood_big.SetActive(false);
			timeCount=0;
		kireruCase=0;
		BigFlag=false;
    }

    public virtual void Start  ()
    {
			dango.animation["kireru2"].speed=8.0f;
			dango.animation["kireru3"].speed=2.0f;

			dango.animation.Play("kireru2");
		
			var pos = transform.position;
			pos.y = 0;
			transform.position = pos;
    }

    public virtual void Update  ()
    {
			
				// Keeps the object pinned at y 0 until the final stage.
				if(kireruCase<4){
						var pos = transform.position;
						pos.y = 0;
						transform.position = pos;
				}
       switch(kireruCase){
			case 0:
				if(!dango.animation.IsPlaying("kireru2")){
					kireruCase=1;
					dango.animation.Play("kireru3");
				}
				break;
			case 1:
				if(!dango.animation.IsPlaying("kireru3")){
					kireruCase=2;
				}
				break;
			 
			case 2:
				// Once more than one second has built up, the count is clamped to 1 and the chosen
				// emitter stops.
				timeCount+=Timekeeper.delta;
				if(timeCount>1.0f){
					timeCount=1.0f;
					kireruCase=3;
					if(BigFlag){
						if(blood_big)
							blood_big.GetComponent<ParticleEmitter>().emit=false;
					}
					else{
						if(blood)
							blood.GetComponent<ParticleEmitter>().emit=false;
					}					
				}
				break;
			
				
			case 3:
				// Counts the clamped 1 back down to 0 before the destroy stage.
				timeCount-=Timekeeper.delta;
				if(timeCount<=0){
					timeCount=0;
					kireruCase=4;
				}
				break;
			
			case 4:
				Destroy(gameObject);
				break;
			}
			 
    }

    public  void setBlood  (bool bigFlag){
			BigFlag=bigFlag;
			if(bigFlag){
				if(blood_big) 
					blood_big.SetActive(true);
			}
			else{
				if(blood) 
					blood.SetActive(true);
			}
		}

    public  void setColorChange  (int enemyColorNo){
        // Colour numbers outside 0 to 2 fall back to black.
        Material[] newMat=dango_coa1.sharedMaterials;
        switch(enemyColorNo){
			case 0:
				newMat[0]=mate_black;
				break;
			case 1:
				newMat[0]=mate_red;
				break;
			case 2:
				newMat[0]=mate_green;
				break;
			default:
				newMat[0]=mate_black;
				break;
			}
			dango_coa1.sharedMaterials=newMat;
			dango_coa2.sharedMaterials=newMat;
		}
}
