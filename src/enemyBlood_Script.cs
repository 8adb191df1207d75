using System;
using UnityEngine;

[Serializable]
public class enemyBlood_Script : MonoBehaviour
{
		
    public virtual void Start  ()
    {
		// Blood removes itself two seconds after it starts.
		Destroy(gameObject,2);
    }
}
