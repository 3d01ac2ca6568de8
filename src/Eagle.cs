/*
 * Runs an eagle attack. A shadow slides left and sets MainPlayer.It.IsZhua_ once its x drops below
 * 600. If the game is over while IsZhua_ is set, the claw moves toward the role; on reaching x 277
 * it plays the animation and after half a second clears Role_.IsOver_. If the shadow reaches -527
 * without game over, IsZhua_ is cleared and the eagle is destroyed.
 */
using UnityEngine;
using System.Collections;

public class Eagle : ObstacleObj
{
    enum Curstate
    {
        Down=0,
        Stop,
        Zhua,
        Out
    }

    public UISpriteAnimation Anim_;//龙卷风动画
    public Transform Yingzi_;//影子的
    public Transform Zhua_;

    private float time_;//时长
    private Vector3 DirectionDown_;//下降的方向
    private Vector3 DirectionOut_;//出去的方向

    private Curstate State_;

    private Vector3 Zhuapos_;

    // Use this for initialization
    void Start()
    {
        time_ = 0;
        State_ = Curstate.Down;
        DirectionDown_ = new Vector3(-1, -1, 0);
        DirectionOut_ = new Vector3(1, 1, 0);

        this.transform.localPosition = new Vector3();
        Zhua_.localPosition = new Vector3(663, 880, 0);
        Yingzi_.localPosition = new Vector3(1512, 80, 0);
        // Zhuapos_ keeps the claw's starting point, so the claw's step vector is measured from a
        // fixed origin.
        Zhuapos_ = new Vector3(663, 880, 0);
        MainPlayer.It.IsZhua_ = false;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Move();
    }

    private void Move()
    {

        if (MainPlayer.It.IsGameOver && MainPlayer.It.IsZhua_)
        {
            if (Zhua_.localPosition.x > 277)
            {

                if (Yingzi_.gameObject.activeSelf)
                {
                    Yingzi_.gameObject.SetActive(false);
                }
                float cx = Role_.transform.localPosition.x+480;
                float cy = Role_.transform.localPosition.y+320;

                float lcx = cx - Zhuapos_.x;
                float lcy = cy - Zhuapos_.y;

                // Each step adds half the fixed vector (target − start) per second. The claw
                // therefore moves at constant speed in a straight line rather than slowing near
                // the role.
                cx = Zhua_.localPosition.x + lcx * Time.deltaTime * 0.5f;
                cy = Zhua_.localPosition.y + lcy * Time.deltaTime * 0.5f;
                Zhua_.localPosition = new Vector3(cx, cy, 0);
            
                // Once x is at or below 277 the outer test fails, so the animation and the
                // coroutine start only once.
                if (Zhua_.localPosition.x <= 277)
                {
                    Anim_.enabled=true;
                    SqCoroutineExe.Execute(OnAnimEnd());
                }
            }
        }

        if ((Yingzi_.localPosition.x < 600) && !MainPlayer.It.IsZhua_)
        {
            MainPlayer.It.IsZhua_ = true;
        }

        // On game over the shadow stops, so IsZhua_ keeps its current value.
        if (MainPlayer.It.IsGameOver)
        {
            return;
        }

        if (Yingzi_.localPosition.x >= -527)
        {

            float x1 = Yingzi_.localPosition.x - Time.deltaTime * Velocity_ * 20;
            Yingzi_.localPosition = new Vector3(x1, Yingzi_.localPosition.y, 0);

            if (Yingzi_.localPosition.x<= -527)
            {
                MainPlayer.It.IsZhua_ = false;
                Destroy(this.gameObject);
            }
        }
    }

    IEnumerator OnAnimEnd()
    {

        yield return new WaitForSeconds(0.5f);
        Role_.IsOver_ = false;

    }
}
