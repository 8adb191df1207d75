/*
 * Morphs a set of face meshes by blending vertex positions between keyed source meshes. Awake
 * finds each part's MeshFilter, puts in an instance of key mesh 0 and builds two vertex-index
 * maps; SetComplexMorph reads these, so Awake must run before any morph. Start poses the face
 * once. Later poses also go through SetComplexMorph, which builds new vertex arrays for eye_obj,
 * matsuge, futae, hoho, sirome, mayu_obj, ha, kutinaka and the optional sita and writes them back.
 * The string handlers and the *MorphChange methods choose the key indices (morpNo, morpNo2, mayu1,
 * mayu2) that it reads. A separate blink state machine computes an openness value into EL_Frame.
 */
using UnityEngine;
[RequireComponent(typeof(MeshFilter))]
public class FigureMorph : MonoBehaviour
{
	/// <summary>
	/// Start and the *MorphChange methods pass this as the blend weight between an expression's key
	/// mesh and the one after it, so 1 gives exactly the second key and 0.5 gives the midpoint.
	/// </summary>
	public float 	eye_open = 1;	//表情番号(0:目を閉じてる 1:目が開いてる)
public int charaNo;
public string eyeS;
public string mayuS;
public string kutiS;
public float kuti_open;


					
/// <summary>
/// Reference mesh that the vertices of atari and atari2 are matched against in Awake. This turns
/// them into the index lists ueNo and sitaNo.
/// </summary>
public Mesh defoatari;
public Mesh atari;
public Mesh atari2;


	public float	m_OneLoopLength = 0.1f;	//自動まばたきの高速度
	/// <summary>
	/// Target that SetMorph eases EYE_Max toward, which becomes the lowest eye weight it will pass
	/// on; OnSliderChange_eye sets it to 1 minus the slider value.
	/// </summary>
	public float	eye_OneLoopLength = 1;	//複合モーフィング用

	public float	mouth_OneLoopLength = 1;	//複合モーフィング用
	private bool   	m_AnimateAutomatically = true;		
	private float	EyeOpenMax = 1.000f;
	public GameObject eye_obj;
	/// <summary>
	/// Keys are read in pairs: an expression at even index n blends toward n+1. With morpNo
	/// reaching 18, morphing needs at least 20 entries here and in matsuge, futae, hoho and sirome.
	/// </summary>
	public Mesh[]	eye_Meshes;
    
public GameObject matsuge;
	public Mesh[]	matsuge_Meshes;

public GameObject futae;
	public Mesh[]	futae_Meshes;
                
public GameObject hoho;
	public Mesh[]	hoho_Meshes;
                
public GameObject sirome;
	public Mesh[]	sirome_Meshes;
                
public GameObject mayu_obj;
	public Mesh[]	mayu_Meshes;
    /// <summary>
    /// Eyebrow height recorded in Start; Update always offsets from this value, so repeated
    /// expression changes lower the brow to the same place rather than stacking.
    /// </summary>
    private float mayu_y_default;
    
/// <summary>
/// Indexed by sitaNo into the same vertex layout as eye_Meshes, so these meshes must share the eye
/// mesh's vertex numbering.
/// </summary>
public Mesh[]	mouth_Meshes;
public GameObject ha;
	public Mesh[]	ha_Meshes;
public GameObject kutinaka;
	public Mesh[]	kutinaka_Meshes;
public GameObject sita;
	public Mesh[]	sita_Meshes;
                
	/// <summary>
	/// Exclusive upper bound for the random number of open rounds before the next blink, so the
	/// count is 0 to 29.
	/// </summary>
	private int 		bMabatakiFrequency = 30;		//まばたき頻度

	public Animation mayu_a;
/// <summary>
/// Instance meshes from MeshFilter.mesh; SetComplexMorph overwrites their vertices, which leaves
/// the shared key meshes untouched.
/// </summary>
private Mesh eye_Mesh;
private Mesh matsuge_Mesh;
private Mesh futae_Mesh;
private Mesh hoho_Mesh;
private Mesh sirome_Mesh;
private Mesh mayu_Mesh;
private Mesh ha_Mesh;
private Mesh kutinaka_Mesh;
private Mesh sita_Mesh;

public GameObject medama_l_obj;
public GameObject medama_r_obj;
				
    /// <summary>
    /// Eye-mesh vertex indices taken from eye_Meshes during a morph; sitaNo holds those taken from
    /// mouth_Meshes.
    /// </summary>
    int[] ueNo;
    int[] sitaNo;
	
