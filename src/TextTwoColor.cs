/*
 * UI mesh effect giving each glyph of a Text a vertical gradient from colorTop to colorBottom.
 * ModifyMesh reads the mesh as a triangle stream, recolours it and rebuilds the mesh from the
 * result.
 */
using System.Collections.Generic;  
using UnityEngine;
using UnityEngine.UI;  

[RequireComponent(typeof(Text))]
public class TextTwoColor : BaseMeshEffect
{
    public Color colorTop = Color.white;
    public Color colorBottom = Color.white;
    private static void setColor(List<UIVertex> verts, int index, Color32 c)
    {
        // UIVertex is a struct, so it is copied out, changed and written back.
        var v = verts[index];
        v.color = c;
        verts[index] = v;
    }
    void ModifyVertices(List<UIVertex> verts)
    {

        // Each glyph quad is two triangles of six vertices ordered top-left, top-right,
        // bottom-right, bottom-right, bottom-left, top-left, so indices 0, 1 and 5 are the top
        // ones.
        for (int i = 0; i < verts.Count; i += 6)
        {//Quad not tri  
            setColor(verts, i + 0, colorTop);
            setColor(verts, i + 1, colorTop);
            setColor(verts, i + 2, colorBottom);
            setColor(verts, i + 3, colorBottom);
            setColor(verts, i + 4, colorBottom);
            setColor(verts, i + 5, colorTop);
        }  

    } 
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }

        var verts = new List<UIVertex>(vh.currentVertCount);
        vh.GetUIVertexStream(verts);

        ModifyVertices(verts);

        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
    }
}
