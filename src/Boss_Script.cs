/*
 * Drives a boss through a chain of phases keyed on the shared GG.gameLevel value: intro camera
 * rise, approach, fight, death and sinking, plus a separate walk-away path while GG.bossReturnFlag
 * is set. Update advances the current phase each frame and writes the next level number into GG
 * when the phase ends, so the phases run in order 93, 94, 97, then 101, 102, 103, 104. Level 96
 * jumps straight to the fight state. The camera rig transforms camEye and camPos are moved
 * directly here, and CameraShake jitters them around the default offsets that the phases keep
 * updating. Sound sources are looked up by scene path in Start if not assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class Boss_Script : UnityEngine.MonoBehaviour
{
    private float smoothTime;
    private UnityEngine.Vector3 velocity;
    public UnityEngine.Transform camEye;
    public UnityEngine.Transform camPos;
    private UnityEngine.Vector3 start_camEye;
    private UnityEngine.Vector3 start_camPos;
    /// <summary>
    /// Moving base that CameraShake jitters around; raised during the intro and death phases and
    /// reset to start_camEye when the fight begins.
    /// </summary>
    private UnityEngine.Vector3 default_camEye;
    private UnityEngine.Vector3 default_camPos;
    private float quakeTime;
    private float gameTime;
    public UnityEngine.GameObject bossDustStorm;
    private UnityEngine.AudioSource boss_asi_se;
    private UnityEngine.AudioSource boss_end1_se;
    private UnityEngine.AudioSource boss_end2_se;
    private UnityEngine.AudioSource boss_start_se;
    public UnityEngine.Renderer bossRender;
    private float damageColorCount;
    private UnityEngine.Color bossDamageColor;
    private UnityEngine.GameObject bossDust;
    private bool bossCamStartFlag;
    private bool bossCamEndFlag;
    private float bossCamEndCount;
    /// <summary>
    /// Rig positions captured when the boss reaches its stop point, used as the start of the camera
    /// glide back to the rest offsets.
    /// </summary>
    private UnityEngine.Vector3 end_camEye;
    private UnityEngine.Vector3 end_camPos;
    public UnityEngine.GameObject systemObj;
    private bool bossWalkAnimeFlag;

    public Boss_Script()
    {
        this.smoothTime = 1.2f;
        this.velocity = UnityEngine.Vector3.zero;
    }

    public virtual void Start()
    {
        // Only the speeds of the three clips are set here; boss1 is the walk clip also reused when
        // the boss leaves.
        this.animation["boss1"].speed = 2f;
        this.animation["boss2"].speed = 2f;
        this.animation["boss3"].speed = 1.6f;
        this.animation.CrossFade("boss1");
        this.gameTime = 0f;
        this.damageColorCount = 0f;
        // The boss stays hidden until the intro camera rise has finished.
        this.bossRender.enabled = false;
        this.bossWalkAnimeFlag = false;
        this.bossDamageColor.r = 0.6f;
        this.bossDamageColor.g = 0.6f;
        this.bossDamageColor.b = 0.6f;
        this.bossDamageColor.a = 1f;
        // sharedMaterial changes the material asset itself, so every renderer sharing it takes
        // this grey 0.6 colour.
        this.bossRender.sharedMaterial.SetColor("_Color", this.bossDamageColor);
        // Both start and default offsets begin as the rig's current local position; start_camEye
        // is the rest pose the camera later returns to.
        if (this.camEye) this.default_camEye = this.start_camEye = this.camEye.localPosition;
        if (this.camPos) this.default_camPos = this.start_camPos = this.camPos.localPosition;
        this.bossCamStartFlag = false;
        this.bossCamEndFlag = false;
        this.bossCamEndCount = 0f;
        UnityEngine.GameObject seObj = null;
        // Each sound is looked up under /SE only if it was not assigned in the inspector; a
        // missing object just leaves the field null.
        if (!this.boss_asi_se)
        {
            seObj = UnityEngine.GameObject.Find("/SE/BossWalk_se");
            if (seObj) this.boss_asi_se = (UnityEngine.AudioSource) seObj.GetComponent(typeof(UnityEngine.AudioSource));
        }
        if (!this.boss_end1_se)
        {
            seObj = UnityEngine.GameObject.Find("/SE/BossEnd1_se");
            if (seObj) this.boss_end1_se = (UnityEngine.AudioSource) seObj.GetComponent(typeof(UnityEngine.AudioSource));
        }
        if (!this.boss_end2_se)
        {
            seObj = UnityEngine.GameObject.Find("/SE/BossEnd2_se");
            if (seObj) this.boss_end2_se = (UnityEngine.AudioSource) seObj.GetComponent(typeof(UnityEngine.AudioSource));
        }
        if (!this.boss_start_se)
        {
            seObj = UnityEngine.GameObject.Find("/SE/BossStart_se");
            if (seObj) this.boss_start_se = (UnityEngine.AudioSource) seObj.GetComponent(typeof(UnityEngine.AudioSource));
        }
    }

    public virtual void Update()
    {
        UnityEngine.GameObject rigObj;
        // The rig may be spawned after this object, so while camEye is missing both rig transforms
        // are searched for by path every frame; camPos is only searched inside this block.
        if (!this.camEye)
        {
            rigObj = UnityEngine.GameObject.Find("/character1/poze_obj01/A00_null_ue/eye");
            if (rigObj)
            {
                this.camEye = (UnityEngine.Transform) rigObj.GetComponent(typeof(UnityEngine.Transform));
                this.default_camEye = this.start_camEye = this.camEye.localPosition;
            }
            rigObj = UnityEngine.GameObject.Find("/character1/poze_obj01/A00_null_ue/CamPos");
            if (rigObj)
            {
                this.camPos = (UnityEngine.Transform) rigObj.GetComponent(typeof(UnityEngine.Transform));
                this.default_camPos = this.start_camPos = this.camPos.localPosition;
            }
        }
        // While GG.enegyValue is zero every phase is frozen, after the rig lookup above has run.
        if (GG.enegyValue == 0) return;
        // Counts the timer down and, when it reaches zero, puts the material colour back to the
        // value held in bossDamageColor.
        if (this.damageColorCount > 0f)
        {
            this.damageColorCount = this.damageColorCount - UnityEngine.Time.deltaTime;
            if (this.damageColorCount <= 0f)
            {
                this.damageColorCount = 0f;
                this.bossRender.sharedMaterial.SetColor("_Color", this.bossDamageColor);
            }
        }
        UnityEngine.Vector3 position;
        UnityEngine.Quaternion rotation;
        if (!GG.bossReturnFlag)
        {
            // The two else branches that follow bind first to the inner flag check and then to
            // this level check, so the chain still tests levels 94, 96, 101, 102 and 103.
            if (GG.gameLevel == 93)
            if (!this.bossCamStartFlag)
            {
                // The eye climbs 15 units and moves 6 units forward per second until y reaches 45;
                // from y 15 that takes 2 seconds and moves z forward by 12.
                this.default_camEye.y = this.default_camEye.y + UnityEngine.Time.deltaTime * 15;
                this.default_camEye.z = this.default_camEye.z + UnityEngine.Time.deltaTime * 6;
                if (this.default_camEye.y >= 45f)
                {
                    this.default_camEye.y = 45f;
                    this.bossCamStartFlag = true;
                }
                if (this.camEye)
                {
                    position = this.camEye.localPosition;
                    position.y = this.default_camEye.y;
                    this.camEye.localPosition = position;
                    position = this.camEye.localPosition;
                    position.z = this.default_camEye.z;
                    this.camEye.localPosition = position;
                }
            }
            else
            {
                // Runs once the rise has finished: the boss is shown and the walk sound and shake
                // run for 1.5 seconds before level 94.
                if (!this.bossRender.enabled) this.bossRender.enabled = true;
                this.gameTime = this.gameTime + UnityEngine.Time.deltaTime;
                // quakeTime grows at three times real time and triggers a shake past 0.2, so a
                // shake happens about every 0.07 seconds.
                this.quakeTime = this.quakeTime + UnityEngine.Time.deltaTime * 3;
                if ((this.boss_asi_se) && (!this.boss_asi_se.isPlaying)) this.boss_asi_se.Play();
                if (this.quakeTime > 0.2f)
                {
                    this.CameraShake();
                    this.quakeTime = 0f;
                }
                if (this.gameTime > 1.5f)
                {
                    this.gameTime = 0f;
                    GG.gameLevel = 94;
                    this.bossCamStartFlag = false;
                    rotation = this.transform.localRotation;
                    rotation.y = -180;
                    this.transform.localRotation = rotation;
                }
            }
            else if (GG.gameLevel == 94)
            if (!this.bossCamEndFlag)
            {
                this.quakeTime = this.quakeTime + UnityEngine.Time.deltaTime * 3;
                if (this.quakeTime > 0.2f)
                {
                    this.CameraShake();
                    this.quakeTime = 0f;
                }
                if (!(GG.bossEnegyStart))
                {
                    // Fills at 0.3 per second, so from zero the bar is full after about 3.3
                    // seconds; bossEnegyStart stops further filling.
                    GG.bossEnegy = GG.bossEnegy + UnityEngine.Time.deltaTime * 0.3f;
                    if (GG.bossEnegy > 1f)
                    {
                        GG.bossEnegy = 1f;
                        GG.bossEnegyStart = true;
                    }
                }
                // SmoothDamp only approaches its target, so the 0.2 margin below is what ends the
                // glide; the boss is then snapped exactly to 32.
                this.transform.position = Vector3.SmoothDamp(this.transform.position, new Vector3(0f, 0f, 32f), ref this.velocity, this.smoothTime);
                if ((this.boss_asi_se) && (!this.boss_asi_se.isPlaying)) this.boss_asi_se.Play();
                if (this.transform.position.z <= 32.2f)
                {
                    position = this.transform.position;
                    position.z = 32;
                    this.transform.position = position;
                    this.bossCamEndFlag = true;
                    if (this.camEye)
                    {
                        // camPos is read without its own check, on the assumption that it was
                        // found together with camEye.
                        this.end_camEye = this.camEye.localPosition;
                        this.end_camPos = this.camPos.localPosition;
                    }
                }
            }
            else
            {
                // Rising at 0.8 per second, the camera glide back to the rest pose lasts 1.25
                // seconds; Vector3.Lerp clamps t to 1 so any overshoot in the last frame is
                // harmless.
                this.bossCamEndCount = this.bossCamEndCount + UnityEngine.Time.deltaTime * 0.8f;
                if (this.camEye)
                {
                    this.camEye.localPosition = Vector3.Lerp(this.end_camEye, this.start_camEye, this.bossCamEndCount);
                    this.camPos.localPosition = Vector3.Lerp(this.end_camPos, this.start_camPos, this.bossCamEndCount);
                }
                if (this.bossCamEndCount >= 1f)
                {
                    this.bossCamEndCount = 0f;
                    this.animation.CrossFade("boss2");
                    GG.gameLevel = 97;
                    this.bossCamEndFlag = false;
                    // Resetting the defaults makes later shakes centre on the rest pose instead of
                    // the raised intro position.
                    this.default_camEye = this.start_camEye;
                    this.default_camPos = this.start_camPos;
                }
            }
            else if (GG.gameLevel == 96)
            {
                if (this.camEye)
                {
                    // A Lerp factor of 1 yields exactly the start offsets.
                    this.camEye.localPosition = Vector3.Lerp(this.end_camEye, this.start_camEye, 1f);
                    this.camPos.localPosition = Vector3.Lerp(this.end_camPos, this.start_camPos, 1f);
                }
                if (!this.bossRender.enabled) this.bossRender.enabled = true;
                position = this.transform.position;
                position.z = 32;
                this.transform.position = position;
                this.animation.CrossFade("boss2");
                if (!GG.bossEnegyStart)
                {
                    GG.bossEnegy = 1f;
                    GG.bossEnegyStart = true;
                }
                GG.gameLevel = 97;
                this.bossCamEndFlag = false;
                this.bossCamStartFlag = false;
                this.bossCamEndCount = 0f;
                this.default_camEye = this.start_camEye;
                this.default_camPos = this.start_camPos;
                rotation = this.transform.localRotation;
                rotation.y = -180;
                this.transform.localRotation = rotation;
            }
            else if (GG.gameLevel == 101)
            {
                this.animation.CrossFade("boss3");
                GG.gameLevel = 102;
                this.boss_end1_se.Play();
                if (!this.bossDust) this.bossDust = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(this.bossDustStorm, this.transform.position, this.transform.rotation);
            }
            else if (GG.gameLevel == 102)
            if (!this.bossCamStartFlag)
            {
                this.default_camEye.y = this.default_camEye.y + UnityEngine.Time.deltaTime * 15;
                this.default_camEye.z = this.default_camEye.z + UnityEngine.Time.deltaTime * 6;
                if (this.default_camEye.y >= 40f)
                {
                    this.default_camEye.y = 40f;
                    this.bossCamStartFlag = true;
                    this.boss_end2_se.Play();
                }
                if (this.camEye)
                {
                    position = this.camEye.localPosition;
                    position.y = this.default_camEye.y;
                    this.camEye.localPosition = position;
                    position = this.camEye.localPosition;
                    position.z = this.default_camEye.z;
                    this.camEye.localPosition = position;
                }
            }
            else
            {
                // After the rise, the shake keeps going until the boss3 clip stops playing, which
                // hands over to level 103.
                this.gameTime = this.gameTime + UnityEngine.Time.deltaTime;
                this.quakeTime = this.quakeTime + UnityEngine.Time.deltaTime * 3;
                if (this.quakeTime > 0.2f)
                {
                    this.CameraShake();
                    this.quakeTime = 0f;
                }
                if (!this.animation.IsPlaying("boss3"))
                {
                    this.gameTime = 0f;
                    GG.gameLevel = 103;
                    this.bossCamStartFlag = false;
                }
            }
            else if (GG.gameLevel == 103)
            {
                this.gameTime = this.gameTime + UnityEngine.Time.deltaTime;
                this.quakeTime = this.quakeTime + UnityEngine.Time.deltaTime * 3;
                if (this.quakeTime > 0.2f)
                {
                    this.CameraShake();
                    this.quakeTime = 0f;
                }
                position = this.transform.position;
                // Sinks 3.6 units per second; over the 6 seconds of this phase the boss drops
                // about 21.6 units before it and the dust are hidden and the level becomes 104.
                position.y = this.transform.position.y - UnityEngine.Time.deltaTime * 3.6f;
                this.transform.position = position;
                if (this.gameTime > 6f)
                {
                    this.gameTime = 0f;
                    GG.gameLevel = 104;
                    this.bossRender.enabled = false;
                    this.bossDust.active = false;
                }
            }
        }
        else
        {
            // The flag makes the walk clip cross-fade only once per walk-away instead of
            // restarting every frame.
            if (!this.bossWalkAnimeFlag)
            {
                this.bossWalkAnimeFlag = true;
                this.animation.CrossFade("boss1");
            }
            this.quakeTime = this.quakeTime + UnityEngine.Time.deltaTime * 3;
            if (this.quakeTime > 0.2f)
            {
                this.CameraShake();
                this.quakeTime = 0f;
            }
            // The target z of 178 lies well beyond the 100.8 cut-off, so the cut-off is reached
            // while the boss is still moving; smoothTime is six times the approach value, 7.2,
            // giving a slow walk.
            this.transform.position = Vector3.SmoothDamp(this.transform.position, new Vector3(0f, 0f, 178f), ref this.velocity, this.smoothTime * 6f);
            if ((this.boss_asi_se) && (!this.boss_asi_se.isPlaying)) this.boss_asi_se.Play();
            if (this.transform.position.z >= 100.8f)
            {
                position = this.transform.position;
                position.z = 100;
                this.transform.position = position;
                this.bossRender.enabled = false;
                GG.bossReturnFlag = false;
                this.bossWalkAnimeFlag = false;
                // Clears the return flag, so the next frame goes back to the level chain, and
                // notifies systemObj; no error is raised if it has no BossRunAway receiver.
                this.systemObj.SendMessage("BossRunAway", string.Empty, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Each call first restores both rig points to their default offsets and then adds a random
    /// offset of up to 0.5 on x and y, so repeated shakes never drift; camPos z is always set to
    /// 2.5.
    /// </summary>
    public virtual void CameraShake()
    {
        UnityEngine.Vector3 shaken;
        if (this.camEye)
        {
            this.camEye.localPosition = this.default_camEye;
            shaken = this.camEye.localPosition;
            shaken.x = this.camEye.localPosition.x + UnityEngine.Random.Range(-0.5f, 0.5f);
            this.camEye.localPosition = shaken;
            shaken = this.camEye.localPosition;
            shaken.y = this.camEye.localPosition.y + UnityEngine.Random.Range(-0.5f, 0.5f);
            this.camEye.localPosition = shaken;
        }
        if (this.camPos)
        {
            this.camPos.localPosition = this.default_camPos;
            shaken = this.camPos.localPosition;
            shaken.x = this.camPos.localPosition.x + UnityEngine.Random.Range(-0.5f, 0.5f);
            this.camPos.localPosition = shaken;
            shaken = this.camPos.localPosition;
            shaken.y = this.camPos.localPosition.y + UnityEngine.Random.Range(-0.5f, 0.5f);
            this.camPos.localPosition = shaken;
            shaken = this.camPos.localPosition;
            shaken.z = 2.5f;
            this.camPos.localPosition = shaken;
        }
    }
}