    private int morpFlagNo;
    private bool morpFlag;
    private int morpNo;
    private float m_AutomaticTime;
    private float EyeFloat;
    private int MeshesLength;
    private bool morpFlag2;
    private int morpNo2;
    private float m_AutomaticTime2;
    private int MeshesLength2;
    private float dwMabatakiTime;
    private float EyeOpenMin;
    /// <summary>
    /// Blink state: 0 open, 1 closing and held closed, -1 opening.
    /// </summary>
    private int MabatakiMode;
    private float dwMabatakiSpeed;
    private int bMabatakiFlags;
    private float EL_Frame;
    private int MabatakiCnt;
    private int MabatakiCnt2;
    private int SNo;
    private int ENo;
    private float EYE_Max;
    private int SNo2;
    private int ENo2 = 1;
    private int mayu1;
    private int mayu2;
    private int nowEye;
    private int nowMayu;
    private int nowKuti;
    private bool mayuAnimPlayFlag;
    private float mayuAnimPlayCount;
    private float LimitTime = 1f;
        
	void Awake()
	{
        nowEye = 0;
        nowMayu = 0;
        nowKuti = 0;
        
        mayuAnimPlayFlag = false;
        mayuAnimPlayCount = 0;
        
        
        
		// 各ゲット処理をAwakeに移動しました。
		morpFlagNo = 0;
		morpFlag = false;
		morpFlag2 = false;
        // Each handler maps its configured name to key indices; a name it does not know leaves
        // that index at its default of 0.
        OnSelectionChange_eye(eyeS);
        OnSelectionChange_mayu(mayuS);
        OnSelectionChange_kuti(kutiS);
		enabled = m_AnimateAutomatically;
		
		MeshFilter eye_mf = eye_obj.GetComponent(typeof(MeshFilter)) as MeshFilter;
        MeshFilter matsuge_mf = matsuge.GetComponent(typeof(MeshFilter)) as MeshFilter;
        MeshFilter futae_mf = futae.GetComponent(typeof(MeshFilter)) as MeshFilter;
        MeshFilter hoho_mf = hoho.GetComponent(typeof(MeshFilter)) as MeshFilter;
        MeshFilter sirome_mf = sirome.GetComponent(typeof(MeshFilter)) as MeshFilter;
        MeshFilter mayu_mf = mayu_obj.GetComponent(typeof(MeshFilter)) as MeshFilter;
        MeshFilter ha_mf = ha.GetComponent(typeof(MeshFilter)) as MeshFilter;
        MeshFilter kutinaka_mf = kutinaka.GetComponent(typeof(MeshFilter)) as MeshFilter;
        
        // Placeholder so the variable is assigned; it is replaced only when sita is set, and all
        // later sita use is guarded by the same check.
        MeshFilter sita_mf = new MeshFilter ();
        if (sita) {
            sita_mf = sita.GetComponent(typeof(MeshFilter)) as MeshFilter;
        }
         
		// The null check runs first, so an empty array passes it and is then rejected by the
		// length check below. Either failure disables the component before any mesh is touched.
		for( int i = 0; i<eye_Meshes.Length; i++)
		{
			if( eye_Meshes[i] == null )
			{
				Debug.Log("MeshMorpher mesh  "+i.ToString()+" has not been setup correctly");
				m_AnimateAutomatically = false;
				enabled = false;
				return;
			}
		}

		if( eye_Meshes.Length < 2 )
		{
			Debug.Log("The mesh morpher needs at least 2 source meshes");
			m_AnimateAutomatically = false;
			enabled = false;
			return;
		}

		// Assigning the shared key 0 first and then reading .mesh gives each part its own editable
		// copy that starts in key 0's shape.
		eye_mf.sharedMesh = eye_Meshes[0];            
		eye_Mesh = eye_mf.mesh;
        matsuge_mf.sharedMesh = matsuge_Meshes[0];            
		matsuge_Mesh = matsuge_mf.mesh;
        futae_mf.sharedMesh = futae_Meshes[0];            
		futae_Mesh = futae_mf.mesh;
        hoho_mf.sharedMesh = hoho_Meshes[0];            
		hoho_Mesh = hoho_mf.mesh;
        sirome_mf.sharedMesh = sirome_Meshes[0];            
		sirome_Mesh = sirome_mf.mesh;
        mayu_mf.sharedMesh = mayu_Meshes[0];            
		mayu_Mesh = mayu_mf.mesh;
        ha_mf.sharedMesh = ha_Meshes[0];            
		ha_Mesh = ha_mf.mesh;
        kutinaka_mf.sharedMesh = kutinaka_Meshes[0];            
		kutinaka_Mesh = kutinaka_mf.mesh;
        
        if(sita){
            sita_mf.sharedMesh = sita_Meshes[0];            
    		sita_Mesh = sita_mf.mesh;
        }
        
		// Only eye_Meshes is checked against the first mesh's vertex count; the other parts'
		// arrays are assumed to match their own instance.
		int v_count = eye_Mesh.vertexCount;

		for( int i = 0; i<eye_Meshes.Length; i++)
		{
			if( eye_Meshes[i].vertexCount != v_count )
			{
				Debug.Log("Mesh "+i.ToString()+" doesn't have the same number of vertices as the first mesh");
				m_AnimateAutomatically = false;
				enabled = false;
				return;
			}
		}

        // For each atari vertex, the first defoatari vertex with an equal position (Unity's
        // Vector3 == allows a small tolerance) is stored, e.g. a match at index 57 stores 57. tcnt
        // only advances on a match, so slots for unmatched vertices collect at the end and keep
        // the default 0.
        Vector3[] vec_test = defoatari.vertices;
        int btcnt = atari.vertexCount;
        Vector3[] vec = atari.vertices;
        
        ueNo = new int[btcnt];
        int tcnt = 0;
        
        for(int i = 0;i<btcnt;i++){
            for(int i2 = 0;i2<vec_test.Length;i2++){
                if(vec_test[i2] == vec[i]){
                    ueNo[tcnt] = i2;
                    tcnt++;
                    break;
                }
            }
        }
        
        // Same matching for atari2, producing the index list for the region taken from
        // mouth_Meshes.
        Vector3[] vec_test2 = defoatari.vertices;
        int btcnt2 = atari2.vertexCount;
        Vector3[] vec2 = atari2.vertices;
        
        sitaNo = new int[btcnt2];
        tcnt = 0;
        
        for(int i = 0;i<btcnt2;i++){
            for(int i2 = 0;i2<vec_test2.Length;i2++){
                if(vec_test2[i2] == vec2[i]){
                    sitaNo[tcnt] = i2;
                    tcnt++;
                    break;
                }
            }
        }
	}
	
