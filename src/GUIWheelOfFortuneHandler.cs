/*
 * Runs one wheel-of-fortune spin. Start rolls a prize amount for each of the six WheelWin sectors
 * and passes them to WheelWinManager for the labels. WheelGo picks the winning sector first, then
 * tweens the wheel to that sector. OnRotationFinish waits briefly, then ShowResult credits the
 * prize to World.player and opens the result modal. OnClose hides the window once the modal
 * returns true. A static instance lets Replay re-arm the wheel and roll new amounts.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Scripting;

[Obfuscation(Exclude = true)]
public class GUIWheelOfFortuneHandler : MonoBehaviour {
		[SerializeField]
		WheelWinManager m_WinMngr;

		WheelWinExt m_ext_win;

		public Transform wheel;

		public FortuneWheelHandler wheelHandler;
		public WindowBase window;

		public Collider2D arrowCollider;

		public GameObject buttonPush;
		private float speed = 0f;
		private float oneWheel = 0f;

	public static float maxTime = 3f;

		private float currentWheelAngle = 0;
		/// <summary>
		/// IsActive is true from Awake until OnDestroy.
		/// </summary>
		public static bool IsActive;

		private WheelOfFortuneData wheelOfFortuneData;
    
		public static bool wheelIsStarted;

		private static GUIWheelOfFortuneHandler instance;

		private bool isReplay = false;

		private bool leftRotate = true;

		/// <summary>
		/// Start runs again here, so every replay rolls a fresh set of prize amounts.
		/// </summary>
		public static void Replay(){
				if(instance != null){
						instance.EnableButton(true);
						instance.isReplay = true;
						instance.wheelHandler._BoxCollider.enabled = true;

						instance.Start();
				}
		}

    Dictionary<string, object> result = new Dictionary<string, object>();
    Dictionary<WheelWin, int> win_dic = new Dictionary<WheelWin, int>();

    WheelWin rez = WheelWin.bonus;
    int wheel_purchase_bonus = 0;
		void Start()
		{
				OnGetWheelData (wheelOfFortuneData, null);

            // The dictionary is rebuilt before the Adds, so calling Start again from Replay does
            // not hit duplicate-key exceptions.
            win_dic = new Dictionary<WheelWin, int>();
            win_dic.Add(WheelWin.bonus, 30);
            win_dic.Add(WheelWin.wild, 30);
            win_dic.Add(WheelWin.scatter, 30);
            win_dic.Add(WheelWin.crystals, 10);
            
            // The integer Range returns 0 to 99, so 70 of 100 outcomes give discount.
            m_ext_win = UnityEngine.Random.Range(0, 100) < 70 ? WheelWinExt.discount : WheelWinExt.extra_pack ;
            int _win = 10;
            if(m_ext_win == WheelWinExt.discount)
            {
                // The integer Range returns 1 to 3, so a discount is 50, 100 or 150; an extra pack
                // stays at 10.
                _win = UnityEngine.Random.Range(1, 4) * 50;
            }
            win_dic.Add(WheelWin.magic_box, _win);

        float _bonus_coins = World.player.get_bonus_coins();
        // Each roll of 0, 1 or 2 scales the treasury by 0.5, 1 or 2. With 1000 bonus coins that is
        // 500, 1000 or 2000, truncated to int.
        int _roll = UnityEngine.Random.Range(0, 3);
        float _factor = 1.0f;
        if (_roll == 0)
            _factor = 0.5f;

        if (_roll == 2)
        {
            _factor = 2;
        }

        win_dic.Add(WheelWin.treasury, (int)(_bonus_coins * _factor));
        m_WinMngr.Init(win_dic, m_ext_win);
		}

		void Awake () {

				instance = this;


				wheelIsStarted = false;
				IsActive = true;

                wheelOfFortuneData = new WheelOfFortuneData();
                
		}

    void OnDestroy()
    {
        IsActive = false;
				wheelIsStarted = false;
				
    }

		private void OnGetWheelData(object sender, System.EventArgs e){
				// The this == null check catches a destroyed Unity component. On return the wheel
				// collider is left as it was.
				if(this == null || sender == null)
						return;
        wheelOfFortuneData = (WheelOfFortuneData)sender;

        wheelHandler._BoxCollider.enabled = true;
		}

		public void EnableButton(bool enable){
				buttonPush.GetComponent<BoxCollider>().enabled = enable;
		}

    float currentAngle = 0;
    internal void WheelGo()
    {
        WheelResult();

        EnableButton(false);
        wheelHandler._BoxCollider.enabled = false;

        currentAngle = wheel.localEulerAngles.z;

        // Two full turns plus 60 degrees per enum value, with up to 24 degrees of jitter. An enum
        // value of 2 lands between 816 and 864.
        float need_ang = 2 * 360 + (int)rez * 60f + UnityEngine.Random.Range(-24f, 24f);

        // The arrow collider is only enabled while the wheel spins, so the arrow reacts only then.
        arrowCollider.enabled = true;

        // The tween runs from the current angle with EaseOut over maxTime, and names SetValue as
        // its custom function.
        TweenValue tval = TweenValue.Begin(wheel.gameObject, maxTime, need_ang);
        tval.duration = maxTime;
        tval.from = currentAngle;
        tval.method = UITweener.Method.EaseOut;
        tval.target = transform;
        tval.customFunction = "SetValue";
        tval.eventReceiver = gameObject;

        tval.callWhenFinished = "OnRotationFinish";
    }

    /// <summary>
    /// Values 0 to 79 fall in five bands of 16 (crystals, treasury, bonus, wild, scatter), each
    /// 16%. Values 80 to 99 give magic_box, 20%. For example, 50 gives wild.
    /// </summary>
    WheelWin GetWinByChance(int val) {
			if (val < 16) {
				return WheelWin.crystals;
			} else if (val < 32) {
				return WheelWin.treasury;
			} else if (val < 48) {
				return WheelWin.bonus;
			} else if (val < 64) {
				return WheelWin.wild;
			} else if (val < 80) {
				return WheelWin.scatter;
			} else {
				return WheelWin.magic_box ;
			}
    }

    private void WheelResult()
    {
				rez = GetWinByChance (UnityEngine.Random.Range (0, 100));
    }

        void OnGetWheelResult(object sender, System.EventArgs e)
        {
				if(this == null || sender == null)
						return;
            
                if (!(sender is Dictionary<string,object> ))
                    return;

                // Only a Dictionary sender replaces result; anything else leaves the earlier one.
                result = (Dictionary<string, object>)sender;
            
        }

        void OnGoClick()
        {
            WheelGo();
        }

	private void SetValue(float val){
		wheel.localEulerAngles = new Vector3(0, 0, val);
	}

    [Obfuscation(Exclude = true)]
	void OnRotationFinish(){
		arrowCollider.enabled = false;

			// The tween has no target and only serves as a 0.8 second pause before ShowResult.
			TweenValue tw = TweenValue.Begin (gameObject, 0.8f, 10f);
			tw.target = null;
			tw.eventReceiver = gameObject;
			tw.callWhenFinished = "ShowResult";
    }

        [Obfuscation(Exclude = true)]
        void ShowResult() {
				bool success = true;
				if(result.ContainsKey("result") && result["result"] is bool){
						success = (bool)result["result"];	
				}

            if (Utils.debug)
                Debug.Log("RESULT = " + rez);

					Dictionary<string,string> param = new Dictionary<string, string>();
					// GetWinByChance returns only the six sectors that Start adds, so this lookup
					// finds a key once Start has run.
					var val = win_dic [rez];

				// The stored purchase bonus is cleared on the first spin but kept on replays.
				if(!isReplay)
            World.player.set_wheel_purchase_bonus(0);

						switch (rez) {
								case WheelWin.scatter:
										param.Add ("anim", "scatter");
										param.Add ("text", "+ " + val.ToString ());

										World.player.update_extra_scatter_count (val);

										break;
								case WheelWin.wild:
										param.Add ("anim", "wild");
										param.Add ("text", "+ " + val.ToString ());

										World.player.update_extra_wild_count (val);

										break;
								case WheelWin.bonus:
										param.Add ("anim", "bonus");
										World.player.update_extra_bonus_count (val);
										param.Add ("text", "+ " + val.ToString ());

										break;
								case WheelWin.crystals:
										param.Add ("texture", "wheel_crystal");
										param.Add ("text", "+ " + val.ToString());
										World.player.update_crystals_count (val);

										break;
								case WheelWin.treasury:
										param.Add ("texture", "wheel_gold");
										param.Add ("text", "+ " + val.ToString() + " " + Localization.instance.Get("lbl_coins"));
										World.player.update_monets (val);
						
										break;
								case WheelWin.magic_box:
										param.Add ("texture", "wheel_gift");
										param.Add ("text", WheelWinManager.GetWinText(val.ToString(), m_ext_win));
                // A discount is also kept in wheel_purchase_bonus so OnClose can apply it again.
                // An extra pack adds val to both the bonus and the wild counts.
                switch (m_ext_win)
                {
                    case WheelWinExt.discount:
                        wheel_purchase_bonus = val;
                        World.player.set_wheel_purchase_bonus(val);
                        break;
                    case WheelWinExt.extra_pack:
                        World.player.update_extra_bonus_count(val);
                        World.player.update_extra_wild_count(val);
                                        
                        break;
                }
										break;

						}

        WindowManager.show_modal_window(EGameWindow.wnd_win_wheel_fortune, param, OnClose) ;
        }

    void OnClose(WindowData sender)
    {
            // This is an unboxing cast, so a null or non-bool returnParametrs throws.
            if ((bool)sender.returnParametrs)
            {
                World.player.set_wheel_purchase_bonus(wheel_purchase_bonus);
                window.hide();
            }
    }

}
