/*
 * On Awake, writes saturation values into three tiers of materials and rescales the base color
 * saturation of a list of special materials. Tier materials with a Saturation shader property get
 * their tier value directly; others are left unchanged and only log their base color as HSV.
 * Special materials are paired by index with valueSpecial. All changes go straight onto the
 * referenced material objects.
 */
using UnityEngine;

public class SaturationController : MonoBehaviour
{
    [SerializeField]
    private float percentSpecialSaturation = .5f;
    [SerializeField]
    private Material[] saturatedMaterials;
    [SerializeField]
    private float valueSaturated;
    [SerializeField]
    private Material[] tier1Materials;
    [SerializeField]
    private float valueTier1;
    [SerializeField]
    private Material[] tier2Materials;
    [SerializeField]
    private float valueTier2;
    [Header("cause once its changed you cant really go back")]
    [Header("Set these floats with the saturation of the materials color beforehand")]
    [SerializeField]
    private Material[] specialMaterials;
    [SerializeField]
    private float[] valueSpecial;
    private string saturationName = "Saturation";

    private void Awake()
    {
        foreach(Material m in saturatedMaterials)
        {
            setSaturation(m, valueSaturated);
        }
        foreach(Material m in tier1Materials)
        {
            setSaturation(m, valueTier1);
        }
        foreach(Material m in tier2Materials)
        {
            setSaturation(m, valueTier2);
        }
        // valueSpecial needs at least as many entries as specialMaterials, since index x of one is
        // paired with index x of the other.
        for(int x = 0; x < specialMaterials.Length; x++)
        {
            setSpecial(specialMaterials[x], valueSpecial[x]);
        }
    }

    private void setSaturation(Material m, float localValue)
    {
        if (m.HasProperty(saturationName))
        {
            m.SetFloat(saturationName, localValue);
        }
        else
        {
            // Without the property nothing is written; the HSV values are only logged.
            float h, s, v;
            Color.RGBToHSV(m.GetColor("_BaseColor"), out h, out s, out v);
            Debug.Log("h:" + h + " s:" + s + " v:" + v);
        }
    }

    private void setSpecial(Material m, float valueSpecial)
    {
        Color color = m.GetColor("_BaseColor");
        float h, s, v;
        Color.RGBToHSV(color, out h, out s, out v);
        // The saturation is replaced, not scaled: valueSpecial 0.8 with percentSpecialSaturation
        // 0.5 gives 0.4, while hue and value are kept.
        s = valueSpecial * percentSpecialSaturation;
        color = Color.HSVToRGB(h, s, v);
        m.SetColor("_BaseColor", color);
    }
}
