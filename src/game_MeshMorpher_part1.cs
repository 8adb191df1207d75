/*
 * Morphs the attached mesh each frame by blending two key meshes from m_Meshes for most vertices
 * and two from eye_Meshes for vertices above a height cutoff, writing the result into the filter's
 * own mesh instance. Awake validates the key meshes and creates that instance. Update advances
 * m_AutomaticTime toward LimitTime, picks start and end key frames from morpNo whenever morpFlag
 * is raised, and chains states 2 and 3 into a repeating cycle. A blink timer runs through
 * _FaceMabatakiBefore before the morph and _FaceMabatakiAfter after it, and drives the eye weight.
 * Static flags shared with EndChikuwa and game_moveObject_part1 carry progress counters and reset
 * requests.
 */
using UnityEngine;

[RequireComponent (typeof(MeshFilter))]
public class game_MeshMorpher_part1 : MonoBehaviour
{
	/// <summary>
	/// Chooses the target key frame when morpFlag is next handled: 0 returns to a rest frame, 1
	/// goes to frame 1 or 5, and 2 and 3 alternate; SetMorph also reads it to pick the eye floor.
	/// </summary>
	public static int morpNo;
	public Texture ChangeTex;
	public Texture DefaultTex;
	public Animation a;
	public string animeS;
	
	
	
	
	// variables for mesh morph
	public Mesh[] m_Meshes; // our key frames
	public Mesh[] eye_Meshes; // our key frames
	private Mesh m_Mesh;
	private Mesh eye_Mesh; // target mesh that modifies
	public float m_OneLoopLength = 0.1f; // loop length in seconds
	public float eye_OneLoopLength = 1f; // loop length in seconds
	private bool m_AnimateAutomatically = true; // will animate if this comps enabled
	
	
	// variables for mesh morph
	public WrapMode m_WrapMode;
	/// <summary>
	/// Progress of the current blend; it is reset to 0 on each morpFlag and capped at LimitTime,
	/// and it is passed to SetMorph as the body weight t.
	/// </summary>
	public static float m_AutomaticTime;

	
	
