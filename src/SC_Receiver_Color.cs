/*
 * Applies one color to the material of every renderer in AffectedByColor.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SC_Receiver_Color : MonoBehaviour {
    public Color CurrentColor;

    public List<Renderer> AffectedByColor = new List<Renderer>();

    public void SetColor(Color c) {
        foreach (Renderer r in AffectedByColor) {
            // Reading Renderer.material gives each renderer its own material instance, so other
            // objects sharing the material keep their color.
            r.material.color = c;
        }
    }
}
