/*
 * A trigger handler that applies hits to the linked DuckObj. While this object is tagged
 * Def.TagNormalDuck, a prop costs 2 life and a bullet costs 1. At zero or below it disables both
 * colliders, credits feathers, coins and combo, refreshes GameUI, spawns a combo reward if
 * ComboToID has an entry, and plays the death animations. When tagged Def.TagDuckScare, the first
 * bullet instead raises the duck's fly speed by 1. IsDead_ blocks further hits after a kill.
 */
using UnityEngine;

public class ScareDuck : MonoBehaviour
{
    public DuckObj NormalDuck_;
    public BoxCollider BoxCollider_;
    public BoxCollider BoxCollider2_;

    private bool IsScared_;
    private bool IsDead_;

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // IsDead_ belongs to this component and is set on the kill, so later trigger entries are
        // ignored.
        if (IsDead_)
        {
            return;
        }

        if (other.tag == Def.TagProp && tag == Def.TagNormalDuck)
        {
            // A prop removes 2 life, so a duck with 2 life dies from one prop, while one with 3
            // life drops to 1.
            NormalDuck_.DuckLife -= 2;
            AudioManage.PlayEffect(AudioManage.SoundEffectType.duck_sound);
            if (NormalDuck_.DuckLife <= 0)
            {
                IsDead_ = true;
                SetBoxUnenable();
                GameUI.DuckCount += NormalDuck_.FeatherCount_;
                // The combo is incremented before the lookup, so a third straight kill looks up
                // key 3.
                MainPlayer.It.CombosNow++;

                MainPlayer.It.DeadDuckCount += NormalDuck_.FeatherCount_;
                MainPlayer.It.RewardMoney += NormalDuck_.RewardCoin_;
                NormalDuck_.FeatherAnim();

                MainPlayer.It.AddMoney(NormalDuck_.RewardCoin_);
                if (GameUI.instance_)
                {
                    GameUI.instance_.SetCombo();
                    GameUI.instance_.SetCoinText();

                    int id = 0;
                    // If ComboToID has no entry for this count, no reward is created.
                    if (MainPlayer.It.ComboToID.TryGetValue(MainPlayer.It.CombosNow, out id))
                    {
                        GameUI.instance_.CreateComboReward(id);
                    }
                }

                Debug.Log("combos: " + MainPlayer.It.CombosNow);

                NormalDuck_.DeadAnim();
            }
        }

        if (other.tag == Def.TagBullet && tag == Def.TagNormalDuck)
        {
            NormalDuck_.DuckLife -= 1;
            AudioManage.PlayEffect(AudioManage.SoundEffectType.duck_sound);
            if (NormalDuck_.DuckLife <= 0)
            {
                SetBoxUnenable();
                IsDead_ = true;
                GameUI.DuckCount += NormalDuck_.FeatherCount_;

                MainPlayer.It.DeadDuckCount += NormalDuck_.FeatherCount_;
                MainPlayer.It.RewardMoney += NormalDuck_.RewardCoin_;
                MainPlayer.It.CombosNow++;

                NormalDuck_.FeatherAnim();

                MainPlayer.It.AddMoney(NormalDuck_.RewardCoin_);

                if (GameUI.instance_)
                {
                    GameUI.instance_.SetCombo();
                    GameUI.instance_.SetCoinText();

                    int id = 0;
                    if (MainPlayer.It.ComboToID.TryGetValue(MainPlayer.It.CombosNow, out id))
                    {
                        GameUI.instance_.CreateComboReward(id);
                    }
                }

                Debug.Log("combos: " + MainPlayer.It.CombosNow);


                NormalDuck_.DeadAnim();
            }
        }

        // IsScared_ is never reset here, so the speed boost applies once per component.
        if (other.tag == Def.TagBullet && tag == Def.TagDuckScare && !IsScared_)
        {
            NormalDuck_.F_FlySpeed_ += 1;
            IsScared_ = true;
            Debug.Log("加速");
        }
    }

    /// <summary>
    /// Scales the first collider from a 368×266 base. For example, a value of 0.5 gives 184×133
    /// with zero depth.
    /// </summary>
    public void SetScare(float value)
    {
        float size_x = 368 * value;
        float size_y = 266 * value;
        BoxCollider_.size = new Vector3(size_x, size_y, 0.0f);
    }

    void SetBoxUnenable()
    {
        // Each collider is checked for null separately, so either reference may be left
        // unassigned.
        if (BoxCollider_ != null && BoxCollider_.enabled)
        {
            BoxCollider_.enabled = false;
        }
        if (BoxCollider2_ != null && BoxCollider2_.enabled)
        {
            BoxCollider2_.enabled = false;
        }
    }

}
