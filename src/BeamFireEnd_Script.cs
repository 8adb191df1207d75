/*
 * Counts frame time from Start and destroys its own game object once more than 1.6 seconds have
 * passed, giving each spawned piece a fixed lifetime.
 */
using System;

[Serializable]
public class BeamFireEnd_Script : UnityEngine.MonoBehaviour
{
    private float beamEndCount;

    public virtual void Start() => this.beamEndCount = 0f;

    public virtual void Update()
    {
        this.beamEndCount = this.beamEndCount + UnityEngine.Time.deltaTime;
        if (this.beamEndCount > 1.6f)
        {
            this.beamEndCount = 0f;
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
