/*
 * Animates one reel of the lucky wheel. Begin clears the last result and unlocks Update, which
 * scrolls the reel down and wraps it to the top, counting wraps. After more than ten wraps it
 * stops and builds three sprites under childParent_: the prize from the static WhoWin_ with its
 * neighbours, or a random sprite when there is no prize. Because WhoWin_ is static, every reel
 * shows the same prize.
 */
using UnityEngine;

public class LuckyMachine : SqComponent
{
    
    public UISprite[] Spr_Prop_;
    //手机旋转速度
    private float Speed_ = 10000f;
    //滚动速度
    private float SpeedFlag_;
    //转到最后应该的物体
    public static int WhoWin_;
    //是否停止
    private bool IsOver = true;

    //记录初始x坐标
    float x;
    float z;
    //旋转圈数
    private int Circle;

    public GameObject childParent_;

    UISprite winObj;
    UISprite winObjBefore;
    UISprite winObjAfter;
    
    
    // Use this for initialization
    void Start()
    {
        // Records the base x and the childParent_ z, which Init and every wrap reuse.
        x = this.transform.localPosition.x;
        z = childParent_.transform.localPosition.z;
        Init();
    }

    //初始化
    void Init()
    {
        // Init also destroys the three sprites from the previous stop, so each spin starts with an
        // empty strip.
        childParent_.transform.localPosition = new Vector3(x, 1315, z);
        Circle = 0;
        IsOver = true;
        if (winObj != null)
        {
            Destroy(winObj.gameObject);
        }
        if (winObjBefore != null)
        {
            Destroy(winObjBefore.gameObject);
        }
        if (winObjAfter != null)
        {
            Destroy(winObjAfter.gameObject);
        }
    }

    //开始
    public void Begin()
    {
        Init();
        IsOver = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsOver)
        {
            GoSpin();
        }
    }

    //旋转
    public void GoSpin()
    {

        // The reel falls by deltaTime × Speed_ × 0.35, which is 3500 units per second at the
        // default speed.
        Vector3 thisPosition = this.gameObject.transform.localPosition;

        //这里数太大会出问题
        thisPosition = new Vector3(thisPosition.x, thisPosition.y - Time.deltaTime * Speed_ * 0.35f, 0);

        //如果超过边界就怎回到原点
        if (thisPosition.y < 100)
        {
            this.gameObject.transform.localPosition = new Vector3(x, 1315, z);
            // A wrap jumps back to y 1315 and counts one circle.
            Circle++;

        }
        else
        {
            this.gameObject.transform.localPosition = thisPosition;
        }

        // After a wrap, thisPosition still holds the y below 100, so the frame that counts the
        // eleventh wrap passes this test.
        if (Circle > 10 && thisPosition.y < 120)
        {
            IsOver = true;
            Circle = 0;

            //如果没中奖
            if (LuckyMachine.WhoWin_ == 100)
            {
                // With no prize, an int range of 0..11 picks any sprite to show, so the reel does
                // not stop empty.
                int r = Random.Range(0, 12);
                createAward(r);
            }
            else
            {
                //在停止的地方创建一个物体
                createAward();
                
            }
            
        }
    }

    //创建物体
    void createAward()
    {

        // Neighbours wrap around the array: with 13 sprites and WhoWin_ 0, the one before is index
        // 12 and the one after is index 1. WhoWin_ must be a valid index here.
        winObj = Instantiate(this.Spr_Prop_[WhoWin_]) as UISprite;
        winObjBefore = Instantiate(this.Spr_Prop_[(WhoWin_ - 1) >= 0 ? WhoWin_ - 1 : (this.Spr_Prop_.Length - 1)]) as UISprite;
        winObjAfter = Instantiate(this.Spr_Prop_[WhoWin_ + 1 < this.Spr_Prop_.Length ? WhoWin_ + 1 : 0]) as UISprite;

        winObjBefore.gameObject.transform.parent = childParent_.transform;
        winObjBefore.gameObject.transform.localScale = new Vector3(1, 1, 1);
        winObjBefore.gameObject.transform.localPosition = new Vector3(0, -1560, 0);
        winObj.gameObject.transform.parent = childParent_.transform;
        winObj.gameObject.transform.localScale = new Vector3(1, 1, 1);
        winObj.gameObject.transform.localPosition = new Vector3(0, -1680, 0);

        winObjAfter.gameObject.transform.parent = childParent_.transform;
        winObjAfter.gameObject.transform.localScale = new Vector3(1, 1, 1);
        winObjAfter.gameObject.transform.localPosition = new Vector3(0, -1800, 0);

        IsOver = true;
        Circle = 0;
        // The reel is parked at y 1680, lining up with the prize placed at -1680 under its parent,
        // and IsOver stops Update.
        this.gameObject.transform.localPosition = new Vector3(x, 1680, z);
    }

    void createAward(int index1)
    {
        // Same layout as the other overload, using the given index instead of WhoWin_.
        winObj = Instantiate(this.Spr_Prop_[index1]) as UISprite;

        winObjBefore = Instantiate(this.Spr_Prop_[(index1 - 1) >= 0 ? index1 - 1 : (this.Spr_Prop_.Length - 1)]) as UISprite;
        winObjAfter = Instantiate(this.Spr_Prop_[index1 + 1 < this.Spr_Prop_.Length ? index1 + 1 : 0]) as UISprite;

        winObjBefore.gameObject.transform.parent = childParent_.transform;
        winObjBefore.gameObject.transform.localScale = new Vector3(1, 1, 1);
        winObjBefore.gameObject.transform.localPosition = new Vector3(0, -1560, 0);
        winObj.gameObject.transform.parent = childParent_.transform;
        winObj.gameObject.transform.localScale = new Vector3(1, 1, 1);
        winObj.gameObject.transform.localPosition = new Vector3(0, -1680, 0);

        winObjAfter.gameObject.transform.parent = childParent_.transform;
        winObjAfter.gameObject.transform.localScale = new Vector3(1, 1, 1);
        winObjAfter.gameObject.transform.localPosition = new Vector3(0, -1800, 0);

        IsOver = true;
        Circle = 0;
        this.gameObject.transform.localPosition = new Vector3(x, 1680, z);
    }
}
