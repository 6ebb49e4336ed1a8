/*
 * Shows a combo counter while xzm is active and the count is above one, and zeroes the count
 * whenever xzm is inactive. In LateUpdate the visible counter's scale eases back toward the scale
 * saved in Awake, after xiuqiu enlarges it on each hit, and its label shows the count.
 */
using UnityEngine;

public class combo : MonoBehaviour {
    public int _combo;
    public Vector3 comboOriginScale;
    public GameObject comboo;
    public GameObject xzm;
    UILabel ul; 
    void Awake() {
        comboOriginScale = comboo.transform.localScale;
        ul = comboo.GetComponentInChildren<UILabel>();
    }

    void Update() {
        if (xzm.activeSelf)
        {
            if (_combo > 1)
            {
                comboo.SetActive(true);
            }
            else {
                comboo.SetActive(false);
            }
        }
        else {
            _combo = 0;
            comboo.SetActive(false);
        }

    }

    void LateUpdate() {
        if (comboo.activeSelf)
        {
            if (comboo.transform.localScale.x > comboOriginScale.x)
            {
                comboo.transform.localScale = Vector3.Lerp(comboo.transform.localScale, comboOriginScale, Time.deltaTime * 5);
            }
            ul.text = _combo.ToString();
        }
    }
}
