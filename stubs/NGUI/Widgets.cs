// NGUI stand-in (plain replacement for the NGUI kit; see README).
using UnityEngine;

/// <summary>Text shown by a label; nothing is drawn.</summary>
public class UILabel : MonoBehaviour
{
    public string text = "";
}

/// <summary>Names the atlas sprite to show; fillAmount is the filled part (0..1).</summary>
public class UISprite : MonoBehaviour
{
    public string spriteName;
    public float fillAmount = 1f;
}

/// <summary>Anchoring is done by the layout of the real kit; here it is only a marker.</summary>
public class UIAnchor : MonoBehaviour
{
}

public class UIScrollBar : MonoBehaviour
{
    public float value;
    public float barSize = 1f;
}

/// <summary>ResetPosition moves the view back to the localPosition it had at Awake.</summary>
public class UIScrollView : MonoBehaviour
{
    public bool smoothDragStart = true;

    private Vector3 startPosition_;
    private bool hasStart_;

    void Awake()
    {
        startPosition_ = transform.localPosition;
        hasStart_ = true;
    }

    public void ResetPosition()
    {
        if (hasStart_)
        {
            transform.localPosition = startPosition_;
        }
    }
}

/// <summary>
/// Reposition puts the active children, in child order, one cell apart: along +x when
/// horizontal, along -y when vertical.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public bool animateSmoothly;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public Arrangement arrangement = Arrangement.Horizontal;

    public void Reposition()
    {
        int slot = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }

            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(slot * cellWidth, 0f, 0f)
                : new Vector3(0f, -slot * cellHeight, 0f);
            slot++;
        }
    }
}

/// <summary>
/// While enabled, steps the UISprite on the same object through namePrefix + "1" ..
/// namePrefix + frameCount at framesPerSecond. Without loop it stays on the last frame and
/// isPlaying turns false.
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
    public string namePrefix = "";
    public bool loop = true;
    public int framesPerSecond = 10;
    public int frameCount = 4;

    private int frame_;
    private float elapsed_;

    public bool isPlaying { get; private set; } = true;

    public void ResetToBeginning()
    {
        frame_ = 0;
        elapsed_ = 0f;
        isPlaying = true;
        ShowFrame();
    }

    void Update()
    {
        if (!isPlaying || frameCount <= 0)
        {
            return;
        }

        elapsed_ += Time.deltaTime;
        float frameTime = framesPerSecond > 0 ? 1f / framesPerSecond : float.MaxValue;
        while (elapsed_ >= frameTime)
        {
            elapsed_ -= frameTime;
            if (frame_ + 1 < frameCount)
            {
                frame_++;
            }
            else if (loop)
            {
                frame_ = 0;
            }
            else
            {
                // The last frame has had its time: stay on it.
                isPlaying = false;
                return;
            }
        }

        // Set every frame, so a namePrefix changed mid-play shows at once.
        ShowFrame();
    }

    private void ShowFrame()
    {
        UISprite sprite = gameObject.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = namePrefix + (frame_ + 1);
        }
    }
}
