using System;
using UnityEngine;

public class TimerManager : MonoBehaviour
{
    public static event Action<ETimer> OnTimerExpire;

    bool m_wheel_ready;

    void Awake()
    {
        m_wheel_ready = World.player.get_next_wheel_time() <= DateTime.Now;
    }

    // Raised once, on the frame in which the wheel's time passes.
    void Update()
    {
        bool ready = World.player.get_next_wheel_time() <= DateTime.Now;
        if (ready && !m_wheel_ready && OnTimerExpire != null)
            OnTimerExpire(ETimer.wheel_of_fortune);
        m_wheel_ready = ready;
    }
}
