/*
 * Each frame sets a random uniform scale between 0.5 and 1.5 and a random z rotation up to 90
 * degrees, making a flicker.
 */
using System;

[Serializable]
public class MuzzleFlashAnimate : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        this.transform.localScale = UnityEngine.Vector3.one * UnityEngine.Random.Range(0.5f, 1.5f);
        float angle = UnityEngine.Random.Range(0f, 90f);
        UnityEngine.Vector3 euler = this.transform.localEulerAngles;
        euler.z = angle;
        this.transform.localEulerAngles = euler;
    }
}