    void Start(){
        // Clips mayu_1 to mayu_10 get speed 0 so they never advance by themselves; code poses them
        // by writing their time.
        for (int x = 1; x <= 10; x++){
                animation["mayu_"+x].speed = 0;
                animation["mayu_"+x].wrapMode = WrapMode.Once;
        }
        
        MeshesLength = eye_Meshes.Length;
        MeshesLength2 = mouth_Meshes.Length;
        
		// The eye uses a single key index for source and target, while the mouth spans the pair
		// morpNo2 and morpNo2+1 weighted by kuti_open.
		SNo = ENo = morpNo;
		
        SNo2 = morpNo2;
        ENo2 = morpNo2+1;
        
		mayu2 = mayu1;
        
        SetComplexMorph(SNo,ENo,eye_open, SNo2, ENo2, kuti_open, 0, 1, eye_open,0, mayu1, mayu2);
        // The brow clip follows the eye expression, e.g. morpNo 6 plays mayu_4. Update stops it
        // again after about 0.3 seconds.
        animation.Play("mayu_"+(morpNo/2+1));
        mayu_y_default = mayu_obj.transform.localPosition.y;
    }
    
	/// <summary>
	/// Every call rebuilds all arrays from key meshes, so the result never depends on the previous
	/// pose. Eye regions blend by et or t, the mouth region by t2, and vertices in neither ueNo nor
	/// sitaNo are left at zero in the eye mesh.
	/// </summary>
	public void SetComplexMorph(int srcIndex, int dstIndex,float t, 
                                int srcIndex2, int dstIndex2,float t2,
                                int esrcIndex, int edstIndex, float et, 
                                float mt, int mayu1, int mayu2 )
	{
		// Lerp the positions of the two (or more) key shapes into the mesh's vertices
        int mayuAnimNo = dstIndex/2+1;
		Vector3[] v = new Vector3[eye_Mesh.vertexCount];
        Vector3[] v_m = new Vector3[matsuge_Mesh.vertexCount];
        Vector3[] v_f = new Vector3[futae_Mesh.vertexCount];
        Vector3[] v_h = new Vector3[hoho_Mesh.vertexCount];
        Vector3[] v_s = new Vector3[sirome_Mesh.vertexCount];
        Vector3[] v_mayu = new Vector3[mayu_Mesh.vertexCount];
        Vector3[] v_ha = new Vector3[ha_Mesh.vertexCount];
        Vector3[] v_kutinaka = new Vector3[kutinaka_Mesh.vertexCount];
        Vector3[] v_sita = null;
        
        
        if(sita){
            v_sita = new Vector3[sita_Mesh.vertexCount];
        }
        
		// With morpFlagNo 0, the eye parts blend dstIndex toward dstIndex+1 by et. For example,
		// dstIndex 4 and et 0.5 give the midpoint of keys 4 and 5.
		if(morpFlagNo == 0){
            
            int nextIndex = dstIndex+1;
            
            Vector3[] dst_eye = eye_Meshes[dstIndex].vertices;
            Vector3[] next_eye = eye_Meshes[nextIndex].vertices;
            for ( int i = 0; i < ueNo.Length; ++i ) {
                int vno = ueNo[i];
			    v[vno] = Vector3.Lerp(dst_eye[vno], next_eye[vno], et);
            }

            Vector3[] dst_matsuge = matsuge_Meshes[dstIndex].vertices;
            Vector3[] next_matsuge = matsuge_Meshes[nextIndex].vertices;
			for ( int i = 0; i < v_m.Length; ++i ) {
				v_m[i] = Vector3.Lerp(dst_matsuge[i], next_matsuge[i], et);
			}

            Vector3[] dst_futae = futae_Meshes[dstIndex].vertices;
            Vector3[] next_futae = futae_Meshes[nextIndex].vertices;
			for ( int i = 0; i < v_f.Length; ++i ) {
				v_f[i] = Vector3.Lerp(dst_futae[i], next_futae[i], et);
			}
            
            Vector3[] dst_hoho = hoho_Meshes[dstIndex].vertices;
            Vector3[] next_hoho = hoho_Meshes[nextIndex].vertices;
			for ( int i = 0; i < v_h.Length; ++i ) {
				v_h[i] = Vector3.Lerp(dst_hoho[i], next_hoho[i], et);
			}

            Vector3[] dst_sirome = sirome_Meshes[dstIndex].vertices;
            Vector3[] next_sirome = sirome_Meshes[nextIndex].vertices;
			for ( int i = 0; i < v_s.Length; ++i ) {
				v_s[i] = Vector3.Lerp(dst_sirome[i], next_sirome[i], et);
			}
            // In this branch the brow mesh is copied unblended from mayu1, and the brow clip time
            // runs inversely to et: et 1 gives time 0 and et 0 gives the clip's end.
            v_mayu = mayu_Meshes[mayu1].vertices;
            animation["mayu_"+mayuAnimNo].time =  Mathf.Lerp(0, animation["mayu_"+mayuAnimNo].length, 1-et);
		}else{
            // Otherwise, the eye parts blend srcIndex toward dstIndex by t, and the brow blends
            // from mayu2 (the previous choice) to mayu1 with the same t.
            Vector3[] src_eye = eye_Meshes[srcIndex].vertices;
            Vector3[] dst_eye = eye_Meshes[dstIndex].vertices;
			for ( int i = 0; i < ueNo.Length; ++i ) {
                int vno = ueNo[i];
				v[vno] = Vector3.Lerp(src_eye[vno], dst_eye[vno], t);
            }
            
            Vector3[] src_matsuge = matsuge_Meshes[srcIndex].vertices;
            Vector3[] dst_matsuge = matsuge_Meshes[dstIndex].vertices;
			for ( int i = 0; i < v_m.Length; ++i ) {
				v_m[i] = Vector3.Lerp(src_matsuge[i], dst_matsuge[i], t);
			}
            Vector3[] src_futae = futae_Meshes[srcIndex].vertices;
            Vector3[] dst_futae = futae_Meshes[dstIndex].vertices;
			for ( int i = 0; i < v_f.Length; ++i ) {
				v_f[i] = Vector3.Lerp(src_futae[i], dst_futae[i], t);
			}
            Vector3[] src_hoho = hoho_Meshes[srcIndex].vertices;
            Vector3[] dst_hoho = hoho_Meshes[dstIndex].vertices;
			for ( int i = 0; i < v_h.Length; ++i ) {
				v_h[i] = Vector3.Lerp(src_hoho[i], dst_hoho[i], t);
			}
            Vector3[] src_sirome = sirome_Meshes[srcIndex].vertices;
            Vector3[] dst_sirome = sirome_Meshes[dstIndex].vertices;
			for ( int i = 0; i < v_s.Length; ++i ) {
				v_s[i] = Vector3.Lerp(src_sirome[i], dst_sirome[i], t);
			}
			Vector3[] v_mayu2 = mayu_Meshes[mayu2].vertices;
            Vector3[] v_mayu1 = mayu_Meshes[mayu1].vertices;
			for ( int i = 0; i < v_mayu.Length; ++i ) {
				v_mayu[i] = Vector3.Lerp(v_mayu2[i], v_mayu1[i], t);
			}
            animation["mayu_"+mayuAnimNo].time =  Mathf.Lerp(0, animation["mayu_"+mayuAnimNo].length, 1);
		}
		
		//mouth，head関連
        Vector3[] src_ha = ha_Meshes[srcIndex2].vertices;
        Vector3[] dst_ha = ha_Meshes[dstIndex2].vertices;
        for ( int i = 0; i < v_ha.Length; ++i ) {
            v_ha[i] = Vector3.Lerp(src_ha[i], dst_ha[i], t2);
        }
        Vector3[] src_kutinaka = kutinaka_Meshes[srcIndex2].vertices;
        Vector3[] dst_kutinaka = kutinaka_Meshes[dstIndex2].vertices;
        for ( int i = 0; i < v_kutinaka.Length; ++i ) {
            v_kutinaka[i] = Vector3.Lerp(src_kutinaka[i], dst_kutinaka[i], t2);
        }
        if(sita){
            Vector3[] src_sita = sita_Meshes[srcIndex2].vertices;
            Vector3[] dst_sita = sita_Meshes[dstIndex2].vertices;
            for ( int i = 0; i < v_sita.Length; ++i ) {
                v_sita[i] = Vector3.Lerp(src_sita[i], dst_sita[i], t2);
            }
        }
        
        // These writes come after the eye loop, so where an index is in both ueNo and sitaNo the
        // mouth key wins.
        Vector3[] src_mouth = mouth_Meshes[srcIndex2].vertices;
        Vector3[] dst_mouth = mouth_Meshes[dstIndex2].vertices;
		for ( int i = 0; i < sitaNo.Length; ++i ) {
            int vno = sitaNo[i];
			v[vno] = Vector3.Lerp(src_mouth[vno], dst_mouth[vno], t2);
        }
				
		// Make sure our mesh's vertices are up to date on the mesh filter and recalculate the bounds
        eye_Mesh.vertices = v;
		eye_Mesh.RecalculateBounds();
        matsuge_Mesh.vertices = v_m;
		matsuge_Mesh.RecalculateBounds();
        futae_Mesh.vertices = v_f;
		futae_Mesh.RecalculateBounds();
        hoho_Mesh.vertices = v_h;
		hoho_Mesh.RecalculateBounds();
        sirome_Mesh.vertices = v_s;
		sirome_Mesh.RecalculateBounds();
        mayu_Mesh.vertices = v_mayu;
        mayu_Mesh.RecalculateBounds();
        ha_Mesh.vertices = v_ha;
        ha_Mesh.RecalculateBounds();
        kutinaka_Mesh.vertices = v_kutinaka;
        kutinaka_Mesh.RecalculateBounds();
        if(sita){
            sita_Mesh.vertices = v_sita;
            sita_Mesh.RecalculateBounds();
        }
	}	
	
	
	/// <summary>
	/// Picks whole-number keys from et and a clamped blend weight, then forwards to
	/// SetComplexMorph.
	/// </summary>
	public void SetMorph(int sno, int eno,float t, int sno2, int eno2,float t2, float et, int mayu1, int mayu2){
		int ie = (int)(et);
		// Clamping to Length-2 keeps ie+1 inside mouth_Meshes; for example, et 3.7 with 4 meshes
		// gives ie 2.
		ie = Mathf.Clamp ( ie, 0, mouth_Meshes.Length-2 );
		float frac = et - ie;
		// Eases EYE_Max toward eye_OneLoopLength by deltaTime*10 per call, e.g. from 1 toward 0 at
		// deltaTime 0.016 it becomes about 0.84.
		EYE_Max = Mathf.Lerp(EYE_Max,eye_OneLoopLength,Time.deltaTime*10.0f);
		// frac is recomputed from et with EYE_Max as the lower bound, e.g. EYE_Max 0.2 and et 0
		// give 0.2.
		frac = Mathf.Clamp( et, EYE_Max, 1);

		SetComplexMorph( sno, eno, t,sno2, eno2, t2, ie, ie+1 , frac, mouth_OneLoopLength, mayu1, mayu2);
	}

