/*
 * Draws fixed line segments in world space after the camera renders. It uses one lazily built,
 * vertex-coloured, blended material that all instances share through a static field.
 */
using UnityEngine;

public class GLManager : MonoBehaviour
{
    private static Material lineMaterial;

    #region Main Functions
    void CreateLineMaterial()
    {
        if (!lineMaterial)
        {
            lineMaterial = new Material("Shader \"Lines/Colored Blended\" {" +
                 "SubShader { Pass { " +
                 "    Blend SrcAlpha OneMinusSrcAlpha " +
                 "    ZWrite Off Cull Off Fog { Mode Off } " +
                 "    BindChannels {" +
                 "      Bind \"vertex\", vertex Bind \"color\", color }} } }");
            // Hide flags keep the material and its shader out of the hierarchy and out of saved
            // scenes.
            lineMaterial.hideFlags = HideFlags.HideAndDontSave;
            lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
        }
    }

    void OnPostRender()
    {
        CreateLineMaterial();
        // set the current material
        lineMaterial.SetPass(0);

        // Vertices pair into segments: white half-alpha horizontals at y 0 and y 1, then black
        // half-alpha verticals at x 0 and x 10.
        GL.Begin(GL.LINES);

        GL.Color(new Color(1f, 1f, 1f, 0.5f));

        GL.Vertex3(0, 0, 0);
        GL.Vertex3(1, 0, 0);
        GL.Vertex3(0, 1, 0);
        GL.Vertex3(1, 1, 0);

        GL.Color(new Color(0f, 0f, 0f, 0.5f));
        GL.Vertex3(0, 0, 0);
        GL.Vertex3(0, 10.0f, 0);
        GL.Vertex3(10.0f, 0, 0);
        GL.Vertex3(10.0f, 10.0f, 0);

        GL.End();
    }
    #endregion
}
