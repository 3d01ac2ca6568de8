/*
 * Drives a bat obstacle that flies a fixed five-point path. FixedUpdate grows it from half to full
 * size, holds it still for three seconds at one point, and otherwise calls Fly. Fly steers a
 * heading vector toward the next point, moves along it and advances the point indices until the
 * last point is reached and the bat is destroyed. Prop and bullet triggers remove life, and at
 * zero the bat pays out coins and is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class BatObj : ObstacleObj
{
    private int N_CurIndex_;//当前路径号
    private int N_NextIndex_;//下一路径号
    List<WayPoint> waypoint_;//路线关键点
    private Vector3 NowDirection_;
    private bool IsOver_ = false;

    //第二个路径点停三秒
    private float time_;


    public Transform Bat_;




    // Use this for initialization
    void Start()
    {
        // The initial heading points left (-x), so the first turn is measured from there.
        NowDirection_ = new Vector3(-1, 0, 0);
        N_CurIndex_ = 0;
        N_NextIndex_ = 1;
        IsOver_ = false;
        float[,] F_Flypath_ = new float[,] { { 600f, 240f }, { 337f, 368f }, { 219f, 600f }, { 113f, 400f },
        { -138f, 340f } };
        waypoint_ = new List<WayPoint>();
        CreateOnePath(F_Flypath_);
        Debug.Log("way count:" + waypoint_.Count);
        // The bat begins on path point 0, matching N_CurIndex_ 0.
        transform.localPosition = new Vector3(F_Flypath_[0, 0], F_Flypath_[0, 1], 0);


        // Start runs after ObstracleMg has called SetID, so this fixed speed replaces the speed
        // read from the obstacle table.
        Velocity_ = 0.5f;
        time_ = 0f;
        transform.localScale = new Vector3(0.5f, 0.5f, 1);
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (MainPlayer.It.IsGameOver && !IsOver_)
        {
            // Runs once on game over, guarded by IsOver_; the bat keeps flying afterwards.
            Role_.IsOver_ = false;
            IsOver_ = true;
        }
        // N_CurIndex_ becomes 2 when the bat comes near path point 2 (219, 600). It hovers there,
        // without moving or scaling, until 3 seconds have built up.
        if (N_CurIndex_ == 2 && time_ < 3f)
        {
            time_ += Time.deltaTime;
            return;
        }
        if (transform.localScale.x < 1)
        {
            ChangeScale();
        }
        Fly();
    }

    void OnTriggerEnter(Collider other)
    {
        AudioManage.PlayEffect(AudioManage.SoundEffectType.attack_bianfu);
        //当碰到武器的时候
        if (other.tag == Def.TagProp)
        {
            // A prop costs 2 life and a bullet 1; the sound plays for any trigger, whatever its
            // tag.
            ObsLife -= 2;
            AnimPlay(other.transform.position);
            if (ObsLife <= 0)
            {
                //创建金币
                CreateCoinBoom();
                //删除
                if (this.gameObject != null)
                {
                    Destroy(this.gameObject);
                }

            }
        }
        else if (other.tag == Def.TagBullet)
        {
            ObsLife -= 1;
            AnimPlay(other.transform.position);
            if (ObsLife <= 0)
            {
                //创建金币
                CreateCoinBoom();
                //删除
                if (this.gameObject != null)
                {
                    Destroy(this.gameObject);
                }

            }
        }
    }

    //创建路径点
    private void CreateOnePath(float[,] F_Flypath_)
    {
        // Length of a 2D array counts all elements, so halving it gives the row count: 5 rows × 2
        // columns = 10, giving 5 waypoints.
        for (int i = 0; i < F_Flypath_.Length / 2; i++)
        {
            WayPoint s_Temp;
            s_Temp.x = F_Flypath_[i, 0];
            s_Temp.y = F_Flypath_[i, 1];
            waypoint_.Add(s_Temp);
        }
    }


    //逐渐放大
    private void ChangeScale()
    {
        float x1 = transform.localScale.x + Time.deltaTime * 0.3f;
        float y1 = transform.localScale.y + Time.deltaTime * 0.3f;
        if (x1 > 1f)
        {
            x1 = 1f;
            y1 = 1f;
        }
        transform.localScale = new Vector3(x1, y1, 1);
    }

    //移动位置算法
    void Fly()
    {
        if (waypoint_.Count == 0)
        {
            return;
        }
        DuckRotate();
        ChangePath();
    }

    //更换路径
    void ChangePath()
    {
        float fD_1 = transform.localPosition.x - waypoint_[N_NextIndex_].x;
        float fD_2 = transform.localPosition.y - waypoint_[N_NextIndex_].y;
        float dis = fD_1 * fD_1 + fD_2 * fD_2;
        // Both sides are squared, so the bat switches target within Velocity_ × 320 units: at 0.5
        // that is 160 units, compared as 25600.
        float fDis = Velocity_ * 320f * Velocity_ * 320f;
        if (dis <= fDis)
        {
            // Trace with 5 points: the indices go (0,1) → (1,2) → (2,3) → (3,4). At the last point
            // N_NextIndex_ stays 4 while N_CurIndex_ reaches 4, which ends the flight.
            ++N_CurIndex_;
            if (N_NextIndex_ != waypoint_.Count - 1)
            {
                ++N_NextIndex_;
            }

            if (N_CurIndex_ >= N_NextIndex_)
            {
                if (this.gameObject)
                {
                    IsOver_ = true;
                    Destroy(this.gameObject);
                    return;
                }
            }

        }
    }

    //精灵机方向
    void DuckRotate()
    {
        float fx = waypoint_[N_NextIndex_].x - transform.localPosition.x;
        float fy = waypoint_[N_NextIndex_].y - transform.localPosition.y;
        Vector3 v = new Vector3(fx, fy, 0);
        float fAngle1 = RotateAngle(NowDirection_, v);
        // The heading turns by only a fraction of the signed angle per step (angle × deltaTime × 2
        // × Velocity_), so the bat curves toward the point instead of snapping to it.
        NowDirection_ = Quaternion.Euler(0, 0, fAngle1 * Time.deltaTime * 2 * Velocity_) * NowDirection_;
        transform.Translate(NowDirection_ * Time.deltaTime * Velocity_);

        if (NowDirection_.x > 0)
        {
            if (Bat_.localRotation.y < 0.9)
            {
                // A rotation of (0,1,0,0) is 180° about Y, which mirrors the sprite to face right.
                // The 0.9 test sets it only when it is not already flipped.
                Bat_.localRotation = new Quaternion(0, 1, 0, 0);
            }
        }
        else if (NowDirection_.x < 0)
        {
            if (Bat_.localRotation.y > 0.9)
            {
                Bat_.localRotation = Quaternion.identity;
            }
        }
    }

    //返回夹角
    float RotateAngle(Vector3 from, Vector3 to)
    {
        // Vector3.Angle is unsigned, so from is rotated by +angle about Z and checked against to
        // to decide the sign. Example: from (-1,0), to (0,1): the angle is 90 and the rotation
        // gives (0,-1), no match, so −90 (clockwise) is returned.
        float angle1 = Vector3.Angle(from, to);
        Vector3 v2 = Quaternion.Euler(0, 0, angle1) * from;
        to = to.normalized;
        v2 = v2.normalized;
        if (to.x - v2.x >= -0.01 && to.x - v2.x <= 0.01 && to.y - v2.y >= -0.01 && to.y - v2.y <= 0.01)
        {
            return angle1;
        }

        return -angle1;
    }
}