	//****** 顔の表情更新 *** Update
	void Update()
	{
        
        // Waits just over 0.3 seconds after a brow clip is started, then stops it and drops the
        // brow 0.15 below its recorded height. The flag keeps this to once until EyeMorphChange or
        // MayuMorphChange rearms it.
        if(!mayuAnimPlayFlag){
            mayuAnimPlayCount += Time.deltaTime;
            if(mayuAnimPlayCount > 0.3f){
                animation.Stop("mayu_"+(morpNo/2+1));
                mayuAnimPlayFlag = true;
                mayuAnimPlayCount = 0;
                Vector3 mayuPos = new Vector3(mayu_obj.transform.localPosition.x,mayu_y_default-0.15f,mayu_obj.transform.localPosition.z);
                mayu_obj.transform.localPosition = mayuPos;
            }                            
        }
	}


	/// <summary>
	/// Turns the time left until dwMabatakiTime (never below 0, same unit as nt) into an openness
	/// between EyeOpenMin and EyeOpenMax.
	/// </summary>
	void _FaceMabatakiBefore(float nt)
	{
		float	fsa; //time
		if( dwMabatakiTime < nt )
			fsa = 0;
		else
			fsa = dwMabatakiTime - nt;
		float	fSum;
		float	fTime;
		switch(MabatakiMode)
		{
			case 0: //目開き状態
				fTime = EyeOpenMax;
				break;
			case 1: //目を閉じる時
				fSum = (EyeOpenMax) - EyeOpenMin;
				// This simplifies to range times remaining/speed plus min, so the eye closes as
				// time runs out. With max 1, min 0, speed 250 and 125 left, the value is 0.5.
				fTime = fSum - ( fSum* (1.0f - fsa / dwMabatakiSpeed) ) + EyeOpenMin;
				if( fTime < EyeOpenMin)
					fTime = EyeOpenMin;
				else if(fTime > EyeOpenMax )
					fTime = EyeOpenMax;
				break;
			default:	//目を閉じている時
				fSum = (EyeOpenMax) - EyeOpenMin;
				// The mirror image: 250 left gives min and 0 left gives max, so the eye reopens
				// over the interval.
				fTime = (fSum* (1.0f - fsa / dwMabatakiSpeed) ) + EyeOpenMin;
				if( fTime < EyeOpenMin)
					fTime = EyeOpenMin;
				else if(fTime > EyeOpenMax )
					fTime = EyeOpenMax;
				break;
		}
		// Other flag values still compute fTime but leave EL_Frame unchanged.
		if( bMabatakiFlags == 0 || bMabatakiFlags == 2 )
			EL_Frame = fTime;
	}

