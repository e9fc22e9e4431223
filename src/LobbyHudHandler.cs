/*
 * Keeps the lobby money label in step with the player's money and runs the lobby buttons. Start
 * subscribes to Player's static change events, and OnDestroy removes the same handlers so a
 * destroyed HUD is not called. A money change tweens the label. A gain also lights the particles
 * and spotlights, which OnEndTweenMoney turns off when the tween ends.
 */
using UnityEngine;

public class LobbyHudHandler : MonoBehaviour
{
		public UILabel labelMoneyCount;
		public ParticleSystem MoneyRiseParticles;
		public GameObject[] spotLights;
		public UISlider expProgress;

		void Start()
		{
				Player.onPlayerMoneyChanged += OnPlayerMoneyChanged;
				Player.onCrystalsCountChanged += OnGemsChanged;
				Player.onExtraMarksCountChanged += OnExtraChanged;

				InitValues();
		}

		void InitValues()
		{
				if (labelMoneyCount != null) {
            labelMoneyCount.text = string.Format("{0:0.##}", World.player.get_monets()); 
				}
		}

		void OnPlayerMoneyChanged(float oldValue, float newValue)
		{
				// Both gains and losses tween the label over one second; only a gain turns on the
				// particles and spotlights.
				if (labelMoneyCount != null && oldValue != newValue) {
						if (newValue > oldValue) {
								MoneyRiseParticles.startColor = Color.white;

								foreach (var item in spotLights) {
										item.SetActive(true);
								}
						}

            TweenValue tweenValue = TweenValue.BeginUILabel (labelMoneyCount.gameObject, labelMoneyCount.transform , 1f, oldValue, newValue, "{0:0}");
						tweenValue.eventReceiver = gameObject;
						tweenValue.callWhenFinished = "OnEndTweenMoney";
				}
		}

		/// <summary>
		/// The tween shows whole numbers, so the label is rewritten here from the player's exact
		/// money with up to two decimals.
		/// </summary>
		void OnEndTweenMoney()
		{
				MoneyRiseParticles.startColor = Color.clear;

				// While a big-win or mega-win window is showing, the spotlights stay on for
				// another six seconds through the coroutine.
				if (WindowManager.current_window != null && (WindowManager.current_window.window_name == EGameWindow.wnd_big_win || WindowManager.current_window.window_name == EGameWindow.wnd_mega_win)) {
						StartCoroutine(setActive(6f));
				} else {
						foreach (var item in spotLights) {
								item.SetActive(false);
						}
				}
				if (labelMoneyCount != null) {
            labelMoneyCount.text = string.Format("{0:0.##}", World.player.get_monets()); 
				}
        }

		System.Collections.IEnumerator setActive(float delay){
				yield return new WaitForSeconds(delay);
				foreach (var item in spotLights) {
						item.SetActive(false);
				}
		}

		void OnGemsChanged(int oldValue, int newValue)
		{
		}

		void OnExtraChanged(EExtraMarkType markType, int count)
		{
		}

		public void on_button_shop()
		{

				WindowManager.show_window(EGameWindow.wnd_shop, null, null);
		}

		void on_button_settings()
		{
				WindowManager.show_window(EGameWindow.wnd_settings, null, null);
		}

		public void on_button_help()
		{
				WindowManager.show_window(EGameWindow.wnd_help, null, null);
		}

		void	OnDestroy()
		{
				Player.onPlayerMoneyChanged -= OnPlayerMoneyChanged;
				Player.onCrystalsCountChanged -= OnGemsChanged;
				Player.onExtraMarksCountChanged -= OnExtraChanged;
		}
}
