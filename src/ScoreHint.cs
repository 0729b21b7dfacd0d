/*
 * Animates a pooled floating score label. Init sets the text and position, then starts
 * HintFlyAnimation. Each frame the animation scales the label by sizeCurve and moves it toward a
 * point near the top-right screen corner along flySpeedCurve. It also blends the colour and fades
 * the alpha, then returns the label to ObjectPool once the normalised timer reaches 1.
 */
using System.Collections;
using UnityEngine;

public class ScoreHint : MonoBehaviour
{
    private TextMesh textMesh;
    private Transform tsm;
    /// <summary>
    /// 大小变化曲线。
    /// </summary>
    public AnimationCurve sizeCurve;
    /// <summary>
    /// 位置移动速度，也就是要展示动画总共多长时间。
    /// </summary>
    public float flySpeed = 0.5f;
    /// <summary>
    /// 位置移动曲线。
    /// </summary>
    public AnimationCurve flySpeedCurve;
    /// <summary>
    /// 动画是否结束。
    /// </summary>
    [HideInInspector]
    public bool isFinished = true;
    /// <summary>
    /// 用于渐变的颜色1。
    /// </summary>
    public Color color1;
    /// <summary>
    /// 用于渐变的颜色2。
    /// </summary>
    public Color color2;

    void Awake()
    {
        textMesh = GetComponent<TextMesh>();
        tsm = transform;
    }

    public void Init(string text, Vector3 position)
    {
        textMesh.text = text;
        tsm.position = position;
        StartCoroutine(HintFlyAnimation());
    }

    public IEnumerator HintFlyAnimation()
    {
        isFinished = false;
        float timer = 0;
        Vector3 startPos = tsm.position;
        Vector3 endPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.97f, Screen.height * 0.97f, 0));
        float s;
        do
        {
            // timer runs from 0 to 1 at flySpeed per second, so the animation lasts 1/flySpeed
            // seconds. For example, 0.5 gives 2 s.
            timer += Time.deltaTime * flySpeed;
            s = sizeCurve.Evaluate(timer);
            // Drops the first character and parses the rest. For example, "+10" gives 10 and an
            // exponent of 2, so s is squared. The remaining text must parse as a float, or
            // float.Parse throws.
            s = Mathf.Pow(s, float.Parse(textMesh.text.Substring(1)) * 0.2f);//大小随分数变化。
            tsm.localScale = new Vector3(s, s, s);
            tsm.position = Vector3.Lerp(startPos, endPos, flySpeedCurve.Evaluate(timer));
            // Color.Lerp clamps t, so an s of 1 or less gives color1 and an s of 2 or more gives
            // color2.
            textMesh.color = Color.Lerp(color1, color2, s - 1);
            Color c = textMesh.color;
            textMesh.color = new Color(c.r, c.g, c.b, 1 - flySpeedCurve.Evaluate(timer));//alpha值随位置曲线渐变。
            yield return new WaitForSeconds(0f);
            // The check runs after the yield, so the frame with timer at or above 1 is shown
            // before recycling, and setting isFinished ends the loop.
            if (timer >= 1)
            {
                isFinished = true;
                ObjectPool.Recycle(this);
            }
        } while (!isFinished);
    }
}
