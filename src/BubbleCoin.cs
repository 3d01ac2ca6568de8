/*
 * A falling coin bubble that reuses DuckObj's id, dead flag and animation player. DuckManager
 * spawns it and CreateBubble loads its speed and coin value. FixedUpdate drops it until a prop or
 * bullet trigger hits it, but only while this object carries the normal-duck tag. A hit pays the
 * coins once and turns it toward the Coin_ icon, where it replays the coin tween, refreshes the
 * money label and destroys itself.
 */
using UnityEngine;

public class BubbleCoin :  DuckObj
{

    /// <summary>
    /// Coins paid on hit; stays 0 when CreateBubble finds no config row.
    /// </summary>
    private int Money;

    public BoxCollider boxcollider;
    public TweenScale Coin_;

    public UILabel CoinText_;

    public GameObject Bubble_;

    private bool isHit;

    public float Speed = 1;

    private float Velo = 1;
    private float flySpeed_ = 1;

    void Start()
    {
        Play();
    }

    void FixedUpdate()
    {
        // This check runs in both states, so a bubble flying to the coin is also removed if it
        // passes below local y 0.
        if (this.transform.localPosition.y <= 0)
        {
            Object.Destroy(this.gameObject);
        }

        if (isHit)
        {
            MoveToCoin();
        }
        else
        {
            this.transform.Translate(new Vector3(0, -Speed * Time.deltaTime, 0));
        }
    }

    public void CreateBubble(int id)
    {
        N_ID_ = id;
        // On a missing id the defaults remain: Speed 1 and Money 0.
        BubbleReference bubbleReference = Global.bubble.GetReference(id);
        if (bubbleReference == null)
        {
            Debug.Log("bubble是空。。。。。。。。。");
            return;
        }
        Speed = (float)bubbleReference.Speed;
        Money = bubbleReference.Coincount;
    }

    void OnTriggerEnter(Collider other)
    {
        // IsDead_ together with the disabled collider keeps one bubble from paying out twice.
        if (IsDead_)
        {
            return;
        }
        if (other.tag == Def.TagProp && this.tag == Def.TagNormalDuck)
        {
            AudioManage.PlayEffect(AudioManage.SoundEffectType.hit_jinbi);
            IsDead_ = true;
            SetBoxUnenable();
            Debug.Log("combos: " + MainPlayer.It.CombosNow);
            CalculationMoney();
            isHit = true;
            return;
        }

        if (other.tag == Def.TagBullet && this.tag == Def.TagNormalDuck)
        {
            AudioManage.PlayEffect(AudioManage.SoundEffectType.hit_jinbi);
            SetBoxUnenable();
            IsDead_ = true;
            Debug.Log("combos: " + MainPlayer.It.CombosNow);
            CalculationMoney();
            isHit = true;
        }
    }

    void SetBoxUnenable()
    {
        boxcollider.enabled = false;
    }
    void Play()
    {
        PlayAnim_.SetAnim(10, 1, "game_bg_qipao_0", 4, true);
        PlayAnim_.Play();
    }

    void CalculationMoney()
    {
        // Credits the spendable balance and, separately, the RewardMoney running total.
        MainPlayer.It.AddMoney(Money);
        MainPlayer.It.RewardMoney += Money;
    }

    void MoveToCoin()
    {

        float x = Coin_.transform.position.x - this.transform.position.x;
        float y = Coin_.transform.position.y - this.transform.position.y;

        Vector3 dir = new Vector3(x, y, 0);
        dir.Normalize();
        this.transform.Translate(dir * Time.deltaTime * flySpeed_);

        Vector3 dir2 = this.transform.position - Coin_.transform.position;
        // This is the squared distance, so 0.01 means within 0.1 units. At flySpeed_ 1 and a 0.02
        // s fixed step the bubble moves 0.02 per step, so it cannot skip past that radius.
        float dis = dir2.x * dir2.x + dir2.y * dir2.y;

        if (dis <= 0.01f)
        {
            Debug.Log("销毁气泡了。。。。。");
            Coin_.ResetToBeginning();
            Coin_.PlayForward();
            CoinText_.text = MainPlayer.It.PlayerMoney.ToString();
            Object.Destroy(this.gameObject);
        }
    }
}
