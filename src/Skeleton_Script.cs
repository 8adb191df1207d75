/*
 * Runs one enemy unit in Unity: it drops from above a spawn point, walks a route of scene objects
 * named "/SpawnPoints/SpawPoint" plus a number, and dies when it reaches its last waypoint, nears
 * the world origin or is hit. NewDango parses a string array, setDangoType sets route, material,
 * scale, speed and HP from it, and SetStartPos places the unit 40 units up with caseFlag 1. Update
 * then drives a small state machine on caseFlag, scaled by Timekeeper.delta. Hits come in through
 * OnTriggerEnter and OnBeamAction and end in Death. Counters and flags on GG and
 * Character_Script.score are shared with the rest of the game.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class Skeleton_Script : MonoBehaviour
{

   /// <summary>
   /// Resets all per-unit state. goalPointArr is allocated here with 10 slots, so Awake must run
   /// before setDangoType fills it. dango must already be assigned, because its x scale is read.
   /// </summary>
   void Awake() {
 bigFlag = false;
def_dangoScale = dango.transform.localScale.x;
dangoScaleFlag = false;
dangoBarrierCount = 0;
dangoStartValue = 0;
dangoEndReWindFlag = dangoBarrierFlag = false;
mutekiFlag = false;
mutekiCount = 0;
rensaFlag = false;
rensaCount = 0;
caseFlag = 0;
barrierHitFlag = false;
greenDangoCount = 0;
greenDangoFlag = false;
beamHitFlag = false;
beamHitCount = 0;
reStartTime = 0;
reStartFlag = false;
initFlag = true;
damageColorCount = 0;
moveStopCount = 0;
moveStopFlag = false;
goalPointArr = new int[10];
JumpFlag = 0;
JumpTime = 0;
voiceFlag = false;
 }
    /// <summary>
    /// A red unit (enemyColorNo 1) always takes enemyNo 1; other colors copy the shared GG.enemyNo.
    /// Start reads enemyColorNo, so whatever value it holds when Start runs decides which case
    /// applies.
    /// </summary>
    void Start() { if (enemyColorNo != 1) enemyNo = GG.enemyNo; else enemyNo = 1;
if (Blob) {
// The blob copy is made at the unit's pose and named "Blob" plus enemyNo. It stays inactive until
// the drop in caseFlag 1 ends and reStartFlag is consumed.
GameObject blob = ((GameObject)(UnityEngine.Object.Instantiate(Blob, transform.position, transform.rotation)));
blob.name = RuntimeServices.op_Addition("Blob", enemyNo);
MyBlob = blob;
MyBlob.active = false;
}
if (!enemy_se) {
// Without an assigned source, the unit falls back to the scene object at this path. If that object
// is absent, GetComponent runs on null.
GameObject enemySeObject = GameObject.Find("/SE/Enemy_se");
enemy_se = enemySeObject.GetComponent<AudioSource>();
}
if (!target) target = GameObject.FindWithTag("Player"); }
    void Update() {
float distance;
distance = default(float);
GameObject spawnPoint = null;
// GG.enemyLastEndFlag tears down every unit. Destroy takes effect at the end of the frame, so the
// rest of this Update still runs once.
if (GG.enemyLastEndFlag) {
if (MyBlob) UnityEngine.Object.Destroy(MyBlob);
if (gameObject) UnityEngine.Object.Destroy(gameObject);
}
// All movement and state handling is gated on game level 1 with energy left. Otherwise the unit
// stays frozen in place.
if (GG.gameLevel == 1 && GG.enegyValue > 0) {
if (MyBlob) {
Vector3 bv = MyBlob.transform.localScale;
// The blob is rescaled each frame to 0.6 times the unit scale. For example, a scale of 2 gives a
// blob scale of 1.2.
bv.x = 0.6f * scale;
MyBlob.transform.localScale = bv;
Vector3 bv2 = MyBlob.transform.localScale;
bv2.y = 0.6f * scale;
MyBlob.transform.localScale = bv2;
Vector3 bv3 = MyBlob.transform.localScale;
bv3.z = 0.6f * scale;
MyBlob.transform.localScale = bv3;
}
// This is the damage tint timer started at 0.2 s by DamageColorChange. When it runs out, material
// slot 0 returns to default_mate, which setDangoType captured.
if (damageColorCount > 0) {
damageColorCount -= Timekeeper.delta;
if (!(damageColorCount > 0)) {
damageColorCount = 0;
Material[] mateArray = dango_coa.sharedMaterials;
mateArray[0] = default_mate;
dango_coa.sharedMaterials = mateArray;
}
}
// The renderer is hidden while the unit is higher than 10, for example while it waits at y 40
// before dropping.
if (transform.localPosition.y > 10.0f) dango_coa.enabled = false;
else dango_coa.enabled = true;
// caseFlag states are 0 walk, 1 drop-in, 2 rise, 3 beam hit pending and 4 short freeze.
switch (caseFlag) {
case 0:
{
// The blob follows only x and z and keeps its own height.
if (MyBlob) {
Vector3 v = MyBlob.transform.position;
v.x = transform.position.x;
MyBlob.transform.position = v;
Vector3 v2 = MyBlob.transform.position;
v2.z = transform.position.z;
MyBlob.transform.position = v2;
}
if (!dangoBarrierFlag) {
// Getting within 6 units of the world origin ends the walk. With a barrier up the unit bounces
// back. Otherwise the player takes 0.02 damage and the unit dies, and non-red units also lower
// GG.enemyNo. The return skips all movement for this frame.
if (Vector3.Distance(transform.position, Vector3.zero) < 6) {
if (GG.barrierUseFlag) barrierAnime();
else {
if (target) target.SendMessage("PlayerDamage", 0.02f, SendMessageOptions.DontRequireReceiver);
if (enemyColorNo != 1) {
GG.enemyNo -= 1;
if (GG.enemyNo < 0) GG.enemyNo = 0;
}
Death();
}
return ;
}
// A new decision is made every ThinkTime seconds of real time, not Timekeeper time, and only when
// gbGameLevel is above 0. With the default 75, a non-strafing unit starts strafing 75% of the
// time, left or right at even odds. A strafing unit stops with 20% chance per decision. target
// must have a rigidbody.
if (GG.gbGameLevel > 0 && (Time.realtimeSinceStartup - lastDecidedTime) > ThinkTime) {
targetPosRecocnized = target.transform.position;
targetVelocityRecocnized = target.rigidbody.velocity;
if (!wantToStrafe) {
if (UnityEngine.Random.Range(0, 100) < PercentToStrafe) {
wantToStrafe = true;
strafeDir = ((UnityEngine.Random.Range(0, 100) < 50) ? 1.0f : -1.0f);
}
}
else if (UnityEngine.Random.Range(0, 100) < 20) {
wantToStrafe = false;
strafeDir = 0;
}
lastDecidedTime = Time.realtimeSinceStartup;
}
// Lead time is 0.03 s per unit of distance. At 50 units the aim point is the remembered player
// position plus 1.5 s of its velocity. The aim point only decides strafe flips: a local sideways
// offset beyond ±2.3 reverses strafeDir. Steering itself goes toward MyDestination.
float leadTime = (Vector3.Magnitude(targetPosRecocnized - transform.position) * 0.03f);
Vector3 aimPoint = (targetPosRecocnized + (targetVelocityRecocnized * leadTime));
Vector3 toAim = (aimPoint - transform.position);
Vector3 localAim = transform.InverseTransformDirection(toAim);
if (localAim.x >= 2.3f) strafeDir *= -1.0f;
if (localAim.x < -2.3f) strafeDir *= -1.0f;
// dangoType picks the gait: 0 and 2 walk, 1 hops, and 3 walks while spinning coa.
switch (dangoType) {
case 0:
case 2:
{
// wantToStrafe only becomes true in the decision block above, so in practice strafing still needs
// gbGameLevel above 0.
if (wantToStrafe) transform.position = (transform.position + (((transform.right * strafeDir) * MoveSpeed) * Timekeeper.delta));
transform.position = (transform.position + (((transform.forward * MoveSpeed)) * Timekeeper.delta));
// Zeroing the x and z parts of the rotation leaves only its y and w parts before the Slerp turns
// the unit toward MyDestination.
Quaternion q = transform.rotation;
q.x = 0;
transform.rotation = q;
Quaternion q2 = transform.rotation;
q2.z = 0;
transform.rotation = q2;
// The Slerp fraction is RotationSpeed times delta. At 6.4 and a 1/60 s step that is about 0.11 of
// the remaining turn per frame.
transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation((MyDestination - transform.position)), (RotationSpeed * Timekeeper.delta));
distance = Vector3.Distance(MyDestination, transform.position);
// Within 3 units, the waypoint counts as reached. Once step reaches maxStep the unit has finished
// its route and dies. Otherwise the next id from goalPointArr names the next spawn point, and if
// that object is not found the unit heads for the player instead.
if (distance < 3.0f) {
step += 1;
if (step >= maxStep) {
if (enemyColorNo != 1) {
GG.enemyNo -= 1;
if (GG.enemyNo < 0) GG.enemyNo = 0;
}
Death();
}
else {
spawnPoint = GameObject.Find(RuntimeServices.op_Addition("/SpawnPoints/SpawPoint", goalPointArr[step]));
if (spawnPoint) MyDestination = spawnPoint.transform.position;
else MyDestination = target.transform.position;
}
}
// scale doubles as the ground height, so a unit of scale 2 is kept at y 2 or higher.
if (!(transform.position.y > scale)) {
Vector3 v6 = transform.position;
v6.y = scale;
transform.position = v6;
}
break;
}
case 1:
{
// Hoppers strafe only on the ground and move forward only while airborne, at a fixed 4.8 units per
// second.
if (transform.position.y <= scale) {
if (GG.gbGameLevel > 0 && wantToStrafe) transform.position = (transform.position + (((transform.right * strafeDir) * MoveSpeed) * Timekeeper.delta));
}
else transform.position = (transform.position + (((transform.forward * 4.8f)) * Timekeeper.delta));
Quaternion q3 = transform.rotation;
q3.x = 0;
transform.rotation = q3;
Quaternion q4 = transform.rotation;
q4.z = 0;
transform.rotation = q4;
transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation((MyDestination - transform.position)), (RotationSpeed * Timekeeper.delta));
distance = Vector3.Distance(MyDestination, transform.position);
if (distance < 3.0f) {
step += 1;
if (step >= maxStep) {
if (enemyColorNo != 1) {
GG.enemyNo -= 1;
if (GG.enemyNo < 0) GG.enemyNo = 0;
}
Death();
}
else {
spawnPoint = GameObject.Find(RuntimeServices.op_Addition("/SpawnPoints/SpawPoint", goalPointArr[step]));
if (spawnPoint) MyDestination = spawnPoint.transform.position;
else MyDestination = target.transform.position;
}
}
// Hop cycle: with JumpFlag 0 the unit waits 1 s on the ground. With 1 it sinks each frame by
// JumpTime, which grows at half speed up to 0.1. With 2 JumpCount sweeps 0 to π at 3 per second,
// about 1.05 s, and y follows sin(JumpCount) times 7, peaking at 7 units. The ground clamp is
// skipped in state 1, so the crouch can dip below scale.
if (JumpFlag == 0) {
JumpTime += Timekeeper.delta;
if (JumpTime >= 1.0f) {
JumpTime = 0;
JumpFlag = 1;
}
if (!(transform.position.y > scale)) {
Vector3 v7 = transform.position;
v7.y = scale;
transform.position = v7;
}
}
else if (JumpFlag == 1) {
JumpTime += (Timekeeper.delta * 0.5f);
if (JumpTime >= 0.1f) {
JumpTime = 0.1f;
JumpFlag = 2;
}
transform.position = new Vector3(transform.position.x, (transform.position.y - JumpTime), transform.position.z);
}
else if (JumpFlag == 2) {
JumpCount += (Timekeeper.delta * 3);
if (JumpCount >= Mathf.PI) {
JumpCount = 0;
JumpTime = 0;
JumpFlag = 0;
}
transform.position = new Vector3(transform.position.x, (Mathf.Sin(JumpCount) * 7.0f), transform.position.z);
if (!(transform.position.y > scale)) {
Vector3 v8 = transform.position;
v8.y = scale;
transform.position = v8;
}
}
break;
}
case 3:
{
if (GG.gbGameLevel > 0 && wantToStrafe) transform.position = (transform.position + (((transform.right * strafeDir) * MoveSpeed) * Timekeeper.delta));
transform.position = (transform.position + (((transform.forward * MoveSpeed)) * Timekeeper.delta));
Quaternion q5 = transform.rotation;
q5.x = 0;
transform.rotation = q5;
Quaternion q6 = transform.rotation;
q6.z = 0;
transform.rotation = q6;
transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation((MyDestination - transform.position)), (RotationSpeed * Timekeeper.delta));
distance = Vector3.Distance(MyDestination, transform.position);
if (distance < 3.0f) {
step += 1;
if (step >= maxStep) {
if (enemyColorNo != 1) {
GG.enemyNo -= 1;
if (GG.enemyNo < 0) GG.enemyNo = 0;
}
Death();
}
else {
spawnPoint = GameObject.Find(RuntimeServices.op_Addition("/SpawnPoints/SpawPoint", goalPointArr[step]));
if (spawnPoint) MyDestination = spawnPoint.transform.position;
else MyDestination = target.transform.position;
}
}
// Rotate works in degrees in local space, so coa spins 500 degrees per second around its own x
// axis.
coa.transform.Rotate((Vector3.right * 500.0f * Timekeeper.delta));
if (!(transform.position.y > scale)) {
Vector3 v9 = transform.position;
v9.y = scale;
transform.position = v9;
}
break;
}
}
}
else {
// barrierAnime starts this branch with dangoBarrierCount 3.5. For the first 1.5 s, while the count
// stays above 2, the unit is pushed backward at dangoStartValue, which is 10 to 15 units per
// second. Then the spin rate decays from 20 at 10 per second, so after about 2 s the barrier ends,
// local rotation is zeroed and animeName[0] resumes.
dangoBarrierCount -= Timekeeper.delta;
if (!(dangoBarrierCount > 2)) {
dangoBarrierRoteCount -= (Timekeeper.delta * 10);
if (dangoBarrierRoteCount < 0) {
dangoBarrierRoteCount = 0;
dangoBarrierFlag = false;
dangoBarrierCount = 0;
Quaternion q7 = dango.transform.localRotation;
q7.x = 0;
dango.transform.localRotation = q7;
Quaternion q8 = dango.transform.localRotation;
q8.y = 0;
dango.transform.localRotation = q8;
Quaternion q9 = dango.transform.localRotation;
q9.z = 0;
dango.transform.localRotation = q9;
dango.animation[animeName[0]].speed = 2f;
dango.animation.CrossFade(animeName[0]);
}
}
else transform.position = transform.position - ((transform.forward * dangoStartValue) * Timekeeper.delta);
// The hop state is cleared every barrier frame so a bounced hopper restarts its cycle from the
// ground. y is pinned to 0.4 times scale.
JumpTime = 0;
JumpFlag = 0;
JumpCount = 0;
dango.transform.RotateAroundLocal(Vector3.up, (dangoBarrierRoteCount * Timekeeper.delta));
Vector3 v = transform.position;
v.y = scale * 0.4f;
transform.position = v;
}
break;
}
case 1:
{
// reStartTime is 0 on the first spawn and 5 to 10 s on later ones, per SetStartPos. Until it runs
// out nothing moves, and the unit hangs hidden at y 40.
reStartTime -= Timekeeper.delta;
if (reStartTime <= 0) {
reStartTime = 0;
// reStartFlag makes this block run once per drop, showing the blob that SetStartPos hid.
if (reStartFlag) {
reStartFlag = false;
dango.animation[animeName[2]].speed = 2f;
if (MyBlob) MyBlob.active = true;
}
if (!dango_coa.enabled) dango_coa.enabled = true;
Quaternion q10 = transform.rotation;
q10.x = 0;
transform.rotation = q10;
Quaternion q11 = transform.rotation;
q11.z = 0;
transform.rotation = q11;
if (MyBlob) {
Vector3 v10 = MyBlob.transform.position;
v10.x = transform.position.x;
MyBlob.transform.position = v10;
Vector3 v11 = MyBlob.transform.position;
v11.z = transform.position.z;
MyBlob.transform.position = v11;
}
if (caseFlag == 0) {
Quaternion q12 = dango.transform.localRotation;
q12.x = 0;
dango.transform.localRotation = q12;
Quaternion q13 = dango.transform.localRotation;
q13.y = 0;
dango.transform.localRotation = q13;
Quaternion q14 = dango.transform.localRotation;
q14.z = 0;
dango.transform.localRotation = q14;
}
// startCount rises 0.6 per second, so the drop from y 40 to 0 takes about 1.67 s. The clamp to 1
// lets the final Lerp land exactly on startPos.
startCount += (Timekeeper.delta * 0.6f);
if (startCount > 1) {
startCount = 1;
// After landing, caseFlag 4 holds the unit for 0.1 s before walking. Type 2 plays animeName[2] at
// speed 0, a held pose.
caseFlag = 4;
switch (dangoType) {
case 0:
dango.animation[animeName[0]].speed = 2f;
dango.animation.CrossFade(animeName[0]);
break;
case 1:
dango.animation[animeName[2]].speed = 2f;
dango.animation.CrossFade(animeName[2]);
break;
case 2:
dango.animation[animeName[2]].speed = 0f;
dango.animation.CrossFade(animeName[2]);
break;
case 3:
dango.animation[animeName[0]].speed = 2f;
dango.animation.CrossFade(animeName[0]);
break;
}
// The drop itself used goalPointArr[0], so the walk starts toward the entry at index 1. If step
// runs past the array, the unit heads for the player.
step += 1;
if (step >= goalPointArr.Length) MyDestination = target.transform.position;
else {
spawnPoint = GameObject.Find(RuntimeServices.op_Addition("/SpawnPoints/SpawPoint", goalPointArr[step]));
if (spawnPoint) MyDestination = spawnPoint.transform.position;
else MyDestination = target.transform.position;
}
}
transform.position = Vector3.Lerp(before_startPos, startPos, startCount);
}
break;
}
case 2:
{
// The unit rises 6 units per second while dango tumbles around its local x axis.
transform.position = transform.position + (((transform.up * 6)) * Timekeeper.delta);
dango.transform.RotateAroundLocal(Vector3.right, (20 * Timekeeper.delta));
break;
}
case 3:
{
if (beamHitFlag) {
beamHitCount += Timekeeper.delta;
// beamHitCount starts at 0 in OnBeamAction, so this test passes on the first Update after the hit,
// and the unit dies one frame later.
if (beamHitCount >= 0) {
beamHitFlag = false;
// The shared beamDango prefab is scaled only while the copy is made and then put back. beamDangoScale is the
// old x scale, and it is also written back to y and z.
float beamDangoScale = beamDango.transform.localScale.x;
Vector3 v12 = beamDango.transform.localScale;
v12.x = beamDango.transform.localScale.x * scale;
beamDango.transform.localScale = v12;
Vector3 v13 = beamDango.transform.localScale;
v13.y = beamDango.transform.localScale.y * scale;
beamDango.transform.localScale = v13;
Vector3 v14 = beamDango.transform.localScale;
v14.z = beamDango.transform.localScale.z * scale;
beamDango.transform.localScale = v14;
GameObject beamDangoClone = ((GameObject)(UnityEngine.Object.Instantiate(beamDango, transform.position, transform.rotation)));
Vector3 v15 = beamDango.transform.localScale;
v15.x = beamDangoScale;
beamDango.transform.localScale = v15;
Vector3 v16 = beamDango.transform.localScale;
v16.y = beamDangoScale;
beamDango.transform.localScale = v16;
Vector3 v17 = beamDango.transform.localScale;
v17.z = beamDangoScale;
beamDango.transform.localScale = v17;
if (beamDangoClone) {
// setBlood gets true for units of scale 2 or more. Both messages are optional for the receiver.
if (GG.ggParticleFlag) beamDangoClone.SendMessage("setBlood", ((((scale < 2) ? 0 : 1)) != 0), SendMessageOptions.DontRequireReceiver);
beamDangoClone.SendMessage("setColorChange", enemyColorNo, SendMessageOptions.DontRequireReceiver);
}
if (enemyColorNo != 1) {
GG.enemyNo -= 1;
if (GG.enemyNo < 0) GG.enemyNo = 0;
}
Death();
}
}
break;
}
case 4:
{
// This is the 0.1 s landing freeze, after which walking resumes.
freezTime += Timekeeper.delta;
if (freezTime >= 0.1f) {
freezTime = 0;
caseFlag = 0;
}
if (!(transform.position.y > scale)) {
Vector3 v18 = transform.position;
v18.y = scale;
transform.position = v18;
}
break;
}
}
}
}
    public virtual void OnDamageAction() {
}
    public virtual int GetEnemyNo() {
return enemyNo;
 }
    public virtual void ReSet() {
}
    public virtual float GetScale() {
return scale;
 }
    public virtual void SetScale(float val) {
scale = val;
 }
    public virtual float GetDamage() {
return damage;
 }
    public virtual void SetDamage(float val) {
damage = val;
 }
    public virtual float GetHP() {
return hp;
 }
    public virtual void SetHP(float val) {
hp = val;
 }
    /// <summary>
    /// KOFlag arms a single projectile kill. OnTriggerEnter ignores projectile and rocket hits
    /// until this has been called, and clears the flag on the first one that lands.
    /// </summary>
    public virtual void SetKO() {
KOFlag = true;
 }
    /// <summary>
    /// Death sets mutekiFlag, so this returns true once the unit is dying.
    /// </summary>
    public virtual bool GetMutekiFlag() {
return mutekiFlag;
 }
    public virtual bool GetBarrierHitFlag() {
return barrierHitFlag;
 }
    /// <summary>
    /// Each contact is dispatched by its tag. Rocket splash counts only below y 2, and chain areas
    /// count only below y 5 and only if they are not this unit's own child. A projectile kill does
    /// not add to Character_Script.score, unlike RensaMain and RoketDamageMain.
    /// </summary>
    public virtual void OnTriggerEnter(Collider collision) { if (((collision.gameObject.tag).Equals("barrier"))) barrierAnime();
if (((collision.gameObject.tag).Equals("targeterDamage"))) if (!(transform.position.y >= 2)) RoketDamageMain(collision.gameObject.transform);
if (((collision.gameObject.tag).Equals("rensaArea"))) if (collision.gameObject.transform.parent != transform) if (!(transform.position.y >= 5)) RensaMain(collision.gameObject.transform);
if (((collision.gameObject.tag).Equals("deadarea"))) return;
float rensaAreaScale;
if ((((collision.gameObject.tag).Equals("projectile") || (collision.gameObject.tag).Equals("projectile2")) || (collision.gameObject.tag).Equals("roket"))) {
if (mutekiFlag) return;
if (!KOFlag) return;
KOFlag = false;
if (rensaFlag) {
// Large red units spawn a chain area twice as big. The shared prefab is scaled only for the copy
// and then put back to the uniform size rensaAreaScale.
rensaAreaScale = RensaArea.transform.localScale.x;
if (bigFlag) {
Vector3 v = RensaArea.transform.localScale;
v.x = RensaArea.transform.localScale.x * 2;
RensaArea.transform.localScale = v;
Vector3 v2 = RensaArea.transform.localScale;
v2.y = RensaArea.transform.localScale.y * 2;
RensaArea.transform.localScale = v2;
Vector3 v3 = RensaArea.transform.localScale;
v3.z = RensaArea.transform.localScale.z * 2;
RensaArea.transform.localScale = v3;
}
UnityEngine.Object.Instantiate(RensaArea, transform.position, transform.rotation);
if (GG.ggParticleFlag && GG.fps > 10) UnityEngine.Object.Instantiate(RensaFlame, transform.position, transform.rotation);
Vector3 v4 = RensaArea.transform.localScale;
v4.x = rensaAreaScale;
RensaArea.transform.localScale = v4;
Vector3 v5 = RensaArea.transform.localScale;
v5.y = rensaAreaScale;
RensaArea.transform.localScale = v5;
Vector3 v6 = RensaArea.transform.localScale;
v6.z = rensaAreaScale;
RensaArea.transform.localScale = v6;
// Any red unit dying from a projectile, rocket or chain resets GG.redDangoCount to 30 and
// GG.redDangoFlag to 0.
GG.redDangoCount = 30;
GG.redDangoFlag = 0;
}
EnemyRankUpMain();
if (enemyColorNo != 1) {
GG.enemyNo -= 1;
if (GG.enemyNo < 0) GG.enemyNo = 0;
}
Death();
}
}
    public virtual void barrierAnime() {
// Repeat calls while a barrier bounce is active are ignored, so the timers are not restarted
// mid-bounce.
if (!dangoBarrierFlag) {
dango.animation[animeName[2]].speed = 4f;
dango.animation.CrossFade(animeName[2]);
dangoBarrierFlag = true;
dangoBarrierCount = 3.5f;
dangoBarrierRoteCount = 20;
dangoStartValue = UnityEngine.Random.Range(10f, 15f);
}
 }
    /// <summary>
    /// A chain kill adds a point, plays the enemy sound and leaves a scaled ragdoll at ground level
    /// named "Rag" plus the new score. A red unit killed this way only resets the red counters and
    /// spawns no further chain area.
    /// </summary>
    public virtual void RensaMain(Transform pos) {
if (mutekiFlag) return;
KOFlag = false;
Character_Script.score += 1;
GG.gbscore = Character_Script.score;
EnemyBakuhatsu();
Vector3 v = transform.position;
v.y = 0;
// This uses the same temporary scale-and-restore of a shared prefab as the beam copy, with the old
// x scale written back to all three axes.
float ragdollScale = Ragdoll.transform.localScale.x;
Vector3 v2 = Ragdoll.transform.localScale;
v2.x = Ragdoll.transform.localScale.x * scale;
Ragdoll.transform.localScale = v2;
Vector3 v3 = Ragdoll.transform.localScale;
v3.y = Ragdoll.transform.localScale.y * scale;
Ragdoll.transform.localScale = v3;
Vector3 v4 = Ragdoll.transform.localScale;
v4.z = Ragdoll.transform.localScale.z * scale;
Ragdoll.transform.localScale = v4;
GameObject ragdollClone = ((GameObject)(UnityEngine.Object.Instantiate(Ragdoll, v, transform.rotation)));
ragdollClone.name = RuntimeServices.op_Addition("Rag", Character_Script.score);
Vector3 v5 = Ragdoll.transform.localScale;
v5.x = ragdollScale;
Ragdoll.transform.localScale = v5;
Vector3 v6 = Ragdoll.transform.localScale;
v6.y = ragdollScale;
Ragdoll.transform.localScale = v6;
Vector3 v7 = Ragdoll.transform.localScale;
v7.z = ragdollScale;
Ragdoll.transform.localScale = v7;
if (rensaFlag) {
GG.redDangoCount = 30;
GG.redDangoFlag = 0;
}
EnemyRankUpMain();
if (enemyColorNo != 1) {
GG.enemyNo -= 1;
if (GG.enemyNo < 0) GG.enemyNo = 0;
}
Death();
}
    /// <summary>
    /// A rocket kill matches RensaMain but spawns no ragdoll. A red unit instead spawns a chain
    /// area, twice as large when bigFlag is set, plus flames if particles are on and GG.fps is
    /// above 10.
    /// </summary>
    public virtual void RoketDamageMain(Transform pos) {
if (mutekiFlag) return;
KOFlag = false;
Character_Script.score += 1;
GG.gbscore = Character_Script.score;
EnemyBakuhatsu();
if (rensaFlag) {
float rensaAreaScale = RensaArea.transform.localScale.x;
if (bigFlag) {
Vector3 v = RensaArea.transform.localScale;
v.x = RensaArea.transform.localScale.x * 2;
RensaArea.transform.localScale = v;
Vector3 v2 = RensaArea.transform.localScale;
v2.y = RensaArea.transform.localScale.y * 2;
RensaArea.transform.localScale = v2;
Vector3 v3 = RensaArea.transform.localScale;
v3.z = RensaArea.transform.localScale.z * 2;
RensaArea.transform.localScale = v3;
}
UnityEngine.Object.Instantiate(RensaArea, transform.position, transform.rotation);
if (GG.ggParticleFlag && GG.fps > 10) UnityEngine.Object.Instantiate(RensaFlame, transform.position, transform.rotation);
Vector3 v4 = RensaArea.transform.localScale;
v4.x = rensaAreaScale;
RensaArea.transform.localScale = v4;
Vector3 v5 = RensaArea.transform.localScale;
v5.y = rensaAreaScale;
RensaArea.transform.localScale = v5;
Vector3 v6 = RensaArea.transform.localScale;
v6.z = rensaAreaScale;
RensaArea.transform.localScale = v6;
GG.redDangoCount = 30;
GG.redDangoFlag = 0;
}
EnemyRankUpMain();
if (enemyColorNo != 1) {
GG.enemyNo -= 1;
if (GG.enemyNo < 0) GG.enemyNo = 0;
}
Death();
}
    public virtual void makeDango() {
// The copy is put under the "/Skeletons" object, renamed "dango" and sent NewDango with the value
// 1.
GameObject dangoClone = ((GameObject)(UnityEngine.Object.Instantiate(newDango, transform.position, transform.rotation)));
dangoClone.name = "dango";
GameObject skeletons = GameObject.Find("/Skeletons");
dangoClone.transform.parent = skeletons.transform;
dangoClone.SendMessage("NewDango", 1, SendMessageOptions.DontRequireReceiver);
}
    /// <summary>
    /// A beam hit is accepted only while walking or frozen, and only once. Animation stops and
    /// caseFlag 3 kills the unit on the next Update.
    /// </summary>
    public virtual void OnBeamAction() { if (caseFlag == 0 || caseFlag == 4)
if (!beamHitFlag) {
beamHitFlag = true;
beamHitCount = 0;
caseFlag = 3;
dango.animation[animeName[0]].speed = 0f;
}
 }
    /// <summary>
    /// This swaps material slot 0 for the blood variant of the unit's color, with unknown colors
    /// using black. The 0.2 s timer in Update restores default_mate.
    /// </summary>
    public virtual void DamageColorChange() {
Material[] mateArray = dango_coa.sharedMaterials;
switch (enemyColorNo) {
case 0:
mateArray[0] = mate_black_blood;
break;
case 1:
mateArray[0] = mate_red_blood;
break;
case 2:
mateArray[0] = mate_green_blood;
break;
default:
mateArray[0] = mate_black_blood;
break;
}
dango_coa.sharedMaterials = mateArray;
damageColorCount = 0.2f;
 }
    public virtual void EnemyBakuhatsu() {
if (enemy_se) enemy_se.Play(); }
    public virtual void EnemyRankUpMain() {
damage = 0;
 }
    /// <summary>
    /// Expected layout: route type, scale, color, speed multiplier, hp, dangoType, voice. For
    /// example {"5","2","0","1.2","0","1","false"}. Fewer than seven entries or unparsable text
    /// throws before any state changes.
    /// </summary>
    public virtual void NewDango(string[] arr) { int type = int.Parse(arr[0]);
float escale = float.Parse(arr[1]);
int colorNo = int.Parse(arr[2]);
float speed = float.Parse(arr[3]);
int ehp = int.Parse(arr[4]);
int dtype = int.Parse(arr[5]);
bool voice = bool.Parse(arr[6]);
setDangoType(type, escale, colorNo, speed, ehp, dtype, voice);
SetStartPos();
 }
    /// <summary>
    /// The first call drops immediately because initFlag is set. Later calls wait 5 to 10 s. The
    /// drop starts 40 units above the spawn point named by goalPointArr[0], offset up to ±5 in x
    /// and z, and that object must exist. Yaw is the spawn point's plus a random ±180 degrees. The
    /// unit lands at the same x and z at y 0.
    /// </summary>
    public virtual void SetStartPos() {
dangoBarrierCount = 0;
caseFlag = 1;
startCount = 0;
reStartFlag = true;
dango.animation[animeName[2]].speed = 2f;
dango.animation.Play(animeName[2]);
if (initFlag) initFlag = false;
else reStartTime = UnityEngine.Random.Range(5f, 10f);
{
GameObject spawnPoint = null;
spawnPoint = GameObject.Find(RuntimeServices.op_Addition("/SpawnPoints/SpawPoint", goalPointArr[0]));
before_startPos = spawnPoint.transform.position;
before_startPos.y = 40;
before_startPos.x = (before_startPos.x + UnityEngine.Random.Range(-5f, 5f));
before_startPos.z = (before_startPos.z + UnityEngine.Random.Range(-5f, 5f));
transform.position = before_startPos;
float f;
Vector3 v2 = transform.position;
v2.y = 40;
transform.position = v2;
transform.rotation = spawnPoint.transform.rotation;
f = UnityEngine.Random.Range(-180f, 180f);
transform.Rotate(0, f, 0);
startPos = before_startPos;
startPos.y = 0;
}
if (MyBlob) MyBlob.active = false;
 }
    public virtual void setDangoType(int type, float escale, int colorNo, float speed, int ehp, int dtype, bool voice) {
Material[] mateArray = dango_coa.sharedMaterials;
rensaFlag = false;
bigFlag = false;
hp = 0;
scale = 1.0f;
MoveSpeed = 8;
RotationSpeed = 6.4f;
dangoType = 0;
dangoType = dtype;
voiceFlag = voice;
// Random.Range on ints excludes the maximum, so type 2 picks a route from 0 to 14. The 201 to 204
// draws below give 201, 202 or 203.
if (dangoType == 2) type = UnityEngine.Random.Range(0, 15);
switch (type) {
case 0:
{
goalPointArr[0] = 1;
goalPointArr[1] = 8;
goalPointArr[2] = 108;
step = 0;
stepCount = 0;
maxStep = 3;
break;
}
case 1:
{
goalPointArr[0] = 2;
goalPointArr[1] = 9;
goalPointArr[2] = 108;
step = 0;
stepCount = 0;
maxStep = 3;
break;
}
case 2:
{
goalPointArr[0] = 3;
goalPointArr[1] = UnityEngine.Random.Range(201, 204);
step = 0;
stepCount = 0;
maxStep = 2;
break;
}
case 3:
{
goalPointArr[0] = 1;
goalPointArr[1] = UnityEngine.Random.Range(201, 204);
step = 0;
stepCount = 0;
maxStep = 2;
break;
}
case 4:
{
goalPointArr[0] = 2;
goalPointArr[1] = UnityEngine.Random.Range(201, 204);
step = 0;
stepCount = 0;
maxStep = 2;
break;
}
case 5:
{
goalPointArr[0] = 6;
goalPointArr[1] = 5;
goalPointArr[2] = 106;
step = 0;
stepCount = 0;
maxStep = 3;
break;
}
case 6:
{
goalPointArr[0] = 7;
goalPointArr[1] = 4;
goalPointArr[2] = 107;
step = 0;
stepCount = 0;
maxStep = 3;
break;
}
case 7:
{
goalPointArr[0] = 7;
goalPointArr[1] = 4;
goalPointArr[2] = UnityEngine.Random.Range(201, 204);
step = 0;
stepCount = 0;
maxStep = 3;
break;
}
case 8:
{
goalPointArr[0] = 1;
goalPointArr[1] = 10;
goalPointArr[2] = UnityEngine.Random.Range(201, 204);
step = 0;
stepCount = 0;
maxStep = 3;
break;
}
case 9:
{
goalPointArr[0] = 2;
goalPointArr[1] = 10;
goalPointArr[2] = UnityEngine.Random.Range(201, 204);
step = 0;
stepCount = 0;
maxStep = 3;
break;
}
case 10:
{
goalPointArr[0] = 13;
goalPointArr[1] = 14;
step = 0;
stepCount = 0;
maxStep = 2;
break;
}
case 11:
{
goalPointArr[0] = 14;
goalPointArr[1] = 13;
step = 0;
stepCount = 0;
maxStep = 2;
break;
}
case 12:
{
goalPointArr[0] = 12;
goalPointArr[2] = UnityEngine.Random.Range(201, 204);
step = 0;
stepCount = 0;
maxStep = 2;
break;
}
case 13:
{
goalPointArr[0] = 13;
goalPointArr[1] = UnityEngine.Random.Range(201, 204);
step = 0;
stepCount = 0;
maxStep = 2;
break;
}
case 14:
{
goalPointArr[0] = 14;
goalPointArr[1] = UnityEngine.Random.Range(201, 204);
step = 0;
stepCount = 0;
maxStep = 2;
break;
}
case 100:
{
goalPointArr[0] = 130;
goalPointArr[1] = UnityEngine.Random.Range(201, 204);
step = 0;
stepCount = 0;
maxStep = 2;
break;
}
default:
{
goalPointArr[0] = 3;
goalPointArr[1] = UnityEngine.Random.Range(201, 204);
step = 0;
stepCount = 0;
maxStep = 2;
break;
}
}
// Red units override any route with spawn point 3 and then the final point, two steps in all, and
// enable chain spawning.
switch (colorNo) {
case 0:
mateArray[0] = mate_black;
break;
case 1:
goalPointArr[0] = 3;
goalPointArr[1] = UnityEngine.Random.Range(201, 204);
maxStep = 2;
mateArray[0] = mate_red;
rensaFlag = true;
break;
case 2:
mateArray[0] = mate_green;
break;
}
if (escale >= 2) bigFlag = true;
// The last waypoint is always SpawPoint201, which replaces any random draw the route table put at
// index maxStep - 1.
goalPointArr[maxStep - 1] = 201;
enemyColorNo = colorNo;
scale = escale;
// Speeds are the base values 8 and 6.4 times speed, and times 1.5 when gbGameLevel is above 0.
// Speed 1.2 at level 1 gives a move speed of 14.4. At such levels, ehp 0 becomes twice the level,
// so level 2 gives hp 4.
MoveSpeed *= speed;
RotationSpeed *= speed;
hp = ehp;
if (GG.gbGameLevel > 0) {
MoveSpeed *= 1.5f;
RotationSpeed *= 1.5f;
if (hp == 0) hp = (GG.gbGameLevel * 2);
}
Vector3 v = transform.localScale;
v.x = scale;
transform.localScale = v;
Vector3 v2 = transform.localScale;
v2.y = scale;
transform.localScale = v2;
Vector3 v3 = transform.localScale;
v3.z = scale;
transform.localScale = v3;
// default_mate is what the damage tint timer restores.
default_mate = mateArray[0];
dango_coa.sharedMaterials = mateArray;
moveStopCount = 0;
moveStopFlag = false;
JumpFlag = 0;
JumpCount = 0;
JumpTime = 0;
freezTime = 0;
wantToStrafe = false;
 }
    public virtual void Death() {
// Destroy is deferred: the unit takes no more hits until it is gone, so a second hit in the same
// step cannot count its death again. The boss update below still runs.
mutekiFlag = true;
if (MyBlob) UnityEngine.Object.Destroy(MyBlob);
if (gameObject) UnityEngine.Object.Destroy(gameObject);
// At boss level 0, each death removes 0.008 energy, and at 0.5 or less the boss phase ends and
// GG.enemyLevelUpTime is stamped. Starting from 1.0 that takes 63 deaths. At level 1, each death
// removes 0.004 down to 0, which sets gameLevel 99 and GG.enemyLastEndFlag, and Update then
// destroys every unit.
if (GG.bossFlag) {
switch (GG.gbGameLevel) {
case 0:
GG.bossEnegy -= 0.008f;
if (!(GG.bossEnegy > 0.5f)) {
GG.bossEnegy = 0.5f;
GG.enemyEndFlag = true;
GG.enemyEndFlag2 = true;
GG.bossFlag = false;
GG.bossReturnFlag = true;
GG.enemyLevelUpTime = Timekeeper.elapsed;
}
break;
case 1:
GG.bossEnegy -= 0.004f;
if (!(GG.bossEnegy > 0)) {
GG.bossEnegy = 0;
GG.gameLevel = 99;
GG.enemyLastEndFlag = true;
}
break;
}
}
 }
   public GameObject Blob;
public GameObject newDango;
public GameObject beamDango;
public GameObject RensaArea;
public GameObject RensaFlame;
public GameObject Ragdoll;
public GameObject EnemyBlood;
public AudioSource enemy_se;
public AudioSource beamenemy_se;
int maxEnemy = 15;
Transform Runaway;
int NbrSpawnPoint = 18;
float MoveSpeed = 4.0f;
float RotationSpeed = 6.4f;
Vector3 MyDestination;
public int enemyNo = 1;
/// <summary>
/// KOFlag is set by SetKO and consumed by a projectile hit.
/// </summary>
bool KOFlag;
bool bigFlag;
/// <summary>
/// scale also serves as the minimum y height while walking.
/// </summary>
float scale = 1.0f;
float damage = 1.0f;
float hp = 1.0f;
int startNo;
bool voiceFlag;
public GameObject dango;
public Renderer dango_coa;
public GameObject coa;
float damageColorCount;
float def_dangoScale;
float dangoScale;
bool dangoScaleFlag;
/// <summary>
/// dangoBarrierCount is the barrier bounce timer, started at 3.5; pushback lasts while it is above
/// 2.
/// </summary>
float dangoBarrierCount;
float dangoStartValue;
bool dangoBarrierFlag;
float dangoBarrierRoteCount;
bool dangoEndReWindFlag;
float dangoEndScale;
/// <summary>
/// mutekiFlag is set by Death and blocks every further kill path.
/// </summary>
bool mutekiFlag;
float mutekiCount;
public GameObject MyBlob;
bool barrierHitFlag;
/// <summary>
/// caseFlag holds the Update state, from 0 to 4.
/// </summary>
int caseFlag;
Vector3 before_startPos;
Vector3 startPos;
float startCount;
public bool rensaFlag;
float rensaCount;
public Material mate_black;
public Material mate_red;
public Material mate_green;
public Material mate_black_blood;
public Material mate_red_blood;
public Material mate_green_blood;
/// <summary>
/// enemyColorNo 1 marks a red unit: it keeps enemyNo 1, does not lower GG.enemyNo and can spawn
/// chain areas.
/// </summary>
public int enemyColorNo = 0;
Material default_mate;
int dangoType;
float greenDangoCount;
bool greenDangoFlag;
bool beamHitFlag;
float beamHitCount;
float reStartTime;
bool reStartFlag;
bool initFlag;
public Transform Explosion;
public Transform Shard;
/// <summary>
/// step indexes goalPointArr, and reaching maxStep while walking kills the unit.
/// </summary>
int step;
float stepCount;
int maxStep;
float moveStopCount;
bool moveStopFlag;
/// <summary>
/// goalPointArr holds the spawn point ids of the route, read as the suffix of
/// "/SpawnPoints/SpawPoint".
/// </summary>
int[] goalPointArr;
int goalPointArrNum;
float lastDecidedTime;
public int PercentToStrafe = 75;
public float ThinkTime = 0.25f;
bool wantToStrafe;
float strafeDir;
float before_strafeDir;
bool strafeDirFlag;
public float PreferedDistance = 20;
public float RotSpeed = 25;
Vector3 targetPosRecocnized = Vector3.zero;
Vector3 targetVelocityRecocnized = Vector3.zero;
GameObject target;
/// <summary>
/// animeName[0] and animeName[2] are the clips this script plays.
/// </summary>
public string[] animeName;
/// <summary>
/// JumpFlag holds the hop phase: 0 ground wait, 1 crouch, 2 airborne arc.
/// </summary>
int JumpFlag;
float JumpCount;
float JumpTime;
float freezTime;
}