	/// <summary>
	/// Advances the blink state only after the scheduled time has passed. Random.Range with ints
	/// excludes the maximum, so each interval is 250 to 299.
	/// </summary>
	void _FaceMabatakiAfter(float nt)
	{
		if( dwMabatakiTime < nt )
		{
			switch(MabatakiMode)
			{
				case 0:
					dwMabatakiSpeed = 250 + Random.Range(0,50);
					dwMabatakiTime = nt + dwMabatakiSpeed;
					// MabatakiCnt starts at 0, so the first expired open round already begins a
					// blink.
					MabatakiCnt--;
					if( MabatakiCnt <= 0 )
					{
						MabatakiCnt = Random.Range(0,bMabatakiFrequency); //次に閉じるまでのラウンド数
						MabatakiCnt2 = Random.Range(0,3)+1; //何ラウンド目を閉じておくか
						MabatakiMode = 1;
					}
					break;
				case 1:
					// While closed, no new time is scheduled, so this countdown drops once per
					// call after the closing time passes and holds the eye at minimum until it
					// reaches zero.
					MabatakiCnt2--;
					if( MabatakiCnt2 <= 0 )
					{
						dwMabatakiSpeed = 250 + Random.Range(0,50);
						dwMabatakiTime = nt + dwMabatakiSpeed;
						MabatakiCnt2 = Random.Range(0,3)+1; //次に開くまでのラウンド数
						MabatakiMode = -1;
					}
					break;
				case -1:
					dwMabatakiSpeed = 250 + Random.Range(0,50);
					dwMabatakiTime = nt + dwMabatakiSpeed;
					MabatakiMode = 0;
					break;
			}
		}
	}

