/*
 * Every frame, puts the marker where the orthographic camera maps the screen point at which the
 * perspective camera sees the target.
 */
using System;
using UnityEngine;

[Serializable]
public class Targeter_Script : MonoBehaviour
{
public Camera orthographicCamera;

    public Transform tagetMarker;
    public Camera perspectiveCamera;

    public Transform targetObject;

    public virtual void Update  ()
    {
        tagetMarker.position=orthographicCamera.
            ScreenToWorldPoint(perspectiveCamera.
                               WorldToScreenPoint(targetObject.position));
    }
}
