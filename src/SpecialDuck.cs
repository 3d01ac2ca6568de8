/*
 * A waypoint duck that pauses once on its route. Right after reaching waypoint index 1, it stops
 * flying for two seconds while the Taunt coroutine runs, then resumes. It otherwise steers toward
 * each next waypoint in turn, and on reaching the final one it resets the combo and destroys
 * itself. Game over and IsDead_ stop it as well. Init on every OnEnable resets the path and allows
 * the pause again.
 */
using UnityEngine;
using System.Collections;

public class SpecialDuck : DuckObj
{
    private enum TagType
    {
        Bullet = 0,
    }

    private int N_CurIndex_ = 0;
    private int N_NextIndex_ = 1;

    private Vector3 NowDirection_ = new Vector3(-1.0f, 0.0f, 0.0f);
    public float SpeedState = 0.7f;
    public Transform Duck_;
    private bool Ispause;
    private bool HasTaunt;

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

        if (IsDead_)
            return;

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

        // N_CurIndex_ becomes 1 as soon as the first target waypoint is reached, and HasTaunt
        // keeps the pause to one per enable.
        if (!HasTaunt && N_CurIndex_ == 1)
        {
            StartCoroutine("Taunt");
            // While paused Fly is skipped, so ChangePath cannot advance and N_CurIndex_ stays at
            // 1. HasTaunt is what prevents the pause from restarting.
            Ispause = true;
            HasTaunt = true;
        }

        if (!Ispause)
        {
            Fly();
        }
    }

    private void Init()
    {
        Ispause = false;
        HasTaunt = false;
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
        // Fewer than 4 waypoints leave the duck in place.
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
        // A squared radius, so waypoints count as reached within 100 units.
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

        // The heading rotates by the signed angle × dt × 2 × F_FlySpeed_ degrees per step, so
        // faster ducks turn faster too. They then travel along it at F_FlySpeed_ × SpeedState.
        NowDirection_ = Quaternion.Euler(0.0f, 0.0f, angle * Time.deltaTime * 2 * F_FlySpeed_) * NowDirection_;
        transform.Translate(NowDirection_ * Time.deltaTime * F_FlySpeed_ * SpeedState);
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
        // Sign check: if rotating from by +ang about Z lands on to within 0.01, the turn is
        // counterclockwise. Otherwise the angle is returned as negative.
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

    IEnumerator Taunt()
    {
        // After two seconds, Ispause is cleared and Fly runs again on the next step.
        yield return new WaitForSeconds(2.0f);
        Ispause = false;
    }
}
