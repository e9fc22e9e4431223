/*
 * A lobby button that opens the wheel-of-fortune window once the wheel cooldown has passed. Awake
 * subscribes to timer expiry and sets the starting state from the next wheel time. OnDestroy
 * unsubscribes. While the countdown runs, clicks are ignored.
 */
using UnityEngine;

public class WheelOfFortuneButton : MonoBehaviour
{
		public UISprite wheelSprite;
		public BoxCollider _collider;
		public TimerView timerView;

		void Awake()
		{

				TimerManager.OnTimerExpire += OnTimerExpire;
				SetBtnEnable(World.player.get_next_wheel_time() <= System.DateTime.Now);
		}

		void OnTimerExpire(ETimer timer)
		{
				if (timer == ETimer.wheel_of_fortune) {
						timerView.Stop();
						SetBtnEnable(true);
				}
		}

		void OnClick()
		{
				if (timerView.isEnable())
						return;

				update_wheel_fortune();
		}

		/// <summary>
		/// Enabled shows READY and pulses the sprite 5% larger in ping-pong. Disabled starts the
		/// countdown, removes the pulse tween and restores the sprite's colour and size.
		/// </summary>
		void SetBtnEnable(bool _enable)
		{
				if (timerView != null && timerView.labelTimer != null) {
						if (_enable) {

								timerView.Stop();
								timerView.labelTimer.text = "READY";
								timerView.labelTimer.color = Color.white;

						} else {

								timerView.labelTimer.color = Color.white;
								timerView.Play();
						}
				}

				if (wheelSprite != null) {
						if (_enable) {
								TweenScale ts = TweenScale.Begin(wheelSprite.gameObject, 0.8f, wheelSprite.transform.localScale * 1.05f);
								ts.from = wheelSprite.transform.localScale;
								ts.style = UITweener.Style.PingPong;
						} else {
								TweenScale ts = wheelSprite.gameObject.GetComponent<TweenScale>();
								if (ts != null) {
										Destroy(ts);
								}
								wheelSprite.color = Color.white;
								wheelSprite.MakePixelPerfect();
						}
				}
		}

		void update_wheel_fortune()
		{
				// The cooldown is reset before the window opens, and then the button shows the new
				// countdown.
				World.player.reset_next_wheel_time();

				WindowManager.show_window(EGameWindow.wnd_wheel_fortune, null, null);
				SetBtnEnable(false);
		}

		void	OnDestroy()
		{
				TimerManager.OnTimerExpire -= OnTimerExpire;
		}
}
