/*
 * An enemy that starts at local (1100, 50) and crawls left at half of Velocity_. The first time it
 * reaches x ≤ 100 it climbs: it rises to y 150, waits 0.5 s, comes back down to y 50 and then
 * keeps crawling until x < 0, where it is destroyed. FixedUpdate chooses crawling or climbing each
 * step from Ismoveup, and PaxingObj_ and MoveupObj_ are swapped to match. Prop hits cost 2 life
 * and bullet hits cost 1, and at zero life it drops coins and is destroyed.
 */
using UnityEngine;

/// <summary>
/// 创建时间：. 2017-5-15
/// 功能：1号怪物
/// 修改记录：
/// </summary>
public class SnakeObj : ObstacleObj
{
    private bool Ismoveup = false;  //是否能够向上攀爬
    private float dtime = 0f;       //计时器
    private float time = 0f;
    private bool Isover = false;
    private float state_;
    private float moveTime_;
    private bool hasmove = false;   //是否已经移动到最后一级台阶

    private float moveUpVelo = 2f;  //向上攀爬速度

    public UISprite SprSnake_;	
    public UISpriteAnimation AnimSnake_;	
    public BoxCollider BoxCollider_;		
    public GameObject PaxingObj_;		
    public GameObject MoveupObj_;		
	
	void Start ()
    {
        this.transform.localPosition = new Vector3(1100f, 50f, 0f);
	}

    //更新攀爬状态
    void FixedUpdate()
    {
        // Isover makes this block run only once after the game ends.
        if (MainPlayer.It.IsGameOver && !Isover)
        {
            Role_.IsOver_ = false;

            Isover = true;
        }

        if (!Ismoveup)
        {
            MoveLeft();
        }
        else
        {
            MoveUp();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == Def.TagProp)
        {
            // With an ObsLife of 3, for example, two prop hits or one prop and one bullet bring it
            // to 0 or below.
            ObsLife -= 2;

            AnimPlay(other.transform.position);

            if (ObsLife <= 0)
            {
                CreateCoinBoom();
                if(gameObject != null)
                    GameObject.Destroy(gameObject);
            }
        }
        else if (other.tag == Def.TagBullet)
        {
            ObsLife--;
            AnimPlay(other.transform.position);

            if (ObsLife <= 0)
            {
                CreateCoinBoom();
                if (gameObject != null)
                    GameObject.Destroy(gameObject);
            }
        }
    }

    void MoveLeft()
    {
        // Time.deltaTime inside FixedUpdate returns the fixed step, so the speed per physics step
        // stays steady.
        float velo = -Velocity_ * Time.deltaTime * 0.5f;

        gameObject.transform.Translate(new Vector3(velo, 0f, 0f));

        // hasmove is set after the first climb, so later frames skip this check and the snake
        // crawls on to x < 0.
        if (!hasmove)
        {
            if (transform.localPosition.x <= 100f)
            {
                Ismoveup = true;
                PaxingObj_.SetActive(false);
                MoveupObj_.SetActive(true);
                // The return skips the off-screen check for this step.
                return;
            }
        }

        if (transform.localPosition.x < 0f)
        {
            GameObject.Destroy(this.gameObject);
        }

        
    }

    //向上攀爬三级台阶
    void MoveUp()
    {
        //训练向上爬速度
        float velo = moveUpVelo * Time.deltaTime;

        // state_ acts as a phase counter: 0 rises, 1 waits, 2 descends. It is never reset, and
        // hasmove keeps the climb from running a second time.
        if (state_ == 0f)
        {
            transform.Translate(new Vector3(0f, velo, 0f));

            if (transform.localPosition.y >= 150f)
            {
                state_ = 1f;
            }
        }
        else if (state_ == 1f)
        {
            // moveTime_ builds up across fixed steps until the 0.5 s pause is over.
            moveTime_ += Time.deltaTime;

            if (moveTime_ >= 0.5f)
            {
                state_ = 2f;
            }
        }
        else if (state_ == 2f)
        {
            transform.Translate(new Vector3(0f, -velo, 0f));

            // Once back at y 50, crawling resumes and the climbing visuals are swapped back to the
            // crawling ones.
            if (transform.localPosition.y <= 50f)
            {
                Ismoveup = false;
                hasmove = true;
                MoveupObj_.SetActive(false);
                PaxingObj_.SetActive(true);
            }
        }
    }
}
