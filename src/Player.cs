using System;

/// <summary>
/// The player's balance and counts, held in memory; each change is announced to the HUD.
/// </summary>
public class Player
{
    public static event Action<float, float> onPlayerMoneyChanged;
    public static event Action<int, int> onCrystalsCountChanged;
    public static event Action<EExtraMarkType, int> onExtraMarksCountChanged;

    float m_monets;
    int m_crystals;
    int m_extra_wild;
    int m_extra_bonus;
    int m_extra_scatter;
    int m_wheel_purchase_bonus;
    int m_level = 1;
    DateTime m_start = DateTime.Now;
    // A new player's wheel is ready.
    DateTime m_next_wheel_time = DateTime.Now;

    public float get_monets()
    {
        return m_monets;
    }

    public void update_monets(float v)
    {
        float old = m_monets;
        m_monets += v;
        if (onPlayerMoneyChanged != null)
            onPlayerMoneyChanged(old, m_monets);
    }

    public void update_crystals_count(int v)
    {
        int old = m_crystals;
        m_crystals += v;
        if (onCrystalsCountChanged != null)
            onCrystalsCountChanged(old, m_crystals);
    }

    public void update_extra_wild_count(int v)
    {
        m_extra_wild += v;
        if (onExtraMarksCountChanged != null)
            onExtraMarksCountChanged(EExtraMarkType.wild, m_extra_wild);
    }

    public void update_extra_bonus_count(int v)
    {
        m_extra_bonus += v;
        if (onExtraMarksCountChanged != null)
            onExtraMarksCountChanged(EExtraMarkType.bonus, m_extra_bonus);
    }

    public void update_extra_scatter_count(int v)
    {
        m_extra_scatter += v;
        if (onExtraMarksCountChanged != null)
            onExtraMarksCountChanged(EExtraMarkType.scatter, m_extra_scatter);
    }

    public void set_wheel_purchase_bonus(int v)
    {
        m_wheel_purchase_bonus = v;
    }

    public int get_wheel_purchase_bonus()
    {
        return m_wheel_purchase_bonus;
    }

    public float get_bonus_coins()
    {
        return GameData.levelup_bonus(m_level);
    }

    public DateTime get_next_bonus_time()
    {
        return m_start.AddHours(GameData.BONUS_HOURS);
    }

    public DateTime get_next_wheel_time()
    {
        return m_next_wheel_time;
    }

    public void reset_next_wheel_time()
    {
        m_next_wheel_time = DateTime.Now.AddHours(GameData.WHEEL_HOURS);
    }
}
