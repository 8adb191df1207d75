/*
 * Positions the camera in LateUpdate relative to a character rig whose eye and CamPos transforms
 * are found by scene path until present. It has four view modes cycled by CameraChaneg: three of
 * them keep the camera behind the target with damped yaw and height, and mode 3 glides to and then
 * pins on the CamPos transform. At levels 1 and 93 an intro raises the follow height once. Motion
 * is stepped by Timekeeper.delta, and everything halts while GG.enegyValue is zero.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : UnityEngine.MonoBehaviour
{
    public Transform target;
    public Transform camPos;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;
    public float wantedRotationAngle;
    public float wantedHeight;
    public float currentRotationAngle;
    public float currentHeight;
    public Quaternion currentRotation;
    /// <summary>
    /// Intro progress from 0 to 0.5; height is derived from it as -2.5 plus eight times the value.
    /// </summary>
    private float camSliderValue;
    private bool startFlag;
    private float addmovex;
    /// <summary>
    /// View mode 0 to 3, changed only by CameraChaneg.
    /// </summary>
    private int cameraChangeType;
    private bool camZoomFlag;
    private float camZoomTime;

    public SmoothFollow()
    {
        this.distance = 10f;
        this.height = 1.5f;
        this.heightDamping = 2f;
        this.rotationDamping = 3f;
    }

    public virtual void Awake()
    {
        this.camZoomFlag = false;
        this.camZoomTime = 0f;
    }

    public virtual void Start()
    {
        this.startFlag = false;
        this.camSliderValue = 0f;
        // Start overrides the constructor's height of 1.5 with -1.5.
        this.height = -1.5f;
        this.addmovex = 0f;
        this.cameraChangeType = 0;
    }

    public virtual void LateUpdate()
    {
        // The frame that finds the rig only stores the transforms; following starts on the next
        // frame.
        if (!this.target)
        {
            GameObject found = GameObject.Find("/character1/poze_obj01/A00_null_ue/eye");
            if (found)
            {
                this.target = (Transform) found.GetComponent(typeof(Transform));
            }
            found = GameObject.Find("/character1/poze_obj01/A00_null_ue/CamPos");
            if (found)
            {
                this.camPos = (Transform) found.GetComponent(typeof(Transform));
            }
        }
        else
        {
            if (GG.enegyValue == 0) return;
            if (GG.gameLevel == 1 || GG.gameLevel == 93)
            if (!this.startFlag)
            {
                // Rising at 0.6 per second, the value reaches 0.5 after about 0.83 seconds, taking
                // height from -2.5 to 1.5.
                this.camSliderValue = this.camSliderValue + Timekeeper.delta * 0.6f;
                if (this.camSliderValue > 0.5f)
                {
                    this.camSliderValue = 0.5f;
                    this.startFlag = true;
                }
                this.height = -2.5f + this.camSliderValue * 8;
            }
            if (this.cameraChangeType == 3)
            {
                if (!this.camZoomFlag)
                {
                    // camZoomTime is used as the Lerp factor and grows each frame, so the camera
                    // closes on CamPos faster and faster, reaching it when the factor hits 1 after
                    // about one second.
                    this.camZoomTime = this.camZoomTime + Timekeeper.delta;
                    if (this.camZoomTime >= 1f)
                    {
                        this.camZoomTime = 0f;
                        this.camZoomFlag = true;
                    }
                    this.transform.position = Vector3.Lerp(this.transform.position, this.camPos.position, this.camZoomTime);
                    this.transform.rotation = Quaternion.Lerp(this.transform.rotation, this.camPos.rotation, this.camZoomTime);
                }
                else if (this.camPos)
                {
                    this.transform.position = this.camPos.position;
                    this.transform.rotation = this.camPos.rotation;
                }
            }
            else
            {
                // Mode 1 keeps the distance it had and pulls it in at 2 units per second down to
                // 3.82.
                if (this.cameraChangeType == 1)
                if (this.distance > 3.82f)
                {
                    this.distance = this.distance - Timekeeper.delta * 2;
                    if (this.distance <= 3.82f) this.distance = 3.82f;
                }
                this.wantedRotationAngle = this.target.eulerAngles.y;
                this.wantedHeight = this.target.position.y + this.height;
                this.currentRotationAngle = this.transform.eulerAngles.y;
                this.currentHeight = this.transform.position.y;
                // Yaw and height move a fraction of the remaining gap each frame; with
                // rotationDamping 3 and a step of 0.02 that fraction is 0.06.
                this.currentRotationAngle = Mathf.LerpAngle(this.currentRotationAngle, this.wantedRotationAngle, this.rotationDamping * Timekeeper.delta);
                this.currentHeight = Mathf.Lerp(this.currentHeight, this.wantedHeight, this.heightDamping * Timekeeper.delta);
                this.currentRotation = Quaternion.Euler(0f, this.currentRotationAngle, 0f);
                // The camera sits distance units behind the target along the damped yaw, then
                // takes the damped height and looks at the target.
                this.transform.position = this.target.position;
                this.transform.position = this.transform.position - this.currentRotation * Vector3.forward * this.distance;
                Vector3 position = this.transform.position;
                position.y = this.currentHeight;
                this.transform.position = position;
                this.transform.LookAt(this.target);
            }
        }
    }

    public virtual void OnSliderChange(float val) {}

    /// <summary>
    /// Advances the mode 0, 1, 2, 3, then back to 0, and sets that mode's height and distance.
    /// </summary>
    public virtual void CameraChaneg()
    {
        this.cameraChangeType = this.cameraChangeType + 1;
        if (this.cameraChangeType > 3) this.cameraChangeType = 0;
        switch (this.cameraChangeType)
        {
            case 0:
                this.height = 1.5f;
                this.distance = 4.5f;
                return;

            case 1:
                // Distance is left unchanged here, so mode 1 shrinks it from 4.5 in LateUpdate.
                this.height = -1.5f;
                return;

            case 2:
                this.height = 3f;
                this.distance = 4.5f;
                return;

            case 3:
                // Resetting the zoom state makes each entry into mode 3 glide again rather than
                // jump.
                this.camZoomTime = 0f;
                this.camZoomFlag = false;
                return;
        }
    }
}
