/*
 * Keeps the player's persistent state in a singleton reached through It, and stores it as
 * line-based text files through LoadTextInMobile. There are three files: the account (money,
 * weapon level, lucky-draw day and count, best level and kills, first-game flag, nickname), the
 * prop counts as "id,count" lines, and two sound toggles. Init loads each file, and a loader with
 * nothing to read writes defaults instead; Init then resets the per-run fields. Mutators such as
 * AddMoney, NickName, SetMainWeapon and AddProp rewrite their whole file at once. Per-run values
 * like IsGameOver, CurLevel and DeadDuckCount are public fields read and written by gameplay code
 * such as WeaponObj.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainPlayer : MonoBehaviour {

	private static MainPlayer instance_ = null;
    /// <summary>
    /// Null until Awake or Create assigns instance_; callers such as WeaponObj dereference it
    /// without a check.
    /// </summary>
    public static MainPlayer It
    {
        get{ return instance_;}
    }
    
    /// <summary>
    /// Reuses an existing instance and always re-runs Init, so a second call reloads all three
    /// files and clears the per-run fields again.
    /// </summary>
    public static MainPlayer Create()
    {
        if (instance_ == null)
        {
            instance_ = new MainPlayer();
        }
        instance_.Init();
        return instance_;
    }

    /// <summary>
    /// Each Awake overwrites instance_, so the most recently awakened component becomes It.
    /// </summary>
    void Awake()
    {
        instance_ = this;
    }

    /// <summary>
    /// Each reader falls back to defaults and saves them when its file is missing or empty. The
    /// per-run reset then starts a run at level 1 with no combos, kills or reward money.
    /// </summary>
    void Init()
    {
        ReadProp();
        ReadSettingData();
        ReadAccount();
        WeaponType = Def.WeaponMain;
        IsGameOver = false;
        IsZhua_ = false;
        CombosNow = 0;
        CombosMax = 0;
        DeadDuckCount = 0;
        RewardMoney = 0;
        CurLevel = 1;
    }
    
    private int money;
    public int PlayerMoney
    {
        get
        {
            return money;
        }		
    }
    #region 玩家数据
    private int mainweaponlevel;
    private int luckyTime;//Luckytime to reset today lucky time
    private int todayLuckyTimer;
    public int WeaponType;
    private int maxday_;//通过最大关卡
    private int maxfeather_;//击打最多怪物数量
    /// <summary>
    /// Kept as 1 or 0 so it fits the account file's integer slots. The IsFirstGame setter changes
    /// only memory; the new value is written at the next SaveAccount.
    /// </summary>
    private int isfirst_ = 1;
    private string nickname_ = string.Empty;
    public bool IsGameOver;

    public int LuckyTime
    {
        get
        {
            return luckyTime;
        }
    }
    public int MainWeaponLevel
    {
        get
        {
            return mainweaponlevel;
        }
    }
    public int TodayTimer
    {
        get
        {
            return todayLuckyTimer;
        }
    }
    public int MaxDay
    {

        get
        {
            return maxday_;
        }      
    }
    public int MaxFeather
    {
        get
        {
            return maxfeather_;
        }      
    }
    public bool IsFirstGame
    {
        get
        {
            if (isfirst_ == 1)
                return true;
            else
                return false;
        }
        set
        {
            if (value)
                isfirst_ = 1;
            else
                isfirst_ =0;
        }
    }
    public string NickName
    {
        get
        {
            return nickname_;
        }
        set
        {
            nickname_ = value;
            SaveAccount();
        }
    }

    public bool IsZhua_;
    public int CombosNow;
    public int CombosMax;
    public int DeadDuckCount;
    public int RewardMoney;
    public int CurLevel;
    #endregion

    #region 立即模式
    public int ComboId ;
    /// <summary>
    /// Maps a reward's Combo value to its reference index, filled by ChangeComboToID. Combo_Reward
    /// is read by prop id in WeaponObj.DieAnim, and a missing key there counts as 0.
    /// </summary>
    public Dictionary<int, int> ComboToID = new Dictionary<int, int>();
    public Dictionary<int, int> Combo_Reward = new Dictionary<int, int>();
    #endregion
    /// <summary>
    /// A negative amount that would take the balance below zero is refused and nothing is saved.
    /// Example: with 30 coins, AddMoney(-50) returns false and leaves 30, while AddMoney(-30)
    /// leaves 0 and saves.
    /// </summary>
    public bool AddMoney( int mon)
    {
        if (mon < 0 && (money + mon) < 0)
            return false;
        money += mon;
        SaveAccount();
        return true;
    }
    /// <summary>
    /// A record counts when day is higher than maxday_, or equal with more kills. Example: with
    /// stored 3 and 20, (3, 25) is true, (3, 20) is false and (2, 99) is false. The values written
    /// come from CurLevel and DeadDuckCount, not from the arguments.
    /// </summary>
    public bool IsMaxDay(int day,int feather )
    {
        if (day > maxday_)
        {
            maxday_ = MainPlayer.It.CurLevel;
            maxfeather_ = MainPlayer.It.DeadDuckCount;
            SaveAccount();
            return true;
        }
        else if (day == maxday_ && feather > maxfeather_)
        {
            maxday_ = MainPlayer.It.CurLevel;
            maxfeather_ = MainPlayer.It.DeadDuckCount;
            SaveAccount();
            return true;
        }
        return false;
         
    }
    /// <summary>
    /// Upgrade only: a level at or below the current one, or above Def.MaxMainWeaponLevel, is
    /// ignored and nothing is saved.
    /// </summary>
    public void SetMainWeapon(int level)
    {
        if (level <= mainweaponlevel || level > Def.MaxMainWeaponLevel)
            return;
        mainweaponlevel = level;
        SaveAccount();
    }
    //保存账户
    void SaveAccount()
    {
        // Order is the file format: money, weapon level, luckyTime, today's draws, max level, max
        // kills, first-game flag, nickname. ReadAccount reads by these indices.
        ArrayList temp = new ArrayList();//定义一个可随意增加不同类型的数据的容器
        temp.Add(money.ToString());
        temp.Add(mainweaponlevel.ToString());
        temp.Add(luckyTime.ToString());//把抽奖时间
        temp.Add(todayLuckyTimer.ToString());//把抽奖次数
        temp.Add(maxday_.ToString());
        temp.Add(maxfeather_.ToString());
        temp.Add(isfirst_.ToString());
        temp.Add(nickname_);
        // ToArray(typeof(string)) needs every element to be a string, which is why each number
        // above goes through ToString.
        LoadTextInMobile.CreateFile("AcountData.txt", (string[])temp.ToArray(typeof(string))); //开始运行创建文件                                                                                                               
    }

    /// <summary>
    /// Each slot is read only when the file has that many lines, so a shorter file leaves the later
    /// fields at their initial values. A line that int.TryParse cannot read becomes 0, because
    /// TryParse writes 0 on failure.
    /// </summary>
    void ReadAccount()
    {  
        int t_tempValue = 0;
        ArrayList temp = LoadTextInMobile.LoadFile("AcountData.txt");
        if (temp != null && temp.Count != 0) 
        {
            if (temp.Count > 0)
            {
                int.TryParse((string)temp[0], out t_tempValue);
                money = t_tempValue;
                Log.AddText("玩家金币为 " + money);
            }


            if (temp.Count > 1)
            {
                int.TryParse((string)temp[1], out t_tempValue);
                mainweaponlevel = t_tempValue;
            }
            if (temp.Count > 2)
            {
            Log.AddText("测试时间位置========================================================");
                int.TryParse((string)temp[2], out t_tempValue);
                luckyTime = t_tempValue;
                Log.AddText("读取时间为" +luckyTime );
            }
            if (temp.Count > 3)
            {
                int.TryParse((string)temp[3], out t_tempValue);
                todayLuckyTimer = t_tempValue;
                Log.AddText(todayLuckyTimer + "今天的抽奖次数为");
            }

            if (temp.Count > 4)
            {
                int.TryParse((string)temp[4], out t_tempValue);
                maxday_ = t_tempValue;
            }

            if (temp.Count > 5)
            {
                int.TryParse((string)temp[5], out t_tempValue);
                maxfeather_ = t_tempValue;
            }

            if (temp.Count > 6)
            {
                int.TryParse((string)temp[6], out t_tempValue);
                isfirst_ = t_tempValue;
            }

            if (temp.Count > 7)
            {
                nickname_ = (string)temp[7];
            }
             Log.AddText("读取Acount数据完成");
        }
        else
        {
            // No saved account, so starting values are written. SetMainWeapon takes effect only
            // because mainweaponlevel starts at 0.
            AddMoney(1000);
            SetMainWeapon(Def.MinMainWeaponLevel);
            luckyTime = 0;
            todayLuckyTimer = 0;
            maxday_ = 0;
            maxfeather_ = 0;
            isfirst_ = 1;
            nickname_ = string.Empty;
            SaveAccount();

        }
    }
    public void UpdateLuckyTime()//更改抽奖时间为现在
    {
        // Stores the whole days between the local clock and the parsed epoch string, dropping any
        // fraction: 19000.7 days becomes 19000. The value therefore changes only when a new day
        // begins.
        System.TimeSpan sp = System.DateTime.Now - System.Convert.ToDateTime("1970-01-01 00:00:00");
        luckyTime = sp.Days;//local.TotalDays转换情况
        Log.AddText("存入的LukcyTime为" + luckyTime);
        SaveAccount();
    }
    public void AddTodayLuckyTimer()
    {
        // Capped at Def.LuckyDayTimer. Every call still saves.
        if (todayLuckyTimer < Def.LuckyDayTimer)
            todayLuckyTimer++;

        SaveAccount();
    }
    public void ResetLuckyTimer()
    {
        todayLuckyTimer = 0;
        SaveAccount();
    }
   #region 道具相关
    /// <summary>
    /// Prop id to owned count, mirrored to PropData.txt by SaveProp.
    /// </summary>
    private Dictionary<int, int> PropDic_ = new Dictionary<int, int>();
    /// <summary>
    /// Walks reference indices 1 through Count and skips missing entries. Dictionary.Add throws
    /// ArgumentException if two rewards share a Combo, or if this runs twice without ComboToID
    /// being cleared.
    /// </summary>
    public void ChangeComboToID()
    {
        int max = Global.propreward.Count();
        for (int i = 1; i <= max; i++)
        {
            PropRewardReference t_reward = Global.propreward.GetReference(i);
            if (t_reward != null)
            {
                ComboToID.Add(t_reward.Combo, i);
            }
        }
    }
    bool CheckPropIn(int id)
    {
        if (PropDic_ != null && PropDic_.ContainsKey(id))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// WeaponObj passes -1 to consume a prop. No lower bound is applied here; callers check
    /// GetPropCount first. Every call rewrites PropData.txt.
    /// </summary>
    public void AddProp(int id,int count)
    {
        if (PropDic_ == null)
        {
            Debug.Log("道具列表为空");
            return ;
        }            
        if (CheckPropIn(id))
        {
            PropDic_[id] += count;
        }
        else
        {
            PropDic_.Add(id, count);
        }
        SaveProp();
    }
   
    /// <summary>
    /// An id that was never added reads as 0.
    /// </summary>
    public int GetPropCount(int id)
    {
        int t_value = 0;
        if (PropDic_.TryGetValue(id, out t_value))
        {
            return t_value;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// With no saved props, the three props start at 10 each and are saved straight away.
    /// </summary>
    void ReadProp()
    {
        ArrayList  temp = LoadTextInMobile.LoadFile("PropData.txt");
        if (temp != null && temp.Count != 0)
        {
            foreach (string content in temp)
            {
                Log.AddText("Data ==== " + content);
                ParseProp(content);
            }
            Log.AddText("读取道具"); 
        }
        else
        {           
            PropDic_.Add(Def.PropShibiaoqiang, 10);
            PropDic_.Add(Def.PropHuixuanbiao, 10);
            PropDic_.Add(Def.PropShirenhua, 10);
            SaveProp();
        }
    }
    /// <summary>
    /// Each line must contain at least one comma, since data[1] is read unconditionally; unparsable
    /// parts become 0. The first line for an id wins, and later duplicates are ignored.
    /// </summary>
    void ParseProp(string line)
    {
        int id = 0;
        int count = 0;
        string[] data = line.Split(',');
        int.TryParse(data[0], out id);
        int.TryParse(data[1], out count);
        if (!PropDic_.ContainsKey(id))
        {
            PropDic_.Add(id, count);
        }

    }
    /// <summary>
    /// Rewrites the whole file from the dictionary, one line per entry in the dictionary's
    /// enumeration order.
    /// </summary>
    void SaveProp()
    {
        ArrayList temp = new ArrayList();
        string t_tempStr = string.Empty;
        foreach (KeyValuePair<int, int> kv in PropDic_ ) 
        {
            t_tempStr = string.Format("{0},{1}", kv.Key, kv.Value);
            temp.Add(t_tempStr);
        }
        LoadTextInMobile.CreateFile("PropData.txt", (string[])temp.ToArray(typeof(string))); //开始运行创建文件  
        Log.AddText("保存道具");
    }
    #endregion

    #region 设置视频声音
    bool isBgMusic_ = true;
    bool isEffect_ = true;
    public bool isBgMusicOn
    {
        get
        {
            return isBgMusic_;
        }
        set
        {
            isBgMusic_ = value;
            SaveSettingData();
        }
    }
    public bool isEffectOn
    {
        get
        {
            return isEffect_;
        }
        set
        {
            isEffect_ = value;
            SaveSettingData();
        }
    }

    /// <summary>
    /// Only applies the flags to AudioManage. It changes neither isBgMusic_ and isEffect_ nor
    /// SettingData.txt.
    /// </summary>
    public void SetSetting(bool isbgmusic = true, bool iseffect = true)
    {
        AudioManage.SetBgSound(isbgmusic);
        AudioManage.SetEffectSound(iseffect);
    }
    /// <summary>
    /// Runs only on Android; on other platforms the flags keep their true defaults and no file is
    /// read or written. Any stored value above 0 means on, so "0" or an unparsable line means off.
    /// </summary>
    private void ReadSettingData()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;
        int t_tempValue = 0;
        ArrayList temp = LoadTextInMobile.LoadFile("SettingData.txt");
        if (temp != null && temp.Count != 0)
        {
            if (temp.Count > 0)
            {
                int.TryParse((string)temp[0], out t_tempValue);
                isBgMusic_ = t_tempValue > 0;
            }

            if (temp.Count > 1)
            {
                int.TryParse((string)temp[1], out t_tempValue);
                isEffect_ = t_tempValue > 0;
            }
        }
        else
        {
            isBgMusic_ = true;
            isEffect_ = true;
            SaveSettingData();
        }     

    }

    /// <summary>
    /// Writes one "1" or "0" line per flag, in the order ReadSettingData reads them.
    /// </summary>
    private void SaveSettingData()
    {
        ArrayList temp = new ArrayList();
        temp.Add(isBgMusic_ ? "1" : "0");
        temp.Add(isEffect_ ? "1" : "0");
        LoadTextInMobile.CreateFile("SettingData.txt", (string[])temp.ToArray(typeof(string))); //开始运行创建文件
    }
    #endregion
   
}
