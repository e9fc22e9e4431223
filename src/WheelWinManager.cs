/*
 * Writes the prize amounts onto the wheel's sector labels. Awake maps the six WheelWin values to
 * m_WinLbls entries 0 to 5, so at least six labels must be assigned. Init then writes each amount.
 * The magic_box label gets GetWinText, and m_WBS is shown only for an extra pack.
 */
using System.Collections.Generic;
using UnityEngine;

public class WheelWinManager : MonoBehaviour
{
    [SerializeField]
    UILabel[] m_WinLbls;
    [SerializeField]
    UITexture m_WBS;
    Dictionary<WheelWin, UILabel> m_map = new Dictionary<WheelWin, UILabel>();

    void ShowWBS(bool show)
    {
        m_WBS.gameObject.SetActiveRecursively(show);
    }
    /// <summary>
    /// For a discount this gives the localized label, a newline and "+val%", for example "+150%".
    /// Otherwise it gives "+val", for example "+10".
    /// </summary>
    internal static string GetWinText(string val, WheelWinExt ext)
    {
        var rc = string.Empty;
        if (ext == WheelWinExt.discount)
        {
            rc = string.Format("{0}\n +{1}%", Localization.instance.Get("lbl_discount"), val);
        }else
        {
            rc = string.Format("+{0}", val);
        }
        return rc;
    }
    internal void Init(Dictionary<WheelWin, int> values, WheelWinExt ext)
    {
        foreach (var item in values)
        {
            // Prize keys without a mapped label are skipped.
            if (m_map.ContainsKey(item.Key))
            {
                if(item.Key == WheelWin.magic_box)
                {
                    if (ext == WheelWinExt.discount)
                    {
                       
                        ShowWBS(false);
                    }else
                    {
                       
                        ShowWBS(true);
                    }

                    m_map[item.Key].text = GetWinText(item.Value.ToString(), ext);
                    
                }
                else
                    m_map[item.Key].text = item.Value.ToString();
            }
                
        }
    }

    void Awake()
    {
        m_map[WheelWin.crystals] = m_WinLbls[0];
        m_map[WheelWin.treasury] = m_WinLbls[1];

        m_map[WheelWin.magic_box] = m_WinLbls[2];
        m_map[WheelWin.wild] = m_WinLbls[3];
        m_map[WheelWin.bonus] = m_WinLbls[4];
        m_map[WheelWin.scatter] = m_WinLbls[5];
    }
}
