/*
 * Each frame after Update, moves the base manager's sprites into the shared vertex array, advances
 * their animations and uploads only the mesh arrays whose dirty flags are set; vertices must be
 * filled before they are assigned to the mesh.
 */
using UnityEngine;


public class LinkedSpriteManager : SpriteManager
{
	Transform t;
	Vector3 pos;
	Sprite s;
	
	void Start ()
	{
		
	}
	
	
	
	/// <summary>
	/// Block sprites place themselves through Transform, while billboard quads are rebuilt as the
	/// sprite's position plus its four corner offsets rotated by the main camera, so they keep
	/// facing it.
	/// </summary>
	void TransformSprites ()
	{
		for (int i=0; i<activeBlocks.Count; i++)
		{
			((Sprite)activeBlocks[i]).Transform();
		}
		
		if (activeBillboards.Count > 0)
		{
			t = Camera.main.transform;
			
			for (int i=0; i<activeBillboards.Count; i++)
			{
				s = ((Sprite)activeBillboards[i]);
				pos = s.clientTransform.position;

				vertices[s.mv1] = pos + t.TransformDirection (s.v1);
				vertices[s.mv2] = pos + t.TransformDirection (s.v2);
				vertices[s.mv3] = pos + t.TransformDirection (s.v3);
				vertices[s.mv4] = pos + t.TransformDirection (s.v4);
			}
		}
	}
	
	
	
	void LateUpdate ()
	{
		//3Dでのスプライト位置算出
		TransformSprites ();
		
		//sprite配置が更新された頂点配列を反映する
		mesh.vertices = vertices;
		
		//現在再生中のアニメ更新
		if (playingAnimations.Count > 0)
		{
			animTimeElapsed = Time.deltaTime;
			i = 0;
			
			while (i < playingAnimations.Count)
			{
				tempSprite = ((Sprite)playingAnimations[i]);
				
				if (!tempSprite.StepAnim (animTimeElapsed))
				{
					// Removing shifts later sprites down one slot, so i is not advanced and no
					// sprite is skipped.
					playingAnimations.Remove (tempSprite);
					continue;
				}
				
				i++;
			}
			
			uvsChanged = true;
		}
		
		
		if (vertCountChanged)
		{
			// A vertex count change also replaces the triangle list, so UVs, colors and triangles
			// are all sent and every dirty flag is cleared.
			mesh.uv = UVs;
			mesh.colors = colors;
			mesh.triangles = triIndices;
			
			vertCountChanged = false;
			uvsChanged = false;
			colorsChanged = false;
		} else {
			
			//UVが更新されていたら、メッシュに反映
			if (uvsChanged)
			{
				mesh.uv = UVs;
				uvsChanged = false;
			}
			
			//カラーが更新されていたら、メッシュに反映
			if (colorsChanged)
			{
				colorsChanged = false;
				mesh.colors = colors;
			}

			if (updateBounds || autoUpdateBounds)
			{	
				mesh.RecalculateBounds();
				updateBounds = false;
			}
		}
	}
}