	// Set up the target mesh
	public void SetComplexMorph (int srcIndex,int dstIndex,float t,int esrcIndex,int edstIndex,float et)
	{

		// The loop indexes all four vertex arrays up to m_Mesh.vertexCount, so every body and eye
		// key mesh used here needs at least that many vertices.
		Vector3[] esrcVertices = eye_Meshes[esrcIndex].vertices;
		Vector3[] edstVertices = eye_Meshes[edstIndex].vertices;

		Vector3[] srcVertices = m_Meshes[srcIndex].vertices;
		Vector3[] dstVertices = m_Meshes[dstIndex].vertices;

		// A new array is built each call and assigned whole, because writing into the array
		// returned by Mesh.vertices would not update the mesh.
		Vector3[] vertices = new Vector3[ m_Mesh.vertexCount ];
		
		for ( int i = 0; i < vertices.Length; i++ )
		{
			
			 // Only the eye source mesh's vertex height decides the split: a vertex with y above
			 // 18.5 takes the eye blend at weight et, and every other vertex takes the body blend
			 // at weight t.
			 if(esrcVertices[i].y > 18.5f)
			{
				vertices[i] = Vector3.Lerp(esrcVertices[i],edstVertices[i],et);
			}
			 else{
				vertices[i] = Vector3.Lerp(srcVertices[i],dstVertices[i],t);
			}
		}
				
				
		// Update the mesh
		m_Mesh.vertices = vertices;
		// Bounds are recalculated so culling uses the morphed extents rather than those of frame
		// 0.
		m_Mesh.RecalculateBounds();
		
	}
	
	
	// Set up the target mesh
	public static bool morpFlag = false;
	public void SetMorph (int sno, int eno,float t,float et)
	{
		
		// Always animate between the same frames (0-1, 1-2, 2-3, etc...)
		int intT = (int)t;
		intT = Mathf.Clamp( intT, 0, m_Meshes.Length - 2 );
		
		// The integer part of et, clamped to 0..eye_Meshes.Length-2, is the eye source frame, and
		// the next index is the destination frame; the body frames come straight from sno and eno.
		int intT2 = (int)et;
		intT2 = Mathf.Clamp( intT2, 0, eye_Meshes.Length - 2 );
		
		float elerpT = et - intT2;
		
		// EYE_Max eases toward a floor chosen by morpNo and the peace and texture flags; with
		// Time.deltaTime*10 it covers about a sixth of the remaining gap per frame at 60 fps.
		if(morpNo == 1 || morpNo == 4 || morpNo == 5)
		{
			if(peaceFlag)
			{
				EYE_Max = Mathf.Lerp(EYE_Max, 0.6f, Time.deltaTime*10f);
			}
			else
			{
				EYE_Max = Mathf.Lerp(EYE_Max, 0.4f, Time.deltaTime*10f);
			}
		}
		else
		{
			if(peaceFlag)
			{	
				if(EndChikuwa.ChikuwaTexChangeFlag)
				{
					EYE_Max = Mathf.Lerp(EYE_Max, 0.5f, Time.deltaTime*10f);
				}
				else
				{
					EYE_Max = Mathf.Lerp(EYE_Max, 0.3f, Time.deltaTime*10f);
				}
			}
			else
			{
				EYE_Max = Mathf.Lerp(EYE_Max, 0.2f, Time.deltaTime*10f);
			}
		}
		
		
		
		// The eye weight never drops below EYE_Max. For example, with open eyes EL_Frame is 1, so
		// et = 0, intT2 = 0, and the fraction 0 is raised to a floor such as 0.2.
		elerpT = Mathf.Clamp( (et - intT2), EYE_Max, 1f );
		EyeFloat = elerpT;
		
		SetComplexMorph(sno, eno, t, intT2, intT2+1, elerpT);
	}
		
	
	public static float EyeFloat;
	
	
	void Start(){
		// The first blink sequence begins after ten open-eye intervals of the timer in
		// _FaceMabatakiAfter.
		MabatakiCnt = 10;
		a.Play(animeS);
		type2Flag = false;
		
		peaceFlag = false;

		
		
		
		// The shared stage counters and flags are cleared so a newly started scene begins at the
		// first stage.
		EndChikuwa.ChikuwaTexChangeFlag = false;
		
		EndChikuwa.ChikuwaEatCount = 0;
		game_moveObject_part1.chikuwaMode = 0;
		
		initFlag = false;
	}
	
	
	
	
	
	
	// Have to set up the target mesh before anything happens
	void Awake ()
	{
		// The flag is still true at this point; the checks below only clear it, so on failure
		// Update keeps running the blink timer but skips the morph.
		enabled = m_AnimateAutomatically;
		
		MeshFilter filter = GetComponent( typeof( MeshFilter ) ) as MeshFilter;
		for( int i = 0; i < m_Meshes.Length; i++ )
		{
			if ( m_Meshes[i] == null )
			{
				Debug.Log( "MeshMorpher mesh  " + i + " has not been setup correctly" );
				m_AnimateAutomatically = false;
				return;
			}
		}
		
		if ( m_Meshes.Length < 2 )
		{
			Debug.Log ( "The mesh morpher needs at least 2 source meshes" );
			m_AnimateAutomatically = false;
			return;
		}
		
		// Setup the target mesh
		filter.sharedMesh = m_Meshes[0];
		m_Mesh = filter.mesh;
		
		// Make sure we can work with these key meshes
		int vertexCount = m_Mesh.vertexCount;
		// Every key mesh must have exactly the vertex count of frame 0, because SetComplexMorph
		// blends vertices index by index.
		for ( int i = 0; i < m_Meshes.Length; i++ )
		{
			if ( m_Meshes[i].vertexCount != vertexCount  )
			{
				Debug.Log( "Mesh " + i + " doesn't have the same number of vertices as the first mesh" );
				m_AnimateAutomatically = false;
				return;
			}
		}
	}
	
	
	
	// var for doki doki
	private float EyeOpenMax = 1f;
	private float EyeOpenMin;
	private int bMabatakiFrequency = 30;
	
