/*
 * Enlarges each triangle of a UI graphic outward by the outline width and stretches its UVs to
 * match, so an outline shader can draw in the added margin. Awake puts that shader on the
 * graphic's material and opens the canvas's extra vertex channels. ModifyMesh then runs
 * _ProcessVertices over a list shared by all instances. That step packs the original UV bounds
 * into uv1 and uv2, the outline color into uv3 and tangent, and the width into normal for every
 * vertex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JalveDex
{
public class OutlineEx : BaseMeshEffect
{
    [Header("描边颜色")]
    [SerializeField]
    private Color OutlineColor = Color.black;
    [Header("描边宽度")]
    [Range(0, 12)]
    [SerializeField]
    private int OutlineWidth = 0;

    /// <summary>
    /// Static, so one buffer serves every OutlineEx instance; each ModifyMesh call fills it,
    /// rewrites it and copies it back into its own VertexHelper before returning.
    /// </summary>
    private static List<UIVertex> m_VetexList = new List<UIVertex>();
    protected override void Awake()
    {
        base.Awake();
        if (graphic)
        {
            // The material is replaced only when absent or using a different shader, so a material
            // already using this shader is kept.
            if (graphic.material == null || graphic.material.shader.name != "BraneRex/UI/OutlineEx")
            {
                var pShader = Shader.Find("BraneRex/UI/OutlineEx");
                graphic.material = new Material(pShader);
            }

            if (graphic.canvas)
            {
                // Without these channels the canvas would not pass uv1, uv2, uv3, tangent and
                // normal to the shader, and the data written per vertex would be lost. OR-ing a
                // flag that is already set changes nothing.
                var pCurrentChannels = graphic.canvas.additionalShaderChannels;

                var pNew = AdditionalCanvasShaderChannels.TexCoord1;
                if ((pCurrentChannels & pNew) != pNew)
                    graphic.canvas.additionalShaderChannels |= pNew;

                pNew = AdditionalCanvasShaderChannels.TexCoord2;
                if ((pCurrentChannels & pNew) != pNew)
                    graphic.canvas.additionalShaderChannels |= pNew;

                pNew = AdditionalCanvasShaderChannels.Tangent;
                if ((pCurrentChannels & pNew) != pNew)
                    graphic.canvas.additionalShaderChannels |= pNew;

                pNew = AdditionalCanvasShaderChannels.TexCoord3;
                if ((pCurrentChannels & pNew) != pNew)
                    graphic.canvas.additionalShaderChannels |= pNew;

                pNew = AdditionalCanvasShaderChannels.Normal;
                if ((pCurrentChannels & pNew) != pNew)
                    graphic.canvas.additionalShaderChannels |= pNew;
            }

            // Marks the vertices dirty so the mesh is rebuilt and ModifyMesh runs with the new
            // material and channels.
            _Refresh();
        }
    }

    private void _Refresh()
    {
        graphic.SetVerticesDirty();
    }

    public override void ModifyMesh(VertexHelper vh)
    {
        vh.GetUIVertexStream(m_VetexList);
        _ProcessVertices();
        vh.Clear();
        vh.AddUIVertexTriangleStream(m_VetexList);
    }

    private void _ProcessVertices()
    {
        // Steps one triangle at a time; with fewer than three vertices count is negative and the
        // loop body never runs.
        for (int i = 0, count = m_VetexList.Count - 3;
             i <= count;
             i += 3)
        {
            var v1 = m_VetexList[i];
            var v2 = m_VetexList[i + 1];
            var v3 = m_VetexList[i + 2];

            //calculate the direction of the triangle inner side
            var minX = _Min(v1.position.x, v2.position.x, v3.position.x);
            var minY = _Min(v1.position.y, v2.position.y, v3.position.y);
            var maxX = _Max(v1.position.x, v2.position.x, v3.position.x);
            var maxY = _Max(v1.position.y, v2.position.y, v3.position.y);
            var posCenter = new Vector2(minX + maxX, minY + maxY) * 0.5f;

            Vector2 triangleX, triangleY, uvX, uvY;

            var pos1 = (Vector2)v1.position;
            var pos2 = (Vector2)v2.position;
            var pos3 = (Vector2)v3.position;

            var x2x1 = (pos2 - pos1).normalized;
            var x3x2 = (pos3 - pos2).normalized;
            // Whichever of the edges v1→v2 and v2→v3 is more nearly horizontal becomes triangleX
            // and the other triangleY. uvX and uvY are the UV changes along those same edges, so
            // UV per unit length can be taken per axis.
            if (Mathf.Abs(Vector2.Dot(x2x1, Vector2.right)) >
                Mathf.Abs(Vector2.Dot(x3x2, Vector2.right)))
            {
                triangleX = pos2 - pos1;
                triangleY = pos3 - pos2;
                uvX = (Vector2)(v2.uv0 - v1.uv0);
                uvY = (Vector2)(v3.uv0 - v2.uv0);
            }
            else
            {
                triangleX = pos3 - pos2;
                triangleY = pos2 - pos1;
                uvX = (Vector2)(v3.uv0 - v2.uv0);
                uvY = (Vector2)(v2.uv0 - v1.uv0);
            }

            // The triangle's UV bounds before expansion go into uv1 and uv2, letting the shader
            // tell points in the added margin from the original area.
            var uvOriginMin = _Min((Vector2)v1.uv0, (Vector2)v2.uv0, (Vector2)v3.uv0);
            var uvOriginMax = _Max((Vector2)v1.uv0, (Vector2)v2.uv0, (Vector2)v3.uv0);

            // The color is split across channels: r and g in uv3, b and a in tangent.z and
            // tangent.w, and the width in normal.z.
            Vector2 uv3_color_rg = new Vector2(OutlineColor.r, OutlineColor.g);
            Vector4 tangent_color_ba = new Vector4(0, 0, OutlineColor.b, OutlineColor.a);
            Vector3 normal_outline = new Vector3(0, 0, OutlineWidth);
            //set new position and uv
            v1 = _SetNewPosAndUV(v1, OutlineWidth, posCenter, triangleX, triangleY, uvX, uvY, uvOriginMin, uvOriginMax);
            v1.uv3 = uv3_color_rg;
            v1.tangent = tangent_color_ba;
            v1.normal = normal_outline;

            v2 = _SetNewPosAndUV(v2, OutlineWidth, posCenter, triangleX, triangleY, uvX, uvY, uvOriginMin, uvOriginMax);
            v2.uv3 = uv3_color_rg;
            v2.tangent = tangent_color_ba;
            v2.normal = normal_outline;

            v3 = _SetNewPosAndUV(v3, OutlineWidth, posCenter, triangleX, triangleY, uvX, uvY, uvOriginMin, uvOriginMax);
            v3.uv3 = uv3_color_rg;
            v3.tangent = tangent_color_ba;
            v3.normal = normal_outline;

            m_VetexList[i] = v1;
            m_VetexList[i + 1] = v2;
            m_VetexList[i + 2] = v3;
        }

    }

    static private UIVertex _SetNewPosAndUV(UIVertex pVertex, int pOutLineWidth
                                            , Vector2 pPosCenter, Vector2 pTriangleX, Vector2 pTriangleY
                                            , Vector2 pUVX, Vector2 pUVY, Vector2 pUVOriginMin, Vector2 pUVOriginMax)
    {
        var pos = pVertex.position;
        // Each vertex moves away from the bounding-box center by the width on both axes; a vertex
        // at (10, 10) with center (5, 5) and width 2 moves to (12, 12). With width 0, position and
        // uv0 stay unchanged.
        var multX = pos.x > pPosCenter.x ? pOutLineWidth : -pOutLineWidth;
        var multY = pos.y > pPosCenter.y ? pOutLineWidth : -pOutLineWidth;
        pos.x += multX;
        pos.y += multY;
        pVertex.position = pos;

        var uv0 = (Vector2)pVertex.uv0;
        // The UV shift is the edge's UV change per unit length times the offset, with the sign
        // flipped when the edge runs toward negative x. For example, triangleX (100, 0) with uvX
        // (0.5, 0) and multX 2 adds 0.01 to uv0.x. The next line does the same along y using
        // triangleY and uvY.
        uv0 += pUVX / pTriangleX.magnitude * multX * (Vector2.Dot(pTriangleX, Vector2.right) > 0 ? 1 : -1);
        uv0 += pUVY / pTriangleY.magnitude * multY * (Vector2.Dot(pTriangleY, Vector2.up) > 0 ? 1 : -1);
        pVertex.uv0 = uv0;

        pVertex.uv1 = pUVOriginMin;
        pVertex.uv2 = pUVOriginMax;
        return pVertex;
    }
    static private float _Min(float pA, float pB, float pC)
    {
        return Mathf.Min(Mathf.Min(pA, pB), pC);
    }

    static private float _Max(float pA, float pB, float pC)
    {
        return Mathf.Max(Mathf.Max(pA, pB), pC);
    }

    static private Vector2 _Min(Vector2 pA, Vector2 pB, Vector2 pC)
    {
        return new Vector2(_Min(pA.x, pB.x, pC.x), _Min(pA.y, pB.y, pC.y));
    }
    static private Vector2 _Max(Vector2 pA, Vector2 pB, Vector2 pC)
    {
        return new Vector2(_Max(pA.x, pB.x, pC.x), _Max(pA.y, pB.y, pC.y));
    }
}
}
