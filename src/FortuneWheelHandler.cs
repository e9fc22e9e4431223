/*
 * Lets the player turn the wheel by dragging it, then hands the spin to GUIFortuneHandler.WheelGo
 * when the press ends. Awake caches the BoxCollider, which GUIWheelOfFortuneHandler switches on
 * and off around each spin. Drags only rotate the wheel between a press and its release.
 */
using UnityEngine;
using System.Reflection;
using UnityEngine.Scripting;

[Obfuscation(Exclude = true)]
public class FortuneWheelHandler : MonoBehaviour
{
		public GUIWheelOfFortuneHandler GUIFortuneHandler;
		private bool _rotateProcess = false;
		private float startAngle;

		internal BoxCollider _BoxCollider;
		float deltaTime;

		private bool rotateProcess{
				get{return _rotateProcess;}
				set{ 
						_rotateProcess = value;
				}
		}

    float angl;

    void Awake()
    {
        _BoxCollider = transform.GetComponent<BoxCollider>();
        _BoxCollider.isTrigger = false;

        angl = transform.localEulerAngles.z;
    }

    // NGUI's press on the wheel: the drag turns it from startAngle, the release spins it.
    void OnPress(bool pressed)
    {
        rotateProcess = pressed;
        if (pressed)
            startAngle = transform.localEulerAngles.z;
        else
            GUIFortuneHandler.WheelGo();
    }

    [Obfuscation(Exclude = true)]
    void OnDrag(Vector2 delta)
		{
				if(!rotateProcess)
				    return;

        // The touch is converted to world space and divided by a fixed factor so it can be
        // compared with the wheel's localPosition; touches whose scaled y is below zero are
        // ignored.
        Vector3 targetPoint = UICamera.currentCamera.ScreenToWorldPoint (UICamera.currentTouch.pos) / 0.004166667f;
				if (targetPoint.y < 0)
						return;

        leftRotate = delta.x < 0;
				// The angle to the right axis is unsigned, so the next line picks the side: a
				// touch above the wheel subtracts it from startAngle and a touch below adds it.
				float angle = Vector2.Angle (Vector3.right, (transform.localPosition - targetPoint).normalized);
				Vector3 eul = transform.localEulerAngles;
				eul.z = targetPoint.y > transform.localPosition.y ? startAngle - angle : startAngle + angle;
				transform.localEulerAngles = eul;
		}

    [Obfuscation(Exclude = true)]
    public bool leftRotate = false;
}
