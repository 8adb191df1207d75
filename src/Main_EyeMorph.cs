/*
 * Drives a set of face meshes by blending vertices every frame. Preset names pick pairs of mesh
 * indices. Update runs a timed crossfade from the previous pair to the new one, and once that
 * settles, a randomized blink value mixes each pair's two meshes. Awake gives each MeshFilter its
 * own copy of its first mesh and builds two index tables from defoatari, atari and atari2, which
 * split the eye mesh into one vertex set blended with the eye pair and one blended with the mouth
 * pair. SetMorph turns the blink value into a clamped factor, and SetComplexMorph writes the
 * blended vertices and scrubs a paused mayu clip.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshFilter))]
public class Main_EyeMorph : MonoBehaviour
{
	public string eyeS;
	public string mayuS;
	public string kutiS;

	/// <summary>
	/// Update advances the mouth timer by deltaTime/m_OneLoopLength and the eye timer by 0.8 of
	/// that. With 0.1, the mouth timer takes 0.1 s and the eye crossfade 0.125 s to reach 1.
	/// </summary>
	public				float		m_OneLoopLength		= 0.1f;
	/// <summary>
	/// Target for EYE_Max, the lowest eye blend factor SetMorph allows. OnSliderChange_eye sets it
	/// to 1 minus the slider value.
	/// </summary>
	public				float		eye_OneLoopLength	= 1f;
	public				float		mouth_OneLoopLength = 1f;
	
	/// <summary>
	/// Awake clears this when its mesh checks fail. Update then skips all morphing but still runs
	/// the blink timing.
	/// </summary>
	private				bool		m_AnimateAutomatically	= true;
	private				float		EyeOpenMax				= 1.0f;
	
	/// <summary>
	/// Indices found in defoatari are used directly on the vertex arrays of eye_Meshes and
	/// mouth_Meshes, so its vertex order must match theirs. atari and atari2 supply the positions
	/// of the two vertex sets.
	/// </summary>
	public Mesh			defoatari;
	public Mesh			atari;
	public Mesh			atari2;

	public	GameObject	eye_obj;
	public	Mesh[]		eye_Meshes;
		
	public	GameObject	matsuge;
	public	Mesh[]		matsuge_Meshes;
	
	public	GameObject	futae;
	public	Mesh[]		futae_Meshes;
	
	public	GameObject	hoho;
	public	Mesh[]		hoho_Meshes;
	
	public	GameObject	sirome;
	public	Mesh[]		sirome_Meshes;

	public	GameObject	mayu_obj;
	public	Mesh[]		mayu_Meshes;
	public	Mesh[]		mouth_Meshes;
		
	public	GameObject	ha;
	public	Mesh[]		ha_Meshes;
	
	public	GameObject	kutinaka;
	public	Mesh[]		kutinaka_Meshes;
	
	public	GameObject	sita;
	public	Mesh[]		sita_Meshes;
	
	/// <summary>
	/// Per-object copies taken from MeshFilter.mesh in Awake. SetComplexMorph overwrites their
	/// vertices every frame, so the mesh assets in the arrays are not written to.
	/// </summary>
	private	Mesh		eye_Mesh;
	private	Mesh		matsuge_Mesh;
	private	Mesh		futae_Mesh;
	private	Mesh		hoho_Mesh;
	private	Mesh		sirome_Mesh;
	private	Mesh		mayu_Mesh;
	private	Mesh		ha_Mesh;
	private	Mesh		kutinaka_Mesh;
	private Mesh		sita_Mesh;
	
	/// <summary>
	/// Indices into the eye mesh: ueNo is the set blended with the eye pair and sitaNo the set
	/// blended with the mouth pair. Both are built once in Awake.
	/// </summary>
	private	int[]		ueNo = null;
	private	int[]		sitaNo = null;
	
	/// <summary>
	/// Exclusive upper bound for the Random.Range draw that counts idle periods between blinks.
	/// </summary>
	private	int			bMabatakiFrequency	= 30;
	/// <summary>
	/// End value shared by both crossfade timers.
	/// </summary>
	private	float		LimitTime = 1.0f;
	
	public				Animation		mayu_a;
	
	/// <summary>
	/// 0 when settled, so the blink mixes each pair; 1 during a crossfade from the previous eye
	/// pair to the new one.
	/// </summary>
	private				int				morpFlagNo		= 0;
	
		/// <summary>
		/// These are static, so every instance shares them. Setting morpFlag or morpFlag2 together
		/// with morpNo or morpNo2 requests a crossfade, which Update starts and clears on its next
		/// frame.
		/// </summary>
		public		static			bool		morpFlag		=	false;
		public		static			int			morpNo			=	0;
		public		static			float		m_AutomaticTime	=	0.0f;
		public		static			float		EyeFloat		=	0.0f;
		public		static			int			MeshesLength	=	0;
		
		public		static			bool		morpFlag2		=	false;
		public		static			int			morpNo2			=	0;
		public		static			float		m_AutomaticTime2=	0.0f;
				
		public		static			int			MeshesLength2	=	0;
						
		public		GameObject		medama_l_obj;
		public		GameObject		medama_r_obj;
		
		/// <summary>
		/// Blink state. dwMabatakiTime is the current deadline in milliseconds of Time.time and
		/// dwMabatakiSpeed the current phase length. MabatakiMode 0 holds EyeOpenMax, 1 falls to
		/// EyeOpenMin and -1 rises back; EyeOpenMin starts at 0. MabatakiCnt counts idle periods
		/// before the next fall, and MabatakiCnt2 counts frames held at the bottom.
		/// </summary>
		private		float			dwMabatakiTime;
		private		float			EyeOpenMin;
		private		int				MabatakiMode;
		private		float			dwMabatakiSpeed;
		private		int				bMabatakiFlags;
		private		float			EL_Frame;
		private		int				MabatakiCnt;
		private		int				MabatakiCnt2;
		
		/// <summary>
		/// SNo and ENo are the previous and current eye preset indices.
		/// </summary>
		private		int				SNo;
		private		int				ENo;
		
		/// <summary>
		/// Base mouth factor set by OnSliderChange_kuti; voice input raises it toward 1.
		/// </summary>
		public float kuti_open = 0.0f;
		
		/// <summary>
		/// Eases toward eye_OneLoopLength in SetMorph and serves as the floor of the eye blend
		/// factor.
		/// </summary>
		private	float	EYE_Max=0.0f;
		
		/// <summary>
		/// SNo2 and ENo2 are the two mouth mesh indices being blended.
		/// </summary>
		private		int SNo2;
		private		int ENo2=1;
		
		/// <summary>
		/// mayu1 is the selected mayu mesh index and mayu2 the previous one, which is where a
		/// crossfade starts.
		/// </summary>
		private		int mayu1=0;
		private		int mayu2=0;
		
		public	static float kuti_paku =1.0f;
		
	/// <summary>
	/// Each value is the first of two consecutive eye mesh indices. Through value/2+1, the even
	/// values 0 to 18 map onto the ten clips mayu_1 to mayu_10.
	/// </summary>
	private static Dictionary<string,int> eyePresets = new Dictionary<string ,int>(){
		{"Eye (tani)"	,0	},
		{"Eye (yama)"	,2	},
		{"Eye (jito)"	,4	},
		{"Eye (niko_c)"	,6	},
		{"Eye (tani_c)"	,8	},
		{"Eye (hira_c)"	,10	},
		{"Eye (wtr)"	,12	},
		{"Eye (wtl)"	,14	},
		{"Eye (wyr)"	,16	},
		{"Eye (wty)"	,18	}
	};
	
	private static Dictionary<string,int> mayuPresets = new Dictionary<string ,int>(){
		{"Mayu (raku)"	,0	},
		{"Mayu (ki 1)"	,1	},
		{"Mayu (ki 2)"	,2	},
		{"Mayu (ki 3)"	,3	},
		{"Mayu (do 1)"	,4	},
		{"Mayu (do 2)"	,5	},
		{"Mayu (do 3)"	,6	},
		{"Mayu (ai 1)"	,7	},
		{"Mayu (ai 2)"	,8	},
		{"Mayu (ai 3)"	,9	}
	};
	
	/// <summary>
	/// A value n selects mouth meshes n and n+1. The last three names share 28 and so give the same
	/// pair.
	/// </summary>
	private static Dictionary<string,int> kutiPresets = new Dictionary<string ,int>(){
		{"Kuti (suihei 1)",	0	},
		{"Kuti (suihei 2)",	2	},
		{"Kuti (niko 1)"	,4	},
		{"Kuti (niko 2)"	,6	},
		{"Kuti (henoji 1)"	,8	},
		{"Kuti (henoji 2)"	,10	},
		{"Kuti (neko 1)"	,12	},
		{"Kuti (neko 2)"	,14	},
		{"Kuti (chuu)"		,16	},
		{"Kuti (hooo)"		,18	},
		{"Kuti (hawawa)"	,20	},
		{"Kuti (kutikami)"	,22	},
		{"Kuti (fera)"		,24	},
		{"Kuti (ni)"		,26	},
		{"Kuti (qununu)"	,28	},
		{"Kuti (big ho)"	,28	},
		{"Kuti (big he)"	,28	}
	};

	void Awake () 
	{
		// Clears requests left in the shared statics. The three handlers below then raise them
		// again for the initial selections, which only set fields for Update to consume.
		morpFlagNo = 0;
		morpFlag = false;
		morpFlag2 = false;
		
		OnSelectionChange_eye(eyeS);
		OnSelectionChange_mayu(mayuS);
		OnSelectionChange_kuti(kutiS);
		// enabled is taken before the checks below, so if a check fails the component keeps
		// running and only m_AnimateAutomatically stops the morphing.
		enabled = m_AnimateAutomatically;

		MeshFilter eye_mf = (MeshFilter)eye_obj.GetComponent(typeof(MeshFilter));
		MeshFilter matsuge_mf = (MeshFilter)matsuge.GetComponent(typeof(MeshFilter));
		MeshFilter futae_mf = (MeshFilter)futae.GetComponent(typeof(MeshFilter));
		MeshFilter hoho_mf = (MeshFilter)hoho.GetComponent(typeof(MeshFilter));
		MeshFilter sirome_mf = (MeshFilter)sirome.GetComponent(typeof(MeshFilter));
		MeshFilter mayu_mf = (MeshFilter)mayu_obj.GetComponent(typeof(MeshFilter));
		MeshFilter ha_mf = (MeshFilter)ha.GetComponent(typeof(MeshFilter));
		MeshFilter kutinaka_mf = (MeshFilter)kutinaka.GetComponent(typeof(MeshFilter));
		// sita is optional; each later use of sita_mf and sita_Mesh sits behind the same if (sita)
		// test.
		MeshFilter sita_mf = new MeshFilter();
		if (sita) {
			sita_mf = (MeshFilter)sita.GetComponent(typeof(MeshFilter));
		}
		
		// Go through each mesh we're going to morph between, check none of them are null
		for (int i=0;i<eye_Meshes.Length;i++) 
		{
			if (eye_Meshes[i]==null)
			{
				Debug.Log ("MeshMorpher mesh  " + i + " has not been setup correctly");
				m_AnimateAutomatically = false;
				return;
			}			
		}		
		
		// Two meshes are the minimum because the settled eye blend reads dstIndex and dstIndex+1.
		if (eye_Meshes.Length<2)
		{
			Debug.Log ("The mesh morpher needs at least 2 source meshes");
			m_AnimateAutomatically = false;
			return;
		}
		
		eye_mf.sharedMesh = eye_Meshes[0];
		// Reading .mesh after setting sharedMesh gives this filter its own copy of the first mesh,
		// and later vertex writes go to that copy.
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
		
		if (sita) {
			sita_mf.sharedMesh = sita_Meshes[0];
			sita_Mesh = sita_mf.mesh;
		}
		
		// The other arrays are read index by index up to their instance mesh's vertex count, so
		// their sources must be at least that long.
		int vCount = eye_Mesh.vertexCount;
		for (int i=0;i<eye_Meshes.Length;i++) 
		{
			if (eye_Meshes[i].vertexCount!=vCount)
			{
				Debug.Log ("Mesh " + i + " doesn't have the same number of vertices as the first mesh");
				m_AnimateAutomatically = false;
				return;
			}
		}
		
		// 目
		Vector3[] b_verS = defoatari.vertices;
		int vC = atari.vertexCount;
		Vector3[] b_verE = atari.vertices;
		
		// For each atari vertex, the first defoatari vertex at the same position under Unity's
		// approximate Vector3 == supplies an index. The nested scan costs atari × defoatari
		// comparisons and runs once. An atari vertex with no match adds nothing, so the array's
		// tail stays 0.
		ueNo = new int[vC];
		int count = 0;
	
		for( int s=0; s<vC; s = s + 1) {
			for( int i=0; i<b_verS.Length; i = i + 1) {
				if( b_verS[i] == b_verE[s]) {
					ueNo[count] = i;
					count = count + 1;
					break;
				}
			}
		}
		
		// 口
		Vector3[] c_verS = defoatari.vertices;
		int vC2 = atari2.vertexCount;
		Vector3[] c_verE = atari2.vertices;
		
		// Same matching for atari2, giving the vertex set that the mouth pair drives.
		sitaNo = new int[vC2];
		count = 0;
	
		for( int s=0; s<vC2; s = s + 1) {
			for( int i=0; i<c_verS.Length; i = i + 1) {
				if( c_verS[i] == c_verE[s]) {
					sitaNo[count] = i;
					count = count + 1;
					break;
				}
			}
		}
	}
	
	void Start()
	{
		// 片眉 動かさないようにする場合
		for( int s=1; s<=10; s = s + 1) {
			// Speed 0 stops the clips from advancing on their own; SetComplexMorph sets their time
			// directly every frame.
			animation["mayu_"+s].speed = 0;
		}
		animation.Play("mayu_1");
		
		MeshesLength = eye_Meshes.Length;
		MeshesLength2 = mouth_Meshes.Length;
	}
	
	public void SetComplexMorph(int srcIndex, int dstIndex,float t,int srcIndex2,int dstIndex2 ,float t2 ,int esrcIndex ,int edstIndex,float et,float mt,int mayu1,int mayu2)
	{
		// Eye presets are even, so dstIndex 4, for example, selects mayu_3, the same clip Update
		// plays when the crossfade starts.
		int mayuAnimNo = dstIndex / 2 + 1;
		// The whole array is assigned to eye_Mesh, so vertices in neither ueNo nor sitaNo end up
		// at Vector3.zero.
		Vector3[] verse = new Vector3[eye_Mesh.vertexCount];
		// 目
		if(morpFlagNo == 0) {
			Vector3[] v1 = eye_Meshes[dstIndex].vertices;
			Vector3[] v2 = eye_Meshes[dstIndex+1].vertices;
			for( int s=0; s<ueNo.Length; s = s + 1) {
				int vno = ueNo[s];
				verse[vno] = Vector3.Lerp(v1[vno],v2[vno],et);
			}
			animation["mayu_"+mayuAnimNo].time = Mathf.Lerp(0.0f, animation ["mayu_"+mayuAnimNo].length, (1.0f-et));
		}else {
			// Crossfade: the mesh blends from the previous preset to the new one by t, and the
			// clip is held at its end.
			Vector3[] v1 = eye_Meshes[srcIndex].vertices;
			Vector3[] v2 = eye_Meshes[dstIndex].vertices;
			for( int s=0; s<ueNo.Length; s = s + 1) {
				int vno = ueNo[s];
				verse[vno] = Vector3.Lerp(v1[vno],v2[vno],t);
			}
			animation["mayu_"+mayuAnimNo].time = Mathf.Lerp(0.0f, animation ["mayu_"+mayuAnimNo].length, 1.0f);
		}
		
		// 口
		kuti_paku = Mathf.Lerp(kuti_open, 1.0f, VoiceChanger.voiceValue);
		// The mouth factor is the slider's kuti_open, opened further by the voice: 0 gives the
		// srcIndex2 shape and 1 the dstIndex2 shape.
		t2 = kuti_paku;
		// kuti_paku lerps kuti_open toward 1 by the voice value. For example, kuti_open 0.2 and
		// voiceValue 0.5 give 0.6; Mathf.Lerp clamps the voice value to 0..1.
		Vector3[] v3 = mouth_Meshes[srcIndex2].vertices;
		Vector3[] v4 = mouth_Meshes[dstIndex2].vertices;
		// These writes come after the eye set, so an index that appears in both tables takes the
		// mouth value.
		for( int s=0; s<sitaNo.Length; s = s + 1) {
			int vno = sitaNo[s];
			verse[vno] = Vector3.Lerp(v3[vno],v4[vno],t2);
		}
		
		eye_Mesh.vertices = verse;
		eye_Mesh.RecalculateBounds();
		
		// The other eye-side meshes make the same settled/crossfade choice but blend every vertex.
		// In settled mode their arrays need a dstIndex+1 entry.
		if(morpFlagNo == 0) {
			Vector3[] v1 = matsuge_Meshes[dstIndex].vertices;
			Vector3[] v2 = matsuge_Meshes[dstIndex+1].vertices;
			Vector3[] verse0 = new Vector3[matsuge_Mesh.vertexCount];
			for( int s=0; s<verse0.Length; s = s + 1) {
				verse0[s] = Vector3.Lerp(v1[s],v2[s],et);
			}
			matsuge_Mesh.vertices = verse0;
			matsuge_Mesh.RecalculateBounds();
			
			Vector3[] v5 = futae_Meshes[dstIndex].vertices;
			Vector3[] v6 = futae_Meshes[dstIndex+1].vertices;
			Vector3[] verse1 = new Vector3[futae_Mesh.vertexCount];
			for( int s=0; s<verse1.Length; s = s + 1) {
				verse1[s] = Vector3.Lerp(v5[s],v6[s],et);
			}
			futae_Mesh.vertices = verse1;
			futae_Mesh.RecalculateBounds();
			
			Vector3[] v7 = hoho_Meshes[dstIndex].vertices;
			Vector3[] v8 = hoho_Meshes[dstIndex+1].vertices;
			Vector3[] verse2 = new Vector3[hoho_Mesh.vertexCount];
			for( int s=0; s<verse2.Length; s = s + 1) {
				verse2[s] = Vector3.Lerp(v7[s],v8[s],et);
			}
			hoho_Mesh.vertices = verse2;
			hoho_Mesh.RecalculateBounds();
			
			Vector3[] v9 = sirome_Meshes[dstIndex].vertices;
			Vector3[] v10 = sirome_Meshes[dstIndex+1].vertices;
			Vector3[] verse3 = new Vector3[sirome_Mesh.vertexCount];
			for( int s=0; s<verse3.Length; s = s + 1) {
				verse3[s] = Vector3.Lerp(v9[s],v10[s],et);
			}
			sirome_Mesh.vertices = verse3;
			sirome_Mesh.RecalculateBounds();
			
			// In settled mode the mayu mesh is copied straight from the selection, with no blink
			// mixing.
			Vector3[] v11 = mayu_Meshes[mayu1].vertices;
			mayu_Mesh.vertices = v11;
			mayu_Mesh.RecalculateBounds();
			
		}else {
			Vector3[] v1 = matsuge_Meshes[srcIndex].vertices;
			Vector3[] v2 = matsuge_Meshes[dstIndex].vertices;
			Vector3[] verse0 = new Vector3[matsuge_Mesh.vertexCount];
			for( int s=0; s<verse0.Length; s = s + 1) {
				verse0[s] = Vector3.Lerp(v1[s],v2[s],t);
			}
			matsuge_Mesh.vertices = verse0;
			matsuge_Mesh.RecalculateBounds();
			
			Vector3[] v5 = futae_Meshes[srcIndex].vertices;
			Vector3[] v6 = futae_Meshes[dstIndex].vertices;
			Vector3[] verse1 = new Vector3[futae_Mesh.vertexCount];
			for( int s=0; s<verse1.Length; s = s + 1) {
				verse1[s] = Vector3.Lerp(v5[s],v6[s],t);
			}
			futae_Mesh.vertices = verse1;
			futae_Mesh.RecalculateBounds();
			
			Vector3[] v7 = hoho_Meshes[srcIndex].vertices;
			Vector3[] v8 = hoho_Meshes[dstIndex].vertices;
			Vector3[] verse2 = new Vector3[hoho_Mesh.vertexCount];
			for( int s=0; s<verse2.Length; s = s + 1) {
				verse2[s] = Vector3.Lerp(v7[s],v8[s],t);
			}
			hoho_Mesh.vertices = verse2;
			hoho_Mesh.RecalculateBounds();
			
			Vector3[] v9 = sirome_Meshes[srcIndex].vertices;
			Vector3[] v10 = sirome_Meshes[dstIndex].vertices;
			Vector3[] verse3 = new Vector3[sirome_Mesh.vertexCount];
			for( int s=0; s<verse3.Length; s = s + 1) {
				verse3[s] = Vector3.Lerp(v9[s],v10[s],t);
			}
			sirome_Mesh.vertices = verse3;
			sirome_Mesh.RecalculateBounds();

			// The crossfade runs from the previous selection mayu2 to the new mayu1, using the
			// same t as the eyes.
			Vector3[] v11 = mayu_Meshes[mayu2].vertices;
			Vector3[] v12 = mayu_Meshes[mayu1].vertices;
			Vector3[] verse4 = new Vector3[mayu_Mesh.vertexCount];
			for( int s=0; s<verse4.Length; s = s + 1) {
				verse4[s] = Vector3.Lerp(v11[s],v12[s],t);
			}
			mayu_Mesh.vertices = verse4;
			mayu_Mesh.RecalculateBounds();
			
		}
		
		// 顔 口開く
		Vector3[] v13 = ha_Meshes[srcIndex2].vertices;
		// These meshes always use the mouth pair and t2, whatever morpFlagNo is.
		Vector3[] v14 = ha_Meshes[dstIndex2].vertices;
		Vector3[] verse01 = new Vector3[ha_Mesh.vertexCount];
		for( int s=0; s<verse01.Length; s = s + 1) {
			verse01[s] = Vector3.Lerp(v13[s],v14[s],t2);
		}
		ha_Mesh.vertices = verse01;
		ha_Mesh.RecalculateBounds();
		
		Vector3[] v15 = kutinaka_Meshes[srcIndex2].vertices;
		Vector3[] v16 = kutinaka_Meshes[dstIndex2].vertices;
		Vector3[] verse12 = new Vector3[kutinaka_Mesh.vertexCount];
		for( int s=0; s<verse12.Length; s = s + 1) {
			verse12[s] = Vector3.Lerp(v15[s],v16[s],t2);
		}
		kutinaka_Mesh.vertices = verse12;
		kutinaka_Mesh.RecalculateBounds();
		
		if (sita) {
			v15 = sita_Meshes[srcIndex2].vertices;
			v16 = sita_Meshes[dstIndex2].vertices;
			verse12 = new Vector3[sita_Mesh.vertexCount];
			for( int s=0; s<verse12.Length; s = s + 1) {
				verse12[s] = Vector3.Lerp(v15[s],v16[s],t2);
			}
			sita_Mesh.vertices = verse12;
			sita_Mesh.RecalculateBounds();
		}
		
	}
	
	public void SetMorph(int sno, int eno, float t,int sno2 ,int eno2 ,float t2,float et,int mayu1,int mayu2)
	{
		// et is 1 − EL_Frame, so it lies in 0..1. Clamping to mouth_Meshes.Length − 2 keeps ie and
		// ie+1 inside that array.
		int ie=(int)et;
		ie = Mathf.Clamp(ie, 0, mouth_Meshes.Length-2);
		
		float frac;
		frac = et - ie;
		
		// Each frame EYE_Max closes Time.deltaTime × 10 of its gap to eye_OneLoopLength, so slider
		// changes ease in: about 17% per frame at 60 fps.
		EYE_Max = Mathf.Lerp(EYE_Max, eye_OneLoopLength ,Time.deltaTime*10);
		
		// The blink can't push the eye blend below EYE_Max. With EYE_Max 0.7, et 0.2 becomes 0.7
		// and et 0.9 stays 0.9; with EYE_Max at 1 the factor is fixed at 1.
		frac = Mathf.Clamp(et,EYE_Max,1.0f);

		SetComplexMorph(sno,eno,t,sno2,eno2 ,t2 ,ie,ie+1,frac,mouth_OneLoopLength,mayu1,mayu2 );
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Milliseconds, the unit of the blink deadlines and phase lengths.
		float nt = Time.time * 1000;
		// 目瞬き
		// Before sets EL_Frame for this frame's blend; After advances the blink phase afterwards.
		_FaceMabatakiBefore(nt);
		
		if (m_AnimateAutomatically)
		{
			float step = (Time.deltaTime / m_OneLoopLength);
			
			// A new eye request starts a crossfade from the current preset (ENo) to morpNo and
			// starts that preset's mayu clip.
			if(morpFlag == true) {
				morpFlagNo = 1;
				morpFlag = false;
				m_AutomaticTime = 0.0f;
				LimitTime = 1.0f;
				SNo = ENo;
				ENo = morpNo;
				animation.Play("mayu_"+(morpNo/2+1));
			}
		
			if(m_AutomaticTime < LimitTime) {
				// When the timer reaches LimitTime it is pinned there and morpFlagNo returns to 0,
				// handing the eyes back to blink mixing.
				m_AutomaticTime = m_AutomaticTime + (step*0.8f);
				if(m_AutomaticTime >= LimitTime) {
					m_AutomaticTime = LimitTime;
					morpFlagNo = 0;
				}
			}
			
			if(morpFlag2 == true) {
				morpFlag2 = false;
				m_AutomaticTime2 = 0.0f;
				LimitTime = 1.0f;
				// The mouth pair is the preset value and the next index, so "Kuti (niko 1)" gives
				// 4 and 5.
				SNo2 = morpNo2;
				ENo2 = morpNo2+1;
			}
		
			if(m_AutomaticTime2 < LimitTime) {
				m_AutomaticTime2 = m_AutomaticTime2 + (step);
				if(m_AutomaticTime2 >= LimitTime) {
					m_AutomaticTime2 = LimitTime;
				}
			}
			
			// With EyeOpenMax at 1, the value 1 − EL_Frame is 0 at rest and rises as the blink
			// lowers EL_Frame.
			SetMorph(SNo,ENo,m_AutomaticTime,SNo2,ENo2,m_AutomaticTime2,1.0f-EL_Frame,mayu1,mayu2 );
			
		}
		
		// 目瞬き
		_FaceMabatakiAfter(nt);
		
	}
	
	void _FaceMabatakiBefore(float nt)
	{
		float f1;
		// f1 is the milliseconds left before the current deadline, or 0 once it has passed.
		if(dwMabatakiTime < nt) {
			f1 = 0.0f;
		}else {
			f1 = dwMabatakiTime-nt;			
		}
		float frame;
		switch(MabatakiMode) {
		case 0:
			frame = EyeOpenMax;
			break;
		case 1:
		{
			float f2 = EyeOpenMax-EyeOpenMin;
			// Equals range × f1/speed + EyeOpenMin, so it falls from EyeOpenMax to EyeOpenMin as
			// the deadline nears. For example, range 1, min 0, speed 270 and 135 ms left give 0.5.
			float fr = f2-f2*(1.0f-f1/dwMabatakiSpeed)+EyeOpenMin;
			if(fr < EyeOpenMin) {
				fr = EyeOpenMin;
			}else if(fr > EyeOpenMax) {
				fr = EyeOpenMax;
			}
			frame = fr;
			break;
		}
		default:{
			float f2 = EyeOpenMax-EyeOpenMin;
			// Used for mode -1: it rises from EyeOpenMin to EyeOpenMax over the phase.
			float fr = f2*(1.0f-f1/dwMabatakiSpeed)+EyeOpenMin;
			if(fr < EyeOpenMin) {
				fr = EyeOpenMin;
			}else if(fr > EyeOpenMax) {
				fr = EyeOpenMax;
			}
			frame = fr;
			break;
		}
		}
		
		// Any other flag value keeps EL_Frame at its last value.
		if(bMabatakiFlags == 0 || bMabatakiFlags == 2) {
			EL_Frame = frame;
		}
		
	}
	
	void _FaceMabatakiAfter(float nt)
	{
		if(dwMabatakiTime < nt) {
			switch(MabatakiMode) {
			case 0: {
				// Idle periods last 250 to 299 ms, because the int form of Random.Range excludes
				// its upper bound.
				dwMabatakiSpeed = 250+Random.Range(0, 50);
				dwMabatakiTime = nt + dwMabatakiSpeed;
				MabatakiCnt = MabatakiCnt - 1;
				// MabatakiCnt starts at 0, so the first expiry already starts a fall. After that,
				// a draw of k starts the next fall after k periods, or after one period if k is 0.
				if(MabatakiCnt <= 0) {
					MabatakiCnt = Random.Range(0, bMabatakiFrequency);
					MabatakiCnt2 = Random.Range(0, 3) + 1;
					MabatakiMode = 1;
				}
				break;
			}
			case 1:{
				// This branch runs every frame after the fall's deadline, holding EyeOpenMin for
				// MabatakiCnt2 frames (1 to 3) before the rise begins.
				MabatakiCnt2 = MabatakiCnt2 - 1;
				if(MabatakiCnt2 <= 0) {
					dwMabatakiSpeed = 250+Random.Range(0, 50);
					dwMabatakiTime = nt + dwMabatakiSpeed;
					MabatakiCnt2 = Random.Range(0, 3) + 1;
					MabatakiMode = -1;
				}
				break;
			}
			case -1:
				dwMabatakiSpeed = 250+Random.Range(0, 50);
				dwMabatakiTime = nt + dwMabatakiSpeed;
				// When the rise ends, a new idle period starts with its own deadline.
				MabatakiMode = 0;
				break;
			}
		}
	}
	

	public void OnSelectionChange_mayu(string selectedItemName)
	{
		// The old selection becomes the crossfade start. An unknown or null name keeps mayu1 but
		// still raises morpFlag.
		mayu2 = mayu1;
		int no;
		if (selectedItemName != null && mayuPresets.TryGetValue(selectedItemName, out no)) {
			mayu1 = no;
		}
		// This reuses the eye request. Update sets SNo to ENo and ENo to morpNo, so if the eye
		// preset is unchanged only the mayu blend moves.
		morpFlag = true;
	}

	private void OnSelectionChange_eye(string selectedItemName)
	{
		int no;
		if (selectedItemName != null && eyePresets.TryGetValue(selectedItemName, out no)) {
			morpNo = no;
		}
		morpFlag = true;

	}
	
	private void OnSelectionChange_kuti(string selectedItemName)
	{
		int no;
		if (selectedItemName != null && kutiPresets.TryGetValue(selectedItemName, out no)) {
			morpNo2 = no;
		}
		morpFlag2 = true;
	}
	
	private void OnSliderChange_eye(float input)
	{
		// Inverted slider: input 0.25 gives 0.75, which EYE_Max then eases toward.
		eye_OneLoopLength = 1.0f - input;
		ZoomPan.cameraONOFF = false;
	}
	
	private void OnSliderChange_hitomi(float input)
	{
		Vector3 medama_size = medama_l_obj.transform.localScale;
		
		// Uniform scale from 0.3 at input 0 to 1 at input 1 (0.5 gives 0.65), applied to both
		// objects.
		float pupilScale = Mathf.Lerp (0.3f, 1.0f, input);
		medama_size.Set (pupilScale, pupilScale, pupilScale);
		
		medama_l_obj.transform.localScale = medama_size;
		medama_l_obj.transform.localScale = medama_size;
		medama_r_obj.transform.localScale = medama_size;
		ZoomPan.cameraONOFF = false;
	}

	
	private void OnSliderChange_kuti(float input)
	{
		// Lower end of kuti_paku: voice level 0 keeps this value, and voice level 1 opens fully.
		kuti_open = input;
		ZoomPan.cameraONOFF = false;
	}
}
