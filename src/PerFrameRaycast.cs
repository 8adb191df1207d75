/*
 * Casts a ray forward from the object every frame and keeps the hit. GetHitInfo returns it, with
 * default values when nothing was hit.
 */
using System;
using UnityEngine;

[Serializable]
public class PerFrameRaycast : MonoBehaviour
{
RaycastHit hitInfo;
Transform tr;

    public virtual void Awake  ()
    {
        tr=transform;
    }

    public virtual void Update  ()
    {
        hitInfo=new RaycastHit();
        Physics.Raycast(tr.position,tr.forward,out hitInfo);
    }

    public virtual RaycastHit GetHitInfo  ()
    {
        return hitInfo;
    }
}
