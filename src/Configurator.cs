/*
 * Caps the frame rate at 60 and turns on 4x antialiasing when the graphics device name starts with
 * the given prefix.
 */
using System;
using UnityEngine;

[Serializable]
public class Configurator : MonoBehaviour
{
    public virtual void Start  ()
    {
        float FPStarget=60.00f;
        Application.targetFrameRate=(int)FPStarget;

        if (SystemInfo.graphicsDeviceName.StartsWith("PowerVR SGX 54")) {
            QualitySettings.antiAliasing=4;
        }
    }
}
