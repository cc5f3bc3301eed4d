/*
 * Recolors a UI graphic's mesh after it is built. ModifyMesh pulls the triangle vertex stream,
 * ApplyGradient blends color1 and color2 into each vertex's color, and the stream is written back.
 * Vertical mode spans the lowest to highest vertex y, while Horizontal mode spans the
 * RectTransform's x range.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JalveDex
{
public class Gradient : BaseMeshEffect
{
    public enum Direction
    {
        Horizontal,
        Vertical,
    }

    public Direction direction = Direction.Vertical;
    public Color color1 = Color.white;
    public Color color2 = Color.black;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }
        List<UIVertex> verts = new List<UIVertex>();
        vh.GetUIVertexStream(verts);

        ApplyGradient(verts);
        // Clearing before re-adding replaces the mesh instead of appending the recolored triangles
        // to the old ones.
        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
    }

    private void ApplyGradient(List<UIVertex> verts)
    {
        int count = verts.Count;
        if (count == 0)
        {
            return;
        }
        float bottomY = verts[0].position.y;
        float topY = verts[0].position.y;

        // Both bounds start at the first vertex, so no y can be above topY and below bottomY at
        // once, which lets else-if suffice.
        for (int i = 1; i < count; ++i)
        {
            float y = verts[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }
        float uiElementHeight = topY - bottomY;

        for (int i = 0; i < count; ++i)
        {
            UIVertex uiVertex = verts[i];
            float y = uiVertex.position.y;

            switch(direction)
            {
                case Direction.Vertical:
                    // The lowest vertex gets color2 and the highest color1; with y running from 0
                    // to 100, a vertex at 25 gives t 0.25, a quarter of the way to color1.
                    uiVertex.color = Color.Lerp(color2,color1,(y-bottomY)/ uiElementHeight);
                    break;
                case Direction.Horizontal:
                default:
                    // Here t is x measured from the rect's left edge, divided by the rect width.
                    // Color.Lerp clamps t to 0..1.
                    uiVertex.color = Color.Lerp(color1,color2,(uiVertex.position.x-graphic.rectTransform.rect.xMin)/graphic.rectTransform.rect.width);
                    break;
            }
            verts[i] = uiVertex;
        }
    }
}
}
