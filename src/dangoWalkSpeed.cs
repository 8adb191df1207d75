/*
 * Applies speed, which defaults to 3, to the named animation once at Start.
 */
using UnityEngine;

public class dangoWalkSpeed : MonoBehaviour {

	public  string	animeName;
	public  float   speed;
	
	public dangoWalkSpeed()
	{
		speed=3;
	}
	public virtual void Start () {
		
        animation[animeName].speed = speed;
	}
}
