/*
 * UI mesh effect that recolours every vertex of a graphic by its height, blending from bottomColor
 * at the lowest vertex to topColor at the highest.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class TextGradient : BaseMeshEffect
{
    [SerializeField]
    public Color32 topColor = Color.white;
    [SerializeField]
    public Color32 bottomColor = Color.black;


    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        var vertexList = new List<UIVertex>();
        // Pulls the mesh as a flat triangle list, so it can be written back with
        // AddUIVertexTriangleStream after clearing.
        vh.GetUIVertexStream(vertexList);

        ModifyVertices(vertexList);

        vh.Clear();
        vh.AddUIVertexTriangleStream(vertexList);
    }

    public void ModifyVertices(List<UIVertex> vertexList)
    {
        var count = vertexList.Count;
        if (count == 0)
            return;

        var bottomY = vertexList[0].position.y;
        var topY = vertexList[0].position.y;


        for (int i = 1; i < count; i++)
        {
            var y = vertexList[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }

        var height = topY - bottomY;

        for (int i = 0; i < count; i++)
        {
            var uiVertex = vertexList[i];
            // The blend factor runs from 0 at bottomY to 1 at topY; for example, with bottom 0 and
            // top 20, a vertex at y 5 gets a quarter of the way toward topColor.
            uiVertex.color = Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - bottomY) / height);
            vertexList[i] = uiVertex;
        }
    }
}