	// params for doki doki
	private float	dwMabatakiTime;
	/// <summary>
	/// 0 holds the eye open, 1 ramps the eye value from EyeOpenMax down to EyeOpenMin over
	/// dwMabatakiSpeed, and any other value (-1) ramps it back up.
	/// </summary>
	private int 	MabatakiMode;
	private float	dwMabatakiSpeed;
	/// <summary>
	/// EL_Frame is written only when this is 0 or 2.
	/// </summary>
	private int		bMabatakiFlags;
	private float	EL_Frame = 0;
	private	int	MabatakiCnt;
	private int MabatakiCnt2;
	
	int SNo;
	int ENo;
	
	float EYE_Max;
	
	/// <summary>
	/// Counts the returns from state 3 to state 2 in the current cycle.
	/// </summary>
	int MoguMoguCount;
	
	bool type2Flag;
	bool peaceFlag;
	
		
	
	// Update mesh vertices for this frame	
	void Update()
	{
		float a_time;
		a_time = Time.time * 1000;
		
		
		// Before turns the current phase into EL_Frame for this frame's morph, and After, run once
		// the morph is done, starts a new phase only when the current one has expired.
		_FaceMabatakiBefore( a_time );
		
		

		
		// Automatically animate the mesh
		if( m_AnimateAutomatically )
		{
		
			// Calculate how much to increment based on the time
			float incrementT = Time.deltaTime / m_OneLoopLength;
			
			
			// A raised initFlag resets the stage counters, texture, stage flags and animation to
			// the first stage, and consumes the flag.
			if(initFlag)
			{
				
				initFlag = false;
				
				EndChikuwa.ChikuwaEatCount = 0;
				game_moveObject_part1.chikuwaMode = 0;
				
				EndChikuwa.ChikuwaTexChangeFlag = false;
				renderer.material.mainTexture = DefaultTex;
				type2Flag = false;
				peaceFlag = false;
				
				a.CrossFade("p1");
			}
			
			
			// SNo takes the previous ENo, so each new blend starts from the last target pose. Case
			// 0 targets frame 1 if peaceFlag is set, 2 if type2Flag is set, and 0 otherwise.
			if(morpFlag)
			{
				morpFlag = false;
				
				m_AutomaticTime = 0f;
				// With LimitTime 1 and incrementT = Time.deltaTime / m_OneLoopLength, each blend
				// takes m_OneLoopLength seconds, 0.1 by default.
				LimitTime = 1f;
				// A morpNo outside 0 to 3 only restarts the time, leaving SNo and ENo unchanged.
				switch(morpNo)
				{
				case 0:
					SNo = ENo;
					
					if(peaceFlag)
					{
						ENo = 1;
					}
					else if(type2Flag)
					{
						ENo = 2;
					}
					else
					{
						ENo = 0;
					}
					
					MoguMoguCount = 0;
					
				break;
				case 1:
					SNo = ENo;
					
					if(EndChikuwa.ChikuwaEatCount > 13)
					{
						ENo = 5;
					}
					else
					{
						ENo = 1;
					}
				break;
				case 2:
					SNo = ENo;
					ENo = 3;
				break;
				case 3:
					SNo = ENo;
					ENo = 4;
				break;
				}
			}
			
			
			if(m_AutomaticTime < LimitTime)
			{
				// Increment the time up to the limit
				m_AutomaticTime += incrementT;
			
				// When a blend ends, states 2 and 3 queue each other, so the mesh swings between
				// frames 3 and 4 until the sixth return raises MoguMoguCount above 5 and morpNo 0
				// sends it back to rest.
				if ( m_AutomaticTime >= LimitTime) 
				{
					
					m_AutomaticTime = LimitTime;
					
					if(morpNo == 2)
					{
						morpFlag = true;
						morpNo = 3;
					}
					else if(morpNo == 3)
					{
						morpFlag = true;
						morpNo = 2;
						
						MoguMoguCount++;
					
						if(MoguMoguCount > 5)
						{
							MoguMoguCount = 0;
							morpNo = 0;
							
							// Stages unlock once each, at ChikuwaEatCount above 5, 13 and 20. If
							// the count is 14 at the first check, both flags are set in one pass,
							// the later "ppp1" crossfade wins, and chikuwaMode ends at 2.
							if(!type2Flag)
							{
								if(EndChikuwa.ChikuwaEatCount > 5)
								{
									type2Flag = true;
									a.CrossFade("pp1");
									game_moveObject_part1.chikuwaMode = 1;
								}
							}
							if(!peaceFlag)
							{
								if(EndChikuwa.ChikuwaEatCount > 13)
								{
									peaceFlag = true;
									a.CrossFade("ppp1");
									
									game_moveObject_part1.chikuwaMode = 2;
								}
							}
							
							
							if(!EndChikuwa.ChikuwaTexChangeFlag)
							{
								if(EndChikuwa.ChikuwaEatCount > 20)
								{
									EndChikuwa.ChikuwaTexChangeFlag = true;
									renderer.material.mainTexture = ChangeTex;
								}
							}
						}
					}
				
				}
			}
			
			
			
			
			// Apply the morph change
			SetMorph( SNo,ENo, m_AutomaticTime, 1f - EL_Frame );

		}
		
		_FaceMabatakiAfter( a_time );
	}
	
	
	void _FaceMabatakiBefore (float nt)
	{
		float	dwFrameTemp;
		float	eyeFrame;
		
		// Holds the milliseconds left in the current phase, or 0 once it has expired, so the ramps
		// below end at their final value.
		if(dwMabatakiTime < nt)		dwFrameTemp = 0;
		else						dwFrameTemp = dwMabatakiTime - nt;
		
		
		switch(MabatakiMode)
		{
		case 0:
			eyeFrame = EyeOpenMax;
		break;
		case 1:
			{
			// Example: Max 1, Min 0, speed 150 and 75 ms left give 0.5, halfway closed; at 0 ms
			// left the value reaches EyeOpenMin.
			float	frame_temp = (EyeOpenMax-EyeOpenMin) - (EyeOpenMax-EyeOpenMin)*(1 - dwFrameTemp/dwMabatakiSpeed) + EyeOpenMin;
			if(frame_temp < EyeOpenMin) frame_temp = EyeOpenMin;
			if(frame_temp > EyeOpenMax) frame_temp = EyeOpenMax;
			eyeFrame = frame_temp;
			}
		break;
		default:
			{
			float	frame_temp = (EyeOpenMax-EyeOpenMin)*(1 - dwFrameTemp/dwMabatakiSpeed) + EyeOpenMin;
			if(frame_temp < EyeOpenMin) frame_temp = EyeOpenMin;
			if(frame_temp > EyeOpenMax) frame_temp = EyeOpenMax;
			eyeFrame = frame_temp;
			}
		break;
		}
		
		if(bMabatakiFlags == 0 || bMabatakiFlags ==2)
		{
			EL_Frame = eyeFrame;
		}
	}
	
