/*
 * Animates a coin that first follows a parabolic arc for about one second and then homes in on the
 * Coin_ target. When it arrives, it replays the target's scale tween, writes the player's money
 * into CoinText_ and destroys itself. Start randomises the arc. FixedUpdate picks the phase from
 * the accumulated flytime: Move for the first second, then MoveToCoin.
 */
using System;
using UnityEngine;

public class CoinBoom : MonoBehaviour
{
    public TweenScale Coin_;
    public UILabel CoinText_;
    public float Gravity_ = 1.0f;
    public float time_ = 0.05f;
    public float hVelocity_ = 2f;

    private float StartDistance_;
    private bool IsMax_;
    private float Distance_;
    private float flySpeed_ = 1.5f;
    private float flytime;

    // Use this for initialization
    void Start()
    {
        time_ = UnityEngine.Random.Range(0.2f, 0.6f);
        Gravity_ = UnityEngine.Random.Range(0.2f,1.0f);
        hVelocity_ = UnityEngine.Random.Range(0.2f, 0.9f);

        // StartDistance_ is the apex height of the arc. It is chosen so that StartDistance_ minus
        // Gravity_*time_² equals the current y at the start of Move. For example, with y = 0,
        // Gravity_ = 0.5 and time_ = 0.4, it is 0.08.
        StartDistance_ = this.transform.position.y + Gravity_ * time_ * time_;
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Unity's Time.deltaTime returns the fixed step, so flytime advances
        // in physics ticks.
        flytime += Time.deltaTime;
        if (flytime <= 1.0f)
        {
            Move();
        }
        else
        {
            MoveToCoin();
        }
    }

    void Move()
    {
        float x = transform.position.x + hVelocity_ * Time.deltaTime;
        float y = 0;

        // While rising, time_ counts down to zero, which is the apex. After that it counts back
        // up, so the fall mirrors the rise.
        if (!IsMax_)
        {
            time_ -= Time.deltaTime;
            Distance_ = Gravity_ * time_ * time_;
            y = StartDistance_ - Distance_;
            if (time_ <= 0.0f)
                IsMax_ = true;
        }
        else
        {
            time_ += Time.deltaTime;
            Distance_ = Gravity_ * time_ * time_;
            y = StartDistance_ - Distance_;
        }

        transform.position = new Vector3(x, y, 0);
    }

    void MoveToCoin()
    {
        float xOffset = Coin_.transform.position.x - this.transform.position.x;
        float yOffset = Coin_.transform.position.y - this.transform.position.y;
        Vector3 Dir = new Vector3(xOffset, yOffset, 0.0f);
        Dir.Normalize();
        this.transform.Translate(Dir * Time.deltaTime * flySpeed_);
        Vector3 JuliV = this.transform.position - Coin_.transform.position;
        // Squared planar distance, so the 0.01 threshold below means arrival within 0.1 units.
        float JuliA = JuliV.x * JuliV.x + JuliV.y * JuliV.y;

        if (JuliA <= 0.01f)
        {
            Debug.Log("销毁气泡了。。。。。");
            Coin_.ResetToBeginning();
            Coin_.PlayForward();
            CoinText_.text = MainPlayer.It.PlayerMoney.ToString();

            Destroy(gameObject);
        }
    }
}
