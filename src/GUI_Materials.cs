using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Greys out every Graphic under this object, and restores their own colours again.
/// </summary>
public class GUI_Materials : MonoBehaviour
{
    private Graphic[] graphics;
    private Color[] colors;

    public void SetGrayShader()
    {
        if (graphics != null)
            return;
        graphics = GetComponentsInChildren<Graphic>(true);
        colors = new Color[graphics.Length];
        for (int i = 0; i < graphics.Length; i++)
        {
            Color c = graphics[i].color;
            colors[i] = c;
            // Luminance of the colour, keeping its alpha.
            float l = c.r * 0.3f + c.g * 0.59f + c.b * 0.11f;
            graphics[i].color = new Color(l, l, l, c.a);
        }
    }

    public void CancelGrayShader()
    {
        if (graphics == null)
            return;
        for (int i = 0; i < graphics.Length; i++)
        {
            if (graphics[i] != null)
                graphics[i].color = colors[i];
        }
        graphics = null;
    }
}
