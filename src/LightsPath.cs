/*
 * On Start, places amount copies of prelight under the same parent, spaced dis apart along
 * diraction from this object's position. The copies alternate mat1 and mat2.
 */
using UnityEngine;

public class LightsPath : MonoBehaviour {
    public GameObject prelight;
    public float dis;
    public int amount;
    public Vector2 diraction;
    public Material mat1, mat2;

    bool  isTweenOne = true ;
    void Start() {
        GameObject lastLight = null;
        for (int i = 0; i < amount; i++) {
            lastLight = Instantiate(prelight);
            lastLight.transform.parent = transform.parent;
            lastLight.transform.localScale = Vector3.one;
            // The first copy sits on this object's position. dis 10 with diraction (1,0) gives x
            // offsets 0, 10, 20. diraction is not normalized, so its length scales the spacing.
            lastLight.transform.localPosition = transform.localPosition + new Vector3(dis * i * diraction.x, dis * i * diraction.y);
            lastLight.GetComponentInChildren<UITexture>().material = isTweenOne ? mat1 : mat2;
            isTweenOne = !isTweenOne;
        }
    }
}