	//mayu select
	public void OnSelectionChange_mayu(string selectedItemName)
	{
        // The previous brow index is kept in mayu2 so the t-weighted branch of SetComplexMorph can
        // blend old to new.
        mayu2 = mayu1;		
		switch(selectedItemName)
		{
			case "Mayu (raku)":
                mayu1 = 0;
                nowMayu = 0;
			break;
			case "Mayu (ki 1)":
                mayu1 = 1;
                nowMayu = 1;
			break;
			case "Mayu (ki 2)":
                mayu1 = 2;
                nowMayu = 2;
			break;
			case "Mayu (ki 3)":
                mayu1 = 3;
                nowMayu = 3;
			break;
			case "Mayu (do 1)":
                mayu1 = 4;
                nowMayu = 4;
			break;
			case "Mayu (do 2)":
                mayu1 = 5;
                nowMayu = 5;
			break;
			case "Mayu (do 3)":
                mayu1 = 6;
                nowMayu = 6;
			break;
			case "Mayu (ai 1)":
                mayu1 = 7;
                nowMayu = 7;
			break;
			case "Mayu (ai 2)":
                mayu1 = 8;
                nowMayu = 8;
			break;
			case "Mayu (ai 3)":
                mayu1 = 9;
                nowMayu = 9;
			break;
		}
		morpFlag = true;
	}

	

