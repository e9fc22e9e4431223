using System;
using UnityEngine;

/// <summary>
/// Counts down to the player's next wheel time in labelTimer while it plays.
/// </summary>
public class TimerView : MonoBehaviour
{
    public UILabel labelTimer;

    bool m_play;

    public void Play()
    {
        m_play = true;
    }

    public void Stop()
    {
        m_play = false;
    }

    public bool isEnable()
    {
        return m_play;
    }

    void Update()
    {
        if (m_play)
            labelTimer.text = (World.player.get_next_wheel_time() - DateTime.Now).ToString(@"hh\:mm\:ss");
    }
}
