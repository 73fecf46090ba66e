/*
 * Holds per-car recolor swatches and either pushes one into a car material's shader properties or
 * turns it into a preview Color. Each swatch carries two hue/saturation/value sets that match the
 * two reference colors and tolerances on GE_CarRecolors. The material receives the swatch's raw
 * numbers, while the preview colors convert them through HsvToRgb.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class GE_CarColorSwatch
{
    [Range(0f, 1f)]
    public float hue;

    [Range(-1f, 1f)]
    public float saturation;

    /// <summary>
    /// Saturation and value are stored as offsets from 1, so the range -1..1 covers 0..2 in the
    /// conversion; 0 means full strength.
    /// </summary>
    [Range(-1f, 1f)]
    public float valencey;

    [Space(10)]
    [Range(0f, 1f)]
    public float hue2;

    [Range(-1f, 1f)]
    public float saturation2;

    [Range(-1f, 1f)]
    public float valencey2;

    public Color GetSwatchColor1()
    {
        // Offsets become absolute values: saturation -0.5 gives 0.5, and a positive value offset
        // can push a channel above 1.
        return HsvToRgb(new Vector3(hue, 1 + saturation, 1 + valencey));
    }

    public Color GetSwatchColor2()
    {
        return HsvToRgb(new Vector3(hue2, 1 + saturation2, 1 + valencey2));
    }

    private Color HsvToRgb(Vector3 HSV)
    {
        // Scales hue to six sectors of 0..6, hue 1 closing the circle on hue 0. The falling and
        // rising channels use the fraction H - floor(H).
        float H = HSV.x % 1 * 6;
        // Worked example: hue 0.25, saturation 1 and value 1 give H = 1.5, low 0 and falling 0.5,
        // so the H < 2 branch returns (0.5, 1, 0).
        float low = HSV.z * (1 - HSV.y);
        float falling = HSV.z * (1 - (HSV.y * (H - Mathf.Floor(H))));
        float rising = HSV.z * (1 - (HSV.y * (1 - (H - Mathf.Floor(H)))));

        Vector3 rgb;

        if (H < 1)
            rgb = new Vector3(HSV.z, rising, low);
        else if (H < 2)
            rgb = new Vector3(falling, HSV.z, low);
        else if (H < 3)
            rgb = new Vector3(low, HSV.z, rising);
        else if (H < 4)
            rgb = new Vector3(low, falling, HSV.z);
        else if (H < 5)
            rgb = new Vector3(rising, low, HSV.z);
        else
            rgb = new Vector3(HSV.z, low, falling);

        return new Color(rgb.x, rgb.y, rgb.z);
    }
}

[Serializable]
public class GE_CarRecolors
{
    public List<GE_CarColorSwatch> recolors;

    public Color refColor = Color.clear;
    [Range(0, 1)]
    public float tolerance = 0.01f;
    public float bwTolerance = 0.01f;

    public Color refColor2 = Color.clear;
    [Range(0, 1)]
    public float tolerance2 = 0.01f;
    public float bwTolerance2 = 0.01f;

    public int recolorsCount
    {
        get { return recolors.Count; }
    }

    public Color GetSwatchColor1(int index)
    {
        // Out-of-range indexes give black instead of throwing.
        if (index < 0 || index >= recolorsCount)
            return Color.black;
        return recolors[index].GetSwatchColor1();
    }

    public Color GetSwatchColor2(int index)
    {
        if (index < 0 || index >= recolorsCount)
            return Color.black;
        return recolors[index].GetSwatchColor2();
    }

    public void SetPropertiesToMaterial(int index, Material m)
    {
        // An out-of-range index leaves the material unchanged.
        if (index < 0 || index >= recolorsCount)
            return;
        SetPropertiesToMaterial(recolors[index], m);
    }

    private void SetPropertiesToMaterial(GE_CarColorSwatch recolor, Material m)
    {
        if (m == null)
        {
            Debug.LogError("Car material is null. Cannot recolor");
            return;
        }

        m.SetColor("_Sample", refColor);
        m.SetFloat("_Tolerance", tolerance);
        m.SetFloat("_BWTolerance", bwTolerance);
        // The swatch's offsets go in raw, without the 1 + added by GetSwatchColor1, so the shader
        // receives -1..1 values for saturation and value.
        m.SetFloat("_Hue", recolor.hue);
        m.SetFloat("_Sat", recolor.saturation);
        m.SetFloat("_Val", recolor.valencey);

        m.SetColor("_Sample2", refColor2);
        m.SetFloat("_Tolerance2", tolerance2);
        m.SetFloat("_BWTolerance2", bwTolerance2);
        m.SetFloat("_Hue2", recolor.hue2);
        m.SetFloat("_Sat2", recolor.saturation2);
        m.SetFloat("_Val2", recolor.valencey2);

    }

}