	void OnSelectionChange_eye(string selectedItemName)
	{
		switch(selectedItemName)
		{
			// Eye keys sit at even indices, twice the list position, so nowEye 3 gives morpNo 6.
			case "Eye (tani)":
                morpNo = 0;
                nowEye = 0;
				break;
			case "Eye (yama)":
				morpNo = 2;
                nowEye = 1;
				break;
			case "Eye (jito)":
				morpNo = 4;
                nowEye = 2;
				break;
			case "Eye (niko_c)":
				morpNo = 6;
                nowEye = 3;
				break;
			case "Eye (tani_c)":
                 morpNo = 8;
                 nowEye = 4;
				break;
			case "Eye (hira_c)":
                 morpNo = 10;
                 nowEye = 5;
				break;
			case "Eye (wtr)":
                 morpNo = 12;
                 nowEye = 6;
				break;
			case "Eye (wtl)":
                 morpNo = 14;
                 nowEye = 7;
				break;
			case "Eye (wyr)":
                 morpNo = 16;
                 nowEye = 8;
				break;
			case "Eye (wty)":
                morpNo = 18;
                nowEye = 9;                
				break;
		}
		morpFlag = true;
	}
	
	void OnSelectionChange_kuti(string selectedItemName)
	{
		switch(selectedItemName)
		{
			case "Kuti (suihei 1)":
				morpNo2 = 0;
                nowKuti = 0;
				break;
			case "Kuti (suihei 2)":
				morpNo2 = 2;
                nowKuti = 1;
				break;
			case "Kuti (niko 1)":
				morpNo2 = 4;
                nowKuti = 2;
				break;
			case "Kuti (niko 2)":
				morpNo2 = 6;
                nowKuti = 3;
				break;
			case "Kuti (henoji 1)":
				morpNo2 = 8;
                nowKuti = 4;
				break;
			case "Kuti (henoji 2)":
				morpNo2 = 10;
                nowKuti = 5;
				break;
			case "Kuti (neko 1)":
                morpNo2 = 12;
                nowKuti = 6;
				break;
			case "Kuti (neko 2)":
				morpNo2 = 14;
                nowKuti = 7;
				break;
			case "Kuti (chuu)":
				morpNo2 = 16;
                nowKuti = 8;
				break;
			case "Kuti (hooo)":
				morpNo2 = 18;
                nowKuti = 9;
				break;
			case "Kuti (hawawa)":
                morpNo2 = 20;
                nowKuti = 10;
				break;
			case "Kuti (kutikami)":
                morpNo2 = 22;
                nowKuti = 11;
                break;
            		
			// Index 24 is skipped here, and the last three names all map to key 28.
			case "Kuti (ni)":
				morpNo2 = 26;
                nowKuti = 12;
				break;
			
			
			case "Kuti (qununu)":
			 	morpNo2 = 28;
                nowKuti = 13;
			break;
			case "Kuti (big ho)":
			 	morpNo2 = 28;
                nowKuti = 13;
			break;
			case "Kuti (big he)":
			 	morpNo2 = 28;
                nowKuti = 13;
			break;
		}
		morpFlag2 = true;
	}
	
	void OnSliderChange_eye(float input)
	{
		// Inverted so that slider 0.25 makes 0.75 the lowest eye weight SetMorph will pass on.
		eye_OneLoopLength = 1 - input;
		ZoomPan.cameraONOFF = false;
	}
	
	void OnSliderChange_hitomi(float input)
	{
		Vector3 scale = medama_l_obj.transform.localScale;
		// Mathf.Lerp clamps its input, so the pupil scale stays between 0.3 and 1; input 0.5 gives
		// 0.65, applied to both eyes.
		float pupilScale = Mathf.Lerp(0.3f,1f,input);
		scale.Set(pupilScale,pupilScale,pupilScale);
		medama_l_obj.transform.localScale = scale;
		medama_r_obj.transform.localScale = scale;
		ZoomPan.cameraONOFF = false;
	}
	