	void _FaceMabatakiAfter (float nt)
	{
		
		// In mode 0, each expiry starts a new 150 to 199 ms wait and counts MabatakiCnt down. At
		// zero it draws the next gap count (0 to 29) and a count of 1 to 3, then switches to
		// closing.
		if(dwMabatakiTime < nt)
		{
			switch(MabatakiMode){
			case 0:
				dwMabatakiSpeed = (150 + UnityEngine.Random.Range(0,50));
				dwMabatakiTime = nt + dwMabatakiSpeed;
				MabatakiCnt--;
				if(MabatakiCnt <= 0)
				{
					MabatakiCnt = UnityEngine.Random.Range(0,bMabatakiFrequency);
					MabatakiCnt2 = UnityEngine.Random.Range(0,3)+1;
					MabatakiMode = 1;
				}
				break;
				
			case 1:
				MabatakiCnt2--;
				if(MabatakiCnt2 <= 0)
				{
					dwMabatakiSpeed = (150 + UnityEngine.Random.Range(0,50));
					dwMabatakiTime = nt + dwMabatakiSpeed;
					MabatakiCnt2 = UnityEngine.Random.Range(0,3)+1;
					MabatakiMode = -1;
				}
				break;
				
			case -1:
				dwMabatakiSpeed = (150 + UnityEngine.Random.Range(0,50));
				dwMabatakiTime = nt + dwMabatakiSpeed;
				MabatakiMode = 0;
				break;
			}
			
		}
		
	}
	
	
	
	
	
	public static bool initFlag;
	private float LimitTime = 1f;
	
		
}
