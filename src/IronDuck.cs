/*
 * A duck that follows the inherited waypoint_ path, steering its heading toward the next waypoint
 * on each physics step. When its DuckLife falls to 1, it is stunned for one second with the
 * vertigo sprite prefix and then flies on. Reaching the end of the path resets the player's combo
 * and destroys the duck, and game over destroys it as well. Init runs on every OnEnable and resets
 * path progress and stun state.
 */
using UnityEngine;
using System.Collections;

public class IronDuck : DuckObj
{
    private enum TagType
    {
        Bullet = 0,
    }

    private const string flystr = "huiyazi_";
    private const string vertigostr = "huiyaziyun_";
    /// <summary>
    /// N_CurIndex_ counts the waypoints reached, and N_NextIndex_ is the current target, capped at
    /// the last index. With 5 waypoints the target goes 1, 2, 3, 4 and then stays at 4. Reaching it
    /// makes both indices 4, which marks the end of the path.
    /// </summary>
    private int N_CurIndex_ = 0;
    private int N_NextIndex_ = 1;

    private Vector3 NowDirection_ = new Vector3(-1.0f, 0.0f, 0.0f);
    public float SpeedState = 0.7f;
    public Transform Duck_;
    private bool isVertigo;
    private bool isOnVertigo;
    public UISpriteAnimation VertigoAnim;

    private void Start()
    {
    }

    private void OnEnable()
    {
        Init();
    }

    private void FixedUpdate()
    {
        // Unity delays Destroy until after the current update, so the rest of this step still
        // runs.
        if (MainPlayer.It.IsGameOver && gameObject)
        {
            Destroy(gameObject);
        }

        if (IsDead_)
            return;

        // The duck escaped by finishing its path, so the combo streak is broken.
        if (N_CurIndex_ == N_NextIndex_)
        {
            Debug.Log("combos: shutdown");
            MainPlayer.It.CombosNow = 0;
            if (GameUI.instance_)
            {
                GameUI.instance_.SetCombo();
            }
            Destroy(gameObject);
        }

        // isVertigo makes the stun happen only once per enable. isOnVertigo halts Fly until the
        // Vertigo coroutine clears it.
        if (!isVertigo && DuckLife == 1)
        {
            isVertigo = true;
            isOnVertigo = true;
            ChangeAnim();
            StartCoroutine("Vertigo");
        }

        if (!isOnVertigo)
        {
            Fly();
        }
    }

    void OnDestroy()
    {
        StopCoroutine("Vertigo");   
    }

    private void Init()
    {
        isOnVertigo = false;
        isVertigo = false;
        ChangeAnim();
        N_CurIndex_ = 0;
        N_NextIndex_ = 1;
        NowDirection_ = new Vector3(-1.0f, 0.0f, 0.0f);
        IsDead_ = false;
    }

    /// <summary>
    /// 飞
    /// </summary>
    private void Fly()
    {
        // With 3 or fewer waypoints the duck does not move.
        if (waypoint_.Count > 3)
        {
            DuckRotate();
            ChangePath();
        }
    }

    /// <summary>
    /// 换路线
    /// </summary>
    private void ChangePath()
    {
        float x1 = transform.localPosition.x - waypoint_[N_NextIndex_].x;
        float y1 = transform.localPosition.y - waypoint_[N_NextIndex_].y;
        float SqDistance = x1 * x1 + y1 * y1;
        // A waypoint counts as reached within 100 local units (squared 10000).
        float NewSqRadius = 100 * 100;
        if (SqDistance <= NewSqRadius)
        {
            N_CurIndex_++;
            if (N_NextIndex_ != waypoint_.Count - 1)
                N_NextIndex_++;
        }
    }

    //鸭子旋转
    private void DuckRotate()
    {
        float xNextRota = waypoint_[N_NextIndex_].x - transform.localPosition.x;
        float yNextRota = waypoint_[N_NextIndex_].y - transform.localPosition.y;

        Vector3 next = new Vector3(xNextRota, yNextRota, 0.0f);
        float angle = this.RotateAngle(NowDirection_, next);

        // Turns the heading by a fraction of the remaining angle each step instead of snapping to
        // it. For example, with a 90° angle, a 0.02 s step and F_FlySpeed_ of 1, it turns 3.6°. It
        // then moves along the heading, scaled by SpeedState.
        NowDirection_ = Quaternion.Euler(0.0f, 0.0f, angle * Time.deltaTime * 2 * F_FlySpeed_) * NowDirection_;
        transform.Translate(NowDirection_ * Time.deltaTime * F_FlySpeed_ * SpeedState);
        // Flips the sprite by swapping the whole rotation between 180 degrees about Y and identity,
        // only when the facing is wrong.
        if (NowDirection_.x > 0)
        {
            if (Duck_.localRotation.y < 0.9)
            {
                Duck_.localRotation = new Quaternion(0.0f, 1.0f, 0.0f, 0.0f);
            }
        }
        else
            if (NowDirection_.x < 0.0f)
            {
                if (Duck_.localRotation.y > 0.9)
                {
                    Duck_.localRotation = Quaternion.identity;
                }
            }
    }

    //旋转角度座计算
    private float RotateAngle(Vector3 from, Vector3 to)
    {
        // Vector3.Angle is unsigned, so the sign is found by rotating from by +ang about Z and
        // checking whether it lands on to within 0.01 per component. For example, from (-1,0) to
        // (0,1) gives 90°, but +90 maps (-1,0) to (0,-1), so the method returns -90, a clockwise
        // turn.
        float ang = Vector3.Angle(from, to);
        Vector3 tempto = Quaternion.Euler(0.0f, 0.0f, ang) * from;
        to = to.normalized;
        tempto = tempto.normalized;
        if (to.x - tempto.x >= -0.01f && to.x - tempto.x <= 0.01 && to.y - tempto.y >= -0.01f && to.y - tempto.y <= 0.01)
        {
            return ang;
        }
        else
        {
            return -ang;
        }
    }

    IEnumerator Vertigo()
    {
        // The stun lasts one second, then flying and the fly animation resume.
        yield return new WaitForSeconds(1.0f);
        isOnVertigo = false;
        ChangeAnim();
    }

    void ChangeAnim()
    {
        // The animation prefix is chosen solely from isOnVertigo, so calls must follow each change
        // of that flag.
        Debug.Log("changeanim 。。。。");
        if (isOnVertigo)
        {
            VertigoAnim.namePrefix = vertigostr;
        }
        else
        {
            VertigoAnim.namePrefix = flystr;
        }
    }


}
