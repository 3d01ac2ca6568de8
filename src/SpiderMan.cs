/*
 * Moves a hanging spider through four states in FixedUpdate: it drops from its start height and
 * pauses, bounces on a spring, swings, then climbs back and destroys itself. MoveState_ picks the
 * step method, and each method moves the object and changes MoveState_ once its own condition is
 * met. When the player's game ends, Role_.IsOver_ is cleared once and the movement carries on.
 */
using UnityEngine;

/// <summary>
/// 创建时间：2017-5-14
/// 功能：2号怪物
/// 修改记录：
/// </summary>
public class SpiderMan : ObstacleObj
{
    private int State_ = 0;     //晃动状态
    private int MoveState_ = 0; //移动状态

    private float velo_ = 0.5f; //晃动速度
    private float AngleVelo_ = 0;
    private float Angle_ = 0;       //当前角度
    private float time_ = 0f;

    private float Shaketime_ = 0;

    public UISprite Spider_;    //Sprite对象
    private bool Isover_ = false;
    private float DownVelo_ = 100f;     //蜘蛛下降\上升速度

    private float Gravity_ = 500f;      //重力
    private float V_ = 0;               //配合重力用来计算蜘蛛的速度
    private float Downtime_ = 0f;       //用来计算蜘蛛下降停留时间
    private int Count_ = 0;             //用来计算蜘蛛弹簧运动次数

	void Start ()
    {
        State_ = 1;
        MoveState_ = 1;
        Angle_ = 0f;
        time_ = 0.5f;
        AngleVelo_ = -time_ * time_ * 50f;      //初始化角速度

        // The start height 945 is also the height at which MoveUp destroys the spider.
        transform.localPosition = new Vector3(114f, 945f, 0f);
        Isover_ = false;
	}
	
	void FixedUpdate ()
    {
        //玩家状态是失败。Obstacle状态变成胜利
        if(MainPlayer.It.IsGameOver && !Isover_)
        {
            Role_.IsOver_ = false;  //让Role进入胜利动画

            Isover_ = true;
        }

        //根据蜘蛛状态选择调用不同函数达到运动
        if (MoveState_ == 1)
        {
            MoveDown();
        }
        else if (MoveState_ == 2)
        {
            Spring();
        }
        else if (MoveState_ == 3)
        {
            Shake();
            Shaketime_ += Time.deltaTime;
        }
        else if (MoveState_ == 4)
        {
            MoveUp();
        }
    }

    //蜘蛛降落
    void MoveDown()
    {
        // At 100 units per second the drop from 945 to below 900 takes about 0.45 s, followed by a
        // 2 s pause before the spring starts.
        if (transform.localPosition.y >= 900f)
        {
            float y = transform.localPosition.y - Time.deltaTime * DownVelo_;

            transform.localPosition = new Vector3(transform.localPosition.x, y, 0f);
        }
        else
        {
            Downtime_ += Time.deltaTime;

            if (Downtime_ >= 2f)
            {
                MoveState_ = 2;
            }
        }
    }

    //蜘蛛弹簧形式移动
    void Spring()
    {
        //如果Count是偶数蜘蛛下降
        if (Count_ % 2 == 0)
        {
            float vlast = V_;
            V_ += Gravity_ * Time.deltaTime;

            float dis = (vlast + V_) / 2 * Time.deltaTime;

            float y = transform.localPosition.y - dis;

            transform.localPosition = new Vector3(transform.localPosition.x, y, 0f);

            if (transform.localPosition.y <= 680f)
            {
                Count_++;
                Downtime_ = 0;

                // Count_ goes up at each landing and at each rebound top, so it reaches 7 on the
                // fourth landing, after three rebounds.
                if (Count_ >= 7)
                {
                    MoveState_ = 3;
                }
            }
        }
        else
        {
            float vlast = V_;
            V_ -= Gravity_ * 3 * Time.deltaTime;

            float dis = (vlast + V_) / 2 * Time.deltaTime;

            float y = transform.localPosition.y + dis;

            transform.localPosition = new Vector3(transform.localPosition.x, y, 0f);

            if (V_ <= 0f)
            {
                Downtime_ = 0;
                Count_++;
            }
        }
    }

    //蜘蛛摇摆穿过蜘蛛后，蜘蛛向上飞出屏幕
    void MoveUp()
    {
        float y = transform.localPosition.y + Time.deltaTime * DownVelo_;

        transform.localPosition = new Vector3(transform.localPosition.x, y, 0f);

        if(transform.localPosition.y >= 945f)
        {
            if (gameObject)
            {
                GameObject.Destroy(gameObject);
            }
        }
    }

    //蜘蛛摇摆
    void Shake()
    {
        // time_ moves between 0.5 and 0, which gives rotation steps of up to 0.25 degrees per
        // fixed update. States 4 and 1 turn one way and states 2 and 3 the other, half a second
        // each.
        if(State_ == 1)
        {
            time_ -= Time.deltaTime;
            AngleVelo_ = -time_ * velo_;

            if(time_ <= 0f)
            {
                time_ = 0f;
                State_ = 2;
            }
        }
        else if(State_ == 2)
        {
            time_ += Time.deltaTime;
            AngleVelo_ = time_ * velo_;

            if(time_ >= 0.5f)
            {
                time_ = 0.5f;
                State_ = 3;
            }
        }
        else if(State_ == 3)
        {
            time_ -= Time.deltaTime;
            AngleVelo_ = time_ * velo_;

            if(time_ <= 0f)
            {
                time_ = 0f;
                State_ = 4;
            }

            // This exit is checked only in state 3, so after 3 s the spider stops mid-swing and
            // MoveUp keeps that tilt.
            if(Shaketime_ >= 3f)
            {
                MoveState_ = 4;
            }
        }
        else if(State_ == 4)
        {
            time_ += Time.deltaTime;
            AngleVelo_ = -time_ * velo_;

            if(time_ >= 0.5f)
            {
                time_ = 0.5f;
                State_ = 1;
            }
        }

        transform.Rotate(new Vector3(0f, 0f, AngleVelo_));
    }
}
