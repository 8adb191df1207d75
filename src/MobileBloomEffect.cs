/*
 * Adds bloom to the rendered image. Bright parts of the frame are drawn into a quarter-size
 * texture and blurred by four passes that alternate between two temporary textures. The result is
 * then blended over the source into the destination. The three materials are built from the
 * assigned shaders when needed and kept across frames.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class MobileBloomEffect : MonoBehaviour
{
public float spread;
public float intensity;
public float threshold;

public Shader shrinkShader;
        private Material shrinkMaterial;

public Shader blurShader;
        private Material blurMaterial;

public Shader blendShader;
        private Material blendMaterial;

    public MobileBloomEffect  ()
    {
        spread=3.00f;
        intensity=1.00f;
        threshold=0.50f;
    }

    /// <summary>
    /// Keeps the cached material unless it is missing or was built from a different shader. A new
    /// material is flagged so it is not saved with the scene.
    /// </summary>
    private Material  CheckMaterial  (Shader shader,Material material)
    {
        if (material == null || material.shader != shader) {
            material=new Material(shader);
            material.hideFlags=HideFlags.DontSave;
        }

        return material;
    }

    public virtual void OnRenderImage  (RenderTexture source, RenderTexture destination)
    {

        shrinkMaterial=CheckMaterial(shrinkShader,shrinkMaterial);
        blurMaterial=CheckMaterial(blurShader,blurMaterial);
        blendMaterial=CheckMaterial(blendShader,blendMaterial);


        var tapA=RenderTexture.GetTemporary(source.width/4,source.height/4);
        var tapB=RenderTexture.GetTemporary(source.width/4,source.height/4);


        shrinkMaterial.SetFloat("threshold",threshold);
        // pullup stretches the range above the threshold back to full scale; a threshold of 0.5
        // gives 2.
        shrinkMaterial.SetFloat("pullup",1.00f / (1.00f - threshold));
        Graphics.Blit(source,tapA,shrinkMaterial);

        // A spread of 3 gives an offset of 0.03. The passes alternate vertical and horizontal
        // offsets, and the last pass leaves its result in tapA.
        float offset=spread / 100.00f;
        blurMaterial.SetVector("offset",new Vector4(0,-offset,0,0));

        Graphics.Blit(tapA,tapB,blurMaterial);
        blurMaterial.SetVector("offset",new Vector4(offset,0,0,0));

        Graphics.Blit(tapB,tapA,blurMaterial);
        blurMaterial.SetVector("offset",new Vector4(0,-offset,0,0));

        Graphics.Blit(tapA,tapB,blurMaterial);
        blurMaterial.SetVector("offset",new Vector4(offset,0,0,0));
        Graphics.Blit(tapB,tapA,blurMaterial);

        blendMaterial.SetFloat("intensity",intensity);
        blendMaterial.SetTexture("_ColorBuffer",source);
        Graphics.Blit(tapA,destination,blendMaterial);

        // Both temporary textures are returned every frame, after the final blit has used them.
        RenderTexture.ReleaseTemporary(tapA);
        RenderTexture.ReleaseTemporary(tapB);

    }
}
