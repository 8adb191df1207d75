/*
 * beamWeapom spawns the BeamWeapom prefab with this object's rotation. It names the copy, parents
 * it here and places it 20 units up in local space.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponBeam : MonoBehaviour
{
    public GameObject BeamWeapom;
		

    public virtual void Start  ()
    {
    }

    public virtual void Update  ()
    {
    }

    
    public virtual void beamWeapom  ()
    {
        GameObject newteki = (GameObject) Instantiate(BeamWeapom,Vector3.zero,transform.rotation);
        newteki.name="beamWeapom";
        newteki.transform.parent=transform;
        newteki.transform.localPosition=new Vector3(0,20,0);
    }
}