    float kuti_paku = 1;	
    
    
	void OnSliderChange_kuti(float input)
	{
		kuti_paku = input;
		ZoomPan.cameraONOFF = false;
	}
    
    /// <summary>
    /// Re-poses the whole face with the new eye key and replays the matching brow clip. Resetting
    /// the flag and counter makes Update lower the brow again about 0.3 seconds later.
    /// </summary>
    void EyeMorphChange(int nowEye){
		GetEyeMorphNo(nowEye);
		SNo = ENo = morpNo;
		SNo2 = morpNo2;
		ENo2 = morpNo2+1;
		mayu2 = mayu1;
		SetComplexMorph(SNo,ENo,eye_open, SNo2, ENo2, kuti_open, 0, 1, eye_open,0, mayu1, mayu2);
        animation.Play("mayu_"+(morpNo/2+1));
        mayuAnimPlayFlag = false;
        mayuAnimPlayCount = 0;
    }
    
	/// <summary>
	/// Maps list position to key index as twice the number; values outside 0 to 9 leave morpNo
	/// unchanged.
	/// </summary>
	void GetEyeMorphNo(int no){
        switch(no){
            case 0:
                morpNo = 0;
            break;
            case 1:
                morpNo = 2;
            break;
            case 2:
                morpNo = 4;
            break;
            case 3:
                morpNo = 6;
            break;
            case 4:
                morpNo = 8;
            break;
            case 5:
                morpNo = 10;
            break;
            case 6:
                morpNo = 12;
            break;
            case 7:
                morpNo = 14;
            break;
            case 8:
                morpNo = 16;
            break;
            case 9:
                morpNo = 18;
            break;
        }    
    }
    
    void MayuMorphChange(int nowMayu){
		GetMayuMorphNo(nowMayu);
		SNo = ENo = morpNo;
		SNo2 = morpNo2;
		ENo2 = morpNo2+1;
		// mayu2 is set equal to the new mayu1, and the brow clip is chosen from morpNo (the eye
		// key), not from the brow index.
		mayu2 = mayu1;
		SetComplexMorph(SNo,ENo,eye_open, SNo2, ENo2, kuti_open, 0, 1, eye_open,0, mayu1, mayu2);
        animation.Play("mayu_"+(morpNo/2+1));
        mayuAnimPlayFlag = false;
        mayuAnimPlayCount = 0;
    }
    
	void GetMayuMorphNo(int no){
        switch(no){
            case 0:
                mayu1 = 0;
            break;
            case 1:
                mayu1 = 1;
            break;
            case 2:
                mayu1 = 2;
            break;
            case 3:
                mayu1 = 3;
            break;
            case 4:
                mayu1 = 4;
            break;
            case 5:
                mayu1 = 5;
            break;
            case 6:
                mayu1 = 6;
            break;
            case 7:
                mayu1 = 7;
            break;
            case 8:
                mayu1 = 8;
            break;
            case 9:
                mayu1 = 9;
            break;
        }    
    }
    
    /// <summary>
    /// Unlike the eye and brow changes, this does not replay a brow clip or rearm the drop in
    /// Update.
    /// </summary>
    void KutiMorphChange(int nowKuti){
		GetKutiMorphNo(nowKuti);
		SNo = ENo = morpNo;
		SNo2 = morpNo2;
		ENo2 = morpNo2+1;
		mayu2 = mayu1;
		SetComplexMorph(SNo,ENo,eye_open, SNo2, ENo2, kuti_open, 0, 1, eye_open,0, mayu1, mayu2);
    }
    
    
	void GetKutiMorphNo(int no){
        switch(no){
            case 0:
                morpNo2 = 0;
            break;
            case 1:
                morpNo2 = 2;
            break;
            case 2:
                morpNo2 = 4;
            break;
            case 3:
                morpNo2 = 6;
            break;
            case 4:
                morpNo2 = 8;
            break;
            case 5:
                morpNo2 = 10;
            break;
            case 6:
                morpNo2 = 12;
            break;
            case 7:
                morpNo2 = 14;
            break;
            case 8:
                morpNo2 = 16;
            break;
            case 9:
                morpNo2 = 18;
            break;
     		case 10:
                morpNo2 = 20;
            break;
     		case 11:
                morpNo2 = 22;
            break;		
     		case 12:
                morpNo2 = 26;
            break;
     		case 13:
                morpNo2 = 28;
            break;
            
            // Unlike the eye and brow lookups, an unknown value here resets to key 0 instead of
            // keeping the previous one.
            default:
                morpNo2 = 0;
            break;
        }    
    }
}
