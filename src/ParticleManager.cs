using UnityEngine;

// the colours of the shot's particles (the equipped particle part)
public class ParticleManager : MonoBehaviour
{
    public Color[] colors = new Color[3];

    public void SetColor (Color start, Color middle, Color end)
    {
        colors [0] = start;
        colors [1] = middle;
        colors [2] = end;
    }
}
