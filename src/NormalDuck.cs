/*
 * A plain duck that follows the inherited waypoint_ path. Each physics step it steers toward the
 * next waypoint, moves forward, and advances its target once within 100 units. When the final
 * waypoint is reached it resets the player's combo to zero and destroys itself. It also destroys
 * itself while the game is over, and IsDead_ freezes it. Init runs on each OnEnable, restarting
 * path progress and facing it left.
 */
using UnityEngine;

public class NormalDuck : DuckObj
{
    private enum TagType
    {
        Bullet = 0,
    }

    /// <summary>
    /// The duck has finished its path when the count of reached waypoints (N_CurIndex_) catches up
    /// with the target index. The target stops advancing at the last index.
    /// </summary>
    private int N_CurIndex_ = 0;
    private int N_NextIndex_ = 1;

    private Vector3 NowDirection_ = new Vector3(-1.0f, 0.0f, 0.0f);
    public float SpeedState = 0.7f;
    public Transform Duck_;

    private void Start()
    {
    }

    private void OnEnable()
    {
        Init();
    }

    private void FixedUpdate()
    {
        if (MainPlayer.It.IsGameOver && gameObject)
        {
            Destroy(gameObject);
        }

        // A killed duck stops steering here.
        if (IsDead_)
            return;

        // Finishing the path counts as an escape, which breaks the combo.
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

        Fly();
    }

    private void Init()
    {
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
        // More than 3 waypoints are needed for the duck to move at all.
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
        // Reached when within 100 units. For example, an offset of (60, 80) gives 3600 + 6400 =
        // 10000, which counts as reached.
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

        // The turn per step is angle × dt × 2 × F_FlySpeed_ degrees. For example, 45° × 0.02 × 2 ×
        // 1.5 is 2.7°, so the heading eases toward the target.
        NowDirection_ = Quaternion.Euler(0.0f, 0.0f, angle * Time.deltaTime * 2 * F_FlySpeed_) * NowDirection_;
        transform.Translate(NowDirection_ * Time.deltaTime * F_FlySpeed_ * SpeedState);
        // Quaternion(0,1,0,0) is a 180° turn about Y. Its y component, checked against 0.9, tells
        // which of the two rotations is set. A heading with x exactly 0 keeps the current facing.
        if (NowDirection_.x > 0)
        {
            if (Duck_.localRotation.y < 0.9)
            {
                Duck_.localRotation = new Quaternion(0.0f,1.0f,0.0f, 0.0f);
            }
        }
        else
        if (NowDirection_.x < 0.0f)
        {
            if (Duck_.localRotation.y >0.9)
            {
                Duck_.localRotation = Quaternion.identity;
            }
        }
    }

    //旋转角度座计算
    private float RotateAngle(Vector3 from, Vector3 to)
    {
        // Positive when rotating from by +ang about Z reproduces to within 0.01 per component,
        // which means a counterclockwise turn. Otherwise the angle is returned negated.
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


}
