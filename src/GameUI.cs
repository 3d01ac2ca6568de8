/*
 * Runs one play session as a coroutine. StartGame clears the game-over flag, restarts the weapon
 * and launches RunDays. RunDays plays one day per pass: it reads a PassReference row and feeds
 * DuckManager, ObstracleMg and WeaponObj as a per-frame clock advances. All game state is shared
 * through MainPlayer.It, so InitInterface must run before a new session to reset the counters and
 * return to day 1. The loop ends as soon as anything sets IsGameOver. Other objects reach the
 * labels and effect spawners through the static instance_.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 游戏界面：一局游戏按关卡表一天一天进行。每天按 MainPlayer.CurLevel 取关卡（超出表时用最后一行），
/// 白天加黑夜的时间内按频率放出鸭子、金币气泡和怪物；时间到而未失败就过关进入下一天。
/// </summary>
public class GameUI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; it is static so ducks, weapons and tests can reach the one live screen without
    /// holding a reference.
    /// </summary>
    public static GameUI instance_ = null;
    public static int DuckCount;            //本局获得的羽毛

    public DuckManager duckManager_;
    public ObstracleMg obstracleMg_;
    public WeaponObj weaponObj_;
    public ShowIcon showIcon_;              //关卡条

    public UILabel coinLabel_;
    public UILabel comboLabel_;
    public UILabel dayLabel_;
    public UILabel tipsLabel_;
    public GameObject night_;               //黑夜

    //模板
    public ComboReward comboReward_;
    public HitObj hitObj_;
    public CoinBoom coinBoom_;

    void Awake()
    {
        instance_ = this;
    }

    void Start()
    {
        // One icon per pass row, which matches the clamped zero-based index that RunDays passes to
        // SelectIcon.
        showIcon_.CreateIcons(Global.pass.Count());
    }

    /// <summary>
    /// 清空上一局的数据并刷新界面
    /// </summary>
    public static void InitInterface()
    {
        DuckCount = 0;
        MainPlayer.It.CombosNow = 0;
        MainPlayer.It.CombosMax = 0;
        MainPlayer.It.DeadDuckCount = 0;
        MainPlayer.It.RewardMoney = 0;
        MainPlayer.It.CurLevel = 1;
        MainPlayer.It.Combo_Reward.Clear();
        MainPlayer.It.IsZhua_ = false;
        // The player fields are reset even when no GameUI exists yet; only the label refresh needs
        // the instance.
        if (instance_)
        {
            instance_.SetCombo();
            instance_.SetCoinText();
            instance_.dayLabel_.text = "第1天";
            instance_.tipsLabel_.text = string.Empty;
        }
    }

    //开始游戏（滑动动画结束时调用）
    public void StartGame()
    {
        // Must be cleared before the coroutine starts, or after a previous loss the loop condition
        // in RunDays would end it at once.
        MainPlayer.It.IsGameOver = false;
        weaponObj_.ReStart();
        StartCoroutine(RunDays());
    }

    IEnumerator RunDays()
    {
        while (!MainPlayer.It.IsGameOver)
        {
            // With 10 rows, day 12 still plays row 10, while the day label keeps showing the real
            // day number.
            int level = System.Math.Min(MainPlayer.It.CurLevel, Global.pass.Count());
            PassReference pass = Global.pass.GetReference(level);
            dayLabel_.text = "第" + MainPlayer.It.CurLevel + "天";
            tipsLabel_.text = pass.Tips[Random.Range(0, pass.Tips.Length)];
            showIcon_.SelectIcon(level - 1);
            // Cycles through three tracks by day: days 1, 4 and 7 use game_music_1, day 2 uses the
            // next track and day 3 the one after.
            AudioManage.PlayBgMusic(AudioManage.MusicType.game_music_1 + (MainPlayer.It.CurLevel - 1) % 3);
            weaponObj_.SetBulletCount(pass.MainShootCount);
            weaponObj_.PropUI_.SetFutouText(pass.MainShootCount);

            // Per-day clocks in seconds, reset each day; ducks counts spawns, so one day releases
            // at most PassCount ducks.
            float time = 0, duckTime = 0, monsterTime = 0;
            int ducks = 0;
            while (time < pass.DayTime + pass.NightTime)
            {
                if (MainPlayer.It.IsGameOver)
                {
                    yield break;
                }
                // Night covers the last NightTime seconds of the day.
                night_.SetActive(time >= pass.DayTime);
                // The timer is reset to zero rather than reduced, so ducks come at least
                // DuckFrequency apart and any spare frame time is dropped.
                if (duckTime >= pass.DuckFrequency && ducks < pass.PassCount)
                {
                    int type = pass.DuckType[Random.Range(0, pass.DuckType.Count)];
                    duckManager_.CreateNDuck(type, 0, Random.Range((float)pass.MinVelo, pass.MaxVelo));
                    // Coin odds cycle through DuckCoinRate by spawn index: with three rates, ducks
                    // 0, 3 and 6 use the first rate.
                    if (Random.Range(0f, 1f) < pass.DuckCoinRate[ducks % pass.DuckCoinRate.Count])
                    {
                        duckManager_.CreateBubble(pass.CoinType);
                    }
                    ducks++;
                    duckTime = 0;
                }
                // Each MonsterFrequency period rolls once against MonsterComeRate, and the timer
                // restarts whether or not a monster appears.
                if (monsterTime >= pass.MonsterFrequency)
                {
                    if (Random.Range(0f, 1f) < pass.MonsterComeRate)
                    {
                        obstracleMg_.CreateObstracle(ChooseMonster(pass), pass.AddMonsterLife);
                    }
                    monsterTime = 0;
                }
                // The clocks advance after the yield, so the first frame of each day runs at time
                // zero.
                yield return null;
                time += Time.deltaTime;
                duckTime += Time.deltaTime;
                monsterTime += Time.deltaTime;
            }

            //这一天活下来了，过关
            night_.SetActive(false);
            AudioManage.PlayEffect(AudioManage.SoundEffectType.win);
            AudioManage.PlayerVictoryEffect();
            yield return new WaitForSeconds(2f);
            // A loss during the two-second pause keeps CurLevel on the day that was lost.
            if (!MainPlayer.It.IsGameOver)
            {
                MainPlayer.It.CurLevel++;
            }
        }
    }

    //按 MonsterRate 的权重选出怪物种类
    int ChooseMonster(PassReference pass)
    {
        // Rolls in [0, total], then subtracts the weights in order. With rates {1, 3}, a roll of
        // 0.5 drops to -0.5 and picks type 0, while a roll of 2.5 only drops to 1.5 and falls
        // through to the last type. With two or more types and all rates zero, the roll of 0 picks
        // the first type.
        float total = 0;
        foreach (float rate in pass.MonsterRate)
        {
            total += rate;
        }
        float roll = Random.Range(0f, total);
        for (int i = 0; i < pass.MonsterType.Count - 1; i++)
        {
            roll -= pass.MonsterRate[i];
            if (roll <= 0)
            {
                return pass.MonsterType[i];
            }
        }
        return pass.MonsterType[pass.MonsterType.Count - 1];
    }

    public void SetCombo()
    {
        comboLabel_.text = "X" + MainPlayer.It.CombosNow;
    }

    public void SetCoinText()
    {
        coinLabel_.text = MainPlayer.It.PlayerMoney.ToString();
    }

    /// <summary>
    /// id is the PropReward row reached by the combo: the prop goes to the player and to this
    /// game's Combo_Reward, and the reward icon flies to its slot.
    /// </summary>
    public void CreateComboReward(int id)
    {
        PropRewardReference reward = Global.propreward.GetReference(id);
        MainPlayer.It.ComboId = id;
        MainPlayer.It.AddProp(reward.ProID, reward.PropCount);
        int count = 0;
        // TryGetValue leaves count at 0 for an absent prop, so the first reward creates the entry
        // and later ones add to it: two rewards of 3 give 6.
        MainPlayer.It.Combo_Reward.TryGetValue(reward.ProID, out count);
        MainPlayer.It.Combo_Reward[reward.ProID] = count + reward.PropCount;

        ComboReward obj = Instantiate(comboReward_) as ComboReward;
        // Copies go under the template's parent; reparenting keeps the world scale, so local scale
        // is reset to 1 afterwards.
        obj.transform.parent = comboReward_.transform.parent;
        obj.transform.localScale = new Vector3(1, 1, 1);
        // Activated explicitly so the copy shows even if the template is kept inactive.
        obj.gameObject.SetActive(true);
    }

    //击中特效
    public void CreateHitObj(Vector3 pos)
    {
        HitObj obj = Instantiate(hitObj_) as HitObj;
        obj.transform.parent = hitObj_.transform.parent;
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.transform.position = pos;
        obj.gameObject.SetActive(true);
    }

    //金币特效
    public void CreateCoinBoom(int num, Vector3 pos)
    {
        // One copy per coin, all placed at pos; a num of zero or less creates none.
        for (int i = 0; i < num; i++)
        {
            CoinBoom obj = Instantiate(coinBoom_) as CoinBoom;
            obj.transform.parent = coinBoom_.transform.parent;
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.position = pos;
            obj.gameObject.SetActive(true);
        }
    }
}
