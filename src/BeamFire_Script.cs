/*
 * Spawns a copy of the beamFire prefab at this object's x and z, with height forced to -1.5, each
 * time more than 0.02 seconds of frame time build up.
 */
using System;

[Serializable]
public class BeamFire_Script : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject beamFire;
    private float fireCount;

    public BeamFire_Script() => this.fireCount = 1f;

    /// <summary>
    /// Starting at 1, above the 0.02 threshold, makes the first Update spawn at once instead of
    /// waiting.
    /// </summary>
    public virtual void Start() => this.fireCount = 1;

    public virtual void Update()
    {
        this.fireCount = this.fireCount + UnityEngine.Time.deltaTime;
        if (this.fireCount > 0.02f)
        {
            this.fireCount = 0f;
            UnityEngine.Vector3 position = this.transform.position;
            position.y = -1.5f;
            UnityEngine.Object.Instantiate(this.beamFire, position, this.transform.rotation);
        }
    }
}
