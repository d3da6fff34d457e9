// Stand-in for NGUI, the UI kit (global namespace, as the game uses it): a small working
// replacement of the members the game calls. Widgets hold their state as data, tweens reach
// their end at once, the typewriter types in game time and tells onFinished when done.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100, height = 100;
    public float alpha { get => color.a; set => color.a = value; }
    // Sizes the widget to its art; the placeholder art has no size of its own.
    public void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName = "";
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UIAtlas : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class EventDelegate
{
    public class Parameter
    {
        public object value;
        public Type expectedType;
    }

    readonly MonoBehaviour target;
    readonly MethodInfo method;
    public Parameter[] parameters { get; }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        method = target.GetType().GetMethods().First(m => m.Name == methodName);
        parameters = method.GetParameters().Select(p => new Parameter { expectedType = p.ParameterType }).ToArray();
    }

    public bool Execute()
    {
        method.Invoke(target, parameters.Select(p => p.value).ToArray());
        return true;
    }

    public static void Add(List<EventDelegate> list, EventDelegate del) => list.Add(del);

    public static void Execute(List<EventDelegate> list)
    {
        foreach (var del in list.ToList()) del.Execute();
    }
}

public abstract class UITweener : MonoBehaviour
{
    // Starts the tween over; this stand-in shows its end state at once.
    public void ResetToBeginning() => Sample(1f);
    protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    protected override void Sample(float factor)
    {
        var widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = from + (to - from) * factor;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float factor) => transform.localPosition = from + (to - from) * factor;
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);
    protected override void Sample(float factor) => transform.localScale = from + (to - from) * factor;
}

public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float mStart = -1f;

    public bool isActive => mStart >= 0f;

    public void ResetToBeginning() => mStart = Time.time;

    void Update()
    {
        if (isActive && (Time.time - mStart) * charsPerSecond >= GetComponent<UILabel>().text.Length)
            Finish();
    }

    public void Finish()
    {
        if (!isActive) return;
        mStart = -1f;
        EventDelegate.Execute(onFinished);
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f, cellHeight = 200f;
    public int maxPerLine = 0;

    // Lays the active children out in cells, row by row.
    public void Reposition()
    {
        int i = 0;
        for (int c = 0; c < transform.childCount; c++)
        {
            var child = transform.GetChild(c);
            if (!child.gameObject.activeSelf) continue;
            int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
            child.localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0);
            i++;
        }
    }
}

public class UIPanel : MonoBehaviour
{
    public float clipX, clipY, clipWidth, clipHeight;
    public void SetRect(float x, float y, float width, float height)
    {
        clipX = x; clipY = y; clipWidth = width; clipHeight = height;
    }
}

public class UISlider : MonoBehaviour
{
    public float value;
}
