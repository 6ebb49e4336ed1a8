// Stands in for the UI kit (NGUI): a sprite's name, a label's text and a scale tween; nothing is
// drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

public class UILabel : MonoBehaviour
{
    public string text;
}

public class TweenScale : MonoBehaviour
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    public float duration = 1;
    float factor;
    float direction;

    public void ResetToBeginning()
    {
        factor = 0;
        transform.localScale = from;
    }

    // Tweens the scale toward `to` (or back toward `from`) over the duration, frame by frame.
    public void Play(bool forward)
    {
        direction = forward ? 1 : -1;
    }

    void Update()
    {
        if (direction != 0)
        {
            factor = Mathf.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
            transform.localScale = Vector3.Lerp(from, to, factor);
            direction = factor % 1 == 0 ? 0 : direction;
        }
    }
}
