/*
 * Tilts the arrow to follow a wheel collider while the two overlap, and snaps it back when they
 * separate. It only tilts while the other collider is at or left of the arrow on screen. On exit
 * it plays a click and tweens the arrow from -42 degrees back to upright.
 */
using UnityEngine;
using System.Reflection;
using UnityEngine.Scripting;

[Obfuscation(Exclude = true)]
public class FortuneArrowHandler : MonoBehaviour {

    internal bool isTrigged = false;
    void OnTriggerStay2D(Collider2D other)
    {
        isTrigged = true;

        Vector3 pin = UICamera.currentCamera.WorldToScreenPoint(this.transform.position);
        Vector3 pwheel = UICamera.currentCamera.WorldToScreenPoint(other.transform.position);
        if (pwheel.x <= pin.x)
        {
            float angle = Vector2.Angle(Vector3.down, (other.transform.position - transform.position).normalized);

            // Vector2.Angle is unsigned (0 to 180), so negating it always tilts the arrow the same
            // way around z.
            transform.localEulerAngles = new Vector3(0, 0, -angle);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        isTrigged = false;
        SoundManager.PlayFX("wheel_click", true, 0.94f, 1.0f);
        TweenRotation tw= TweenRotation.Begin(gameObject, 0.1f, Quaternion.identity);
        tw.from = new Vector3(0, 0, -42);
    }
}
