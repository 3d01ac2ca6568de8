/*
 * Runs a squirrel obstacle that rises, schedules five pine cones one second apart, waits two
 * seconds, then sinks to y -70 and destroys itself. FixedUpdate dispatches on State_; the None
 * state does nothing while the WaitDown coroutine counts down. Hits from props and bullets drain
 * ObsLife and can destroy it early.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 创建时间：201７-5-15
/// 功能：３号怪物
/// 修改记录：
/// </summary>
public class SquirrelObj : ObstacleObj
{
    public UISpriteAnimation Anim_;

    enum State
    {
        Up,
        Cast,
        None,
        Down,
    }

    private State State_;       //状态
    private float time_;        //计时器
    public PineCone PineCone_;  //松果对象
    private int count_;         //松果次数

    private float dtime_;

    private bool Isover = false;
    /// <summary>
    /// Holds one entry per throw, used in order; its length matches the five throws CastPineCone
    /// makes.
    /// </summary>
    private int[] Gravity_ = new int[] {  5,100,200,350,400}; 	//重力数值

	void Start ()
    {
        this.transform.localPosition = new Vector3(450f, 18f, 0f);
        State_ = State.Up;
        time_ = 2f;
        count_ = 0;
        dtime_ = 0f;
    }
	
	void FixedUpdate ()
    {
        if(MainPlayer.It.IsGameOver && !Isover)
        {
            Role_.IsOver_ = false;

            Anim_.namePrefix = "songshu_xiao_";
            Anim_.loop = true;
            Anim_.ResetToBeginning();

            Isover = true;
            // Only the step that starts the victory animation is skipped; later steps pass the
            // check and continue the state machine.
            return;
        }

        if (State_ == State.Up)
        {
            MoveUp();
        }
        else if (State_ == State.Cast)
        {
            CastPineCone();
        }
        else if (State_ == State.Down)
        {
            MoveDown();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // A prop costs two life and a bullet costs one.
        if (other.tag == Def.TagProp)
        {
            ObsLife -= 2;

            AnimPlay(other.transform.position);

            if (ObsLife <= 0)
            {
                CreateCoinBoom();
                if (gameObject != null)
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

    //上升
    void MoveUp()
    {
        // Rising 80 units at 160 per second takes half a second.
        float y = transform.localPosition.y + Time.deltaTime * 160f;

        transform.localPosition = new Vector3(transform.localPosition.x, y, 0f);

        if (transform.localPosition.y >= 98f)
        {
            State_ = State.Cast;
        }
    }

    //下降
    void MoveDown()
    {
        // The sink from 98 to -70 at 63 per second takes about 2.7 s.
        float y = transform.localPosition.y - Time.deltaTime * 63f;

        transform.localPosition = new Vector3(transform.localPosition.x, y, 0f);

        if (transform.localPosition.y <= -70f)
        {
            if (gameObject)
                GameObject.Destroy(gameObject);
        }
    }

    //松果投放
    void CastPineCone()
    {
        time_ += Time.deltaTime; 

        // time_ starts at 2, so the first cone is thrown on the first Cast step and the rest
        // follow one second apart.
        if (time_ >= 1f)
        {
            if(count_ == 0)
                Anim_.enabled = true;
            else
            {
                Anim_.ResetToBeginning();
            }

            count_++;

            // count_ is raised first, so throws one to five read Gravity_[0] to Gravity_[4]. The
            // cone appears 0.4 s later, and not at all if the squirrel is destroyed before then.
            StartCoroutine(WaitCreate(Gravity_[count_ - 1]));

            if (count_ >= 5)
            {
                count_ = 0;
                State_ = State.None;

                SqCoroutineExe.Execute(WaitDown());
            }

            time_ = 0f;
        }
    }

    //实例化松果对象
    void CreatePine(float gravity)
    {
        if (null == PineCone_)
            return;

        PineCone pinecone = GameObject.Instantiate(PineCone_) as PineCone;

        pinecone.transform.parent = this.transform;
        pinecone.transform.localScale = new Vector3(1f, 1f, 1f);

        pinecone.SetGravity(gravity);

        pinecone.gameObject.SetActive(true);
    }

    IEnumerator WaitCreate(float gravity)
    {
        yield return new WaitForSeconds(0.4f);
        CreatePine(gravity);
    }

    IEnumerator WaitDown()
    {
        yield return new WaitForSeconds(2f);
        State_ = State.Down;
    }
}
