/*
 * Controls the player character. Vertical drags on the left of the screen, or mouse movement on
 * other platforms, move it within fixed bounds. OnClickScreen fires the main weapon along the
 * vector from the click to the character. Three prop buttons spend a prop and spawn its prefab
 * after a short delay. Each frame, Update runs a 2-second recharge for each prop and the main
 * weapon's cooldown through FutouCD, using PropShade_ fills as timers: 0, 1 and 2 are the props
 * and 3 is the main weapon. Weapon stats come from the equip table for MainPlayer's weapon level,
 * and ammo per level from SetBulletCount. Game over lives in MainPlayer.It.IsGameOver; once it is
 * set, Update skips input and timers and only calls DieAnim while IsOver_ is false.
 */
using UnityEngine;
using System.Collections;

public class WeaponObj : MonoBehaviour {
  private const float F_CoefficientWidth_ = 1.0f;
  private const float F_CoefficientHeight_ = 1.0f;
  private const float Tan5 = 0.0875f;

  public PlayAnim RoleAnim_;

  //道具
  public Shibiaoqiang Shibiaoqiang_;
  public Huixuanbiao Huixuanbiao_;
  public Shirenhua Shirenhua_;

  public UIButton[] PropButton_;

  public PropUI PropUI_;

  public Camera Camera_;//渲染主角的摄像机  从UI根节点中可以获取到

  public BulletObj BulletObj_bullet_;
 
  /// <summary>
  /// True when a main-weapon shot may fire. ShotMain clears it once a volley of N_MaxShootCount_
  /// shots is done, and FutouCD sets it again after F_WaitTime_ seconds.
  /// </summary>
  private bool B_IsShoot_;  //是否可以发射  true 发射  false时间未到不可发射

  /// <summary>
  /// Cooldown in seconds after a full volley, copied from the equip entry's WaitTime by
  /// SetMainweapon.
  /// </summary>
  private float F_WaitTime_ = 0;

  /// <summary>
  /// Shots per volley, from ContinueCount; N_ShootCount_ counts up to it and goes back to 0 when it
  /// is reached.
  /// </summary>
  private int N_MaxShootCount_;

  private int N_ShootCount_;

  private float BulletSpeed_;

  /// <summary>
  /// Ammo for the current level, set by SetBulletCount. NowBulletCount_ rises once per CreateBullet
  /// however many bullets spawn, so a three-bullet spread still costs one.
  /// </summary>
  private int AllBulletCount_;  //总的数量四灵珠
  private int NowBulletCount_;  //目前子弹数量  

  public GameObject parent;//主角的父节点 生成子从‘弹的父对象

  /// <summary>
  /// Overwritten by SetMainweapon from the equip entry's BulletCount. A value outside 1 to 3 spawns
  /// nothing but still spends ammo in CreateBullet.
  /// </summary>
  public int BulletType  = 1; // 1 一个 2 两个 3 三个

  private Vector3 V3_FlyDirection_;

  private bool Isanim = false;
  /// <summary>
  /// Update calls DieAnim on game over only while this is false; ReStart and the end of DieAnim set
  /// it to true.
  /// </summary>
  public bool IsOver_;//主角是否结束动画


  //四项动画计时
  private bool IsShiUse_;
  private bool IsHuiUse_;
  private bool IsHuaUse_;
  private float ShiTime_;
  private float HuiTime_;
  private float HuaTime_;
  private float MainTime_;   //主武器连发时间

  public UISprite[] PropShade_;
  /// <summary>
  /// Counts frames without movement, capped at 20. After 5 idle frames a move animation falls back
  /// to the idle frame.
  /// </summary>
  int Nomoveframe_;

  enum AnimType
  {
      move,
      cast,
      none,
  }
  AnimType Animtype_;
  // Use this for initialization
  void Start () {      
      Debug.Log("主角开始了。。。。");
	}  
    /// <summary>
    /// Every enable resets position, cooldowns and weapon stats through ReStart, so MainPlayer.It
    /// and the equip table must already be available.
    /// </summary>
    void OnEnable()
  {      
      ReStart();
 }
	// Update is called once per frame
  void Update () {
      // Game over is checked before input and timers, so nothing recharges or moves after the run
      // ends.
      if (MainPlayer.It.IsGameOver)
      {
          if(!IsOver_)
              DieAnim();
          return;
      }
      TouchScreen();

      // Example: after 1.5 s the shade fill is (2 - 1.5) / 2 = 0.25. At 2 s it clears, the timer
      // restarts at 0 and the prop becomes usable again.
      if (!IsShiUse_)
      {
          if (MainPlayer.It.GetPropCount(Def.PropShibiaoqiang) > 0)
          {
              ShiTime_ = ShiTime_ + Time.deltaTime;
              PropShade_[0].fillAmount = (2 - ShiTime_) / 2;
              if (ShiTime_ >= 2)//持续时间
              {
                  PropShade_[0].fillAmount = 0;
                  ShiTime_ = 0;
                  IsShiUse_ = true;
              }
          }
      }
      if (!IsHuaUse_)
      {
          if (MainPlayer.It.GetPropCount(Def.PropShirenhua) > 0)
          {
              HuaTime_ = HuaTime_ + Time.deltaTime;
              PropShade_[2].fillAmount = (2 - HuaTime_) / 2;
              if (HuaTime_ >= 2)//持续时间
              {
                  PropShade_[2].fillAmount = 0;
                  HuaTime_ = 0;
                  IsHuaUse_ = true;
              }
          }
      }
      if (!IsHuiUse_)
      {
          if (MainPlayer.It.GetPropCount(Def.PropHuixuanbiao) > 0)
          {
              HuiTime_ = HuiTime_ + Time.deltaTime;
              PropShade_[1].fillAmount = (2 - HuiTime_) / 2;
              if (HuiTime_ >= 2)//持续时间
              {
                  PropShade_[1].fillAmount = 0;
                  HuiTime_ = 0;
                  IsHuiUse_ = true;
              }
          }
      }
      FutouCD();
	} 
  /// <summary>
  /// Any collider tagged Def.TagDie ends the run. The flag is shared with Update and every click
  /// handler, which all stop once it is set.
  /// </summary>
  void OnTriggerEnter(Collider other)    //碰撞处理  子弹
  {      
      if (MainPlayer.It.IsGameOver )
      {
          return;
      }
      if (other.tag  == Def.TagDie)//怪物触碰到
      {
            Debug.Log("game is over");
            MainPlayer.It.IsGameOver= true;                     
      }
    }

  /// <summary>
  /// Starts with all three props ready, empty shades and a fresh volley. AllBulletCount_ and
  /// NowBulletCount_ are left alone here; SetBulletCount resets them.
  /// </summary>
  public void ReStart()
  {

      //主武器    
      SetMainweapon();
      N_ShootCount_ = 0;
      B_IsShoot_ = true;
      Animtype_ = AnimType.none;
      Nomoveframe_ = 0;

      // ResetPosition uses the same start position.
      transform.localPosition = new Vector3(-465, 0, 0);
      IsOver_ = true;
      Debug.Log("restart..。。。。");

      RoleAnim_.SetAnim(1, 3, "diu_", 1, false);   
      RoleAnim_.Play();

      HuaTime_ = 0;
      HuiTime_ = 0;
      ShiTime_ = 0;
      MainTime_ = 0;

      IsHuaUse_ = true;
      IsHuiUse_ = true;
      IsShiUse_ = true;

      for (int i = 0; i < PropShade_.Length; i++)
      {
          PropShade_[i].fillAmount = 0;
      }
  }
  public void ResetPosition()
  {
      transform.localPosition = new Vector3(-465, 0, 0);
  }
  //触摸屏幕
  void TouchScreen()
  {
      // On mobile, only the first touch left of x 480 with a nonzero scaled vertical delta moves
      // the character, by delta times deltaTime times 0.3. A zero delta breaks the loop, so later
      // touches in that frame are not checked.
      int count = Input.touchCount;
      if (Application.platform == RuntimePlatform.Android ||
          Application.platform == RuntimePlatform.IPhonePlayer)
      {
          for (int i = 0; i < count; i++)
          {
              //判断是否在拉弹弓的区域内
              if (Input.touches[i].position.x < 480)    
              {
                  float f_y = Input.touches[i].deltaPosition.y * Time.deltaTime * 0.3f;
                  if (f_y == 0)
                  {
                      break;
                  }
                  transform.Translate(0, f_y, 0);
                  // Keeps the local y within -245 to 245 after each move.
                  if (transform.localPosition.y < -245)
                      transform.localPosition = new Vector3(transform.localPosition.x, -245, 0);
                  if (transform.localPosition.y > 245)
                      transform.localPosition = new Vector3(transform.localPosition.x, 245, 0);

                  // The crawl loop starts only from idle, so moving does not interrupt a cast
                  // animation.
                  if (Animtype_ == AnimType.none)
                  {
                      RoleAnim_.SetAnim(8, 1, "paxing_", 4, true);   
                      RoleAnim_.Play();
                      Animtype_ = AnimType.move;
                  }
                  Nomoveframe_ = 0;
                  // Returning skips the idle bookkeeping below, which keeps the move animation
                  // playing and the idle counter at 0.
                  return;
              }
          }
      }
      else
      {
          float f_y = GameInput.GetMouseMove().y * Time.deltaTime * 0.3f;
          if (f_y != 0)
          {
              transform.Translate(0, f_y, 0);
              if (transform.localPosition.y < -245)
                  transform.localPosition = new Vector3(transform.localPosition.x, -245, 0);
              if (transform.localPosition.y > 245)
                  transform.localPosition = new Vector3(transform.localPosition.x, 245, 0);

              if (Animtype_ == AnimType.none)
              {
                  RoleAnim_.SetAnim(8, 1, "paxing_", 4, true);
                  RoleAnim_.Play();
                  Animtype_ = AnimType.move;
              }
              Nomoveframe_ = 0;
              return;
          }
      }
      if (Nomoveframe_ < 20)
      {
          Nomoveframe_++;
      }
      // A cast returns to the idle frame once RoleAnim_ reports it is no longer started. A move
      // animation waits for 5 still frames, so a shorter pause keeps it playing.
      if (Animtype_ == AnimType.cast && !RoleAnim_.IsStart)
      {
          Animtype_ = AnimType.none;
          RoleAnim_.SetSingleFrame("diu_3");
      }
      if (Animtype_ == AnimType.move && Nomoveframe_ >= 5)
      {
          RoleAnim_.SetSingleFrame("diu_3");
          Animtype_ = AnimType.none;
      }
      
  }

  void CastAnim()
  {
      RoleAnim_.SetAnim(8, 3, "diu_", 2, false);  
      RoleAnim_.Play();
      Animtype_ = AnimType.cast;
  }


  IEnumerator WaitToShoot()
  {      
      yield return new WaitForSeconds(F_WaitTime_);
      B_IsShoot_ = true;
  }
  IEnumerator ShootCD()
  {
      yield return new WaitForSeconds(0.2f);
      B_IsShoot_ = true;
  }
  IEnumerator WaitCast()
  {      
      yield return 0;
  }
  


  /// <summary>
  /// When IsZhua_ is set, a click sets game over, but the shot below still runs in the same call.
  /// The direction is measured in screen pixels from the click toward the character.
  /// </summary>
  public void OnClickScreen()
  {
      Debug.Log("click screen");
      if (MainPlayer.It.IsGameOver)
          return;
      if (MainPlayer.It.IsZhua_)
      {
          MainPlayer.It.IsGameOver = true;
      } 
      Debug.Log("shoot");
      if (MainPlayer.It.WeaponType == Def.WeaponMain)//是四灵珠
      {
          Vector3 v3_MousePos = Input.mousePosition;
          Vector3 v3_ScreenPos = Camera_.WorldToScreenPoint(transform.position);

          Vector3 v3_Direction = v3_ScreenPos - v3_MousePos;
          Debug.Log("点击位置为：" + v3_MousePos);
          Debug.Log("角色坐标：" + v3_ScreenPos);
          ShotMain(v3_Direction);              
      }
  }
  /// <summary>
  /// Runs only while the weapon is locked and ammo remains. Example: with F_WaitTime_ 4, after 1 s
  /// the fill is (4 - 1) / 4 = 0.75; at 4 s the lock clears and MainTime_ restarts at 0.
  /// </summary>
  void FutouCD()//主武器CD
  {
      if (!B_IsShoot_&&AllBulletCount_ > NowBulletCount_ )
      {
          MainTime_ = MainTime_ + Time.deltaTime;
          PropShade_[3].fillAmount = (F_WaitTime_ - MainTime_) / F_WaitTime_;
          if (MainTime_ >= F_WaitTime_)//持续时间
          {
              PropShade_[3].fillAmount = 0;
              MainTime_ = 0;
              B_IsShoot_ = true;
          }
      }
  }
  
  /// <summary>
  /// Each frame, this moves the character down by deltaTime until its local y reaches -400. It then
  /// opens the settlement with reward money, kills, level and the Combo_Reward values for the three
  /// prop ids, each 0 when missing.
  /// </summary>
  public void DieAnim()
  {
      if (transform.localPosition.y > -400)
      { 
          transform.Translate(0, -Time.deltaTime, 0);
      }
      else
      {
          SettleAccounts.Open(true);
          
          int duck = MainPlayer.It.DeadDuckCount;
          int stage = MainPlayer.It.CurLevel;
          int money = MainPlayer.It.RewardMoney;

          int CoId1 = 0;
          int CoId2 = 0;
          int CoId3 = 0;
          int t = 0;
          if (MainPlayer.It.Combo_Reward.TryGetValue(Def.PropShibiaoqiang, out t))
          {
              CoId1 = t;
          }
          if (MainPlayer.It.Combo_Reward.TryGetValue(Def.PropHuixuanbiao, out t))
          {
              CoId2 = t;
          }
          if (MainPlayer.It.Combo_Reward.TryGetValue(Def.PropShirenhua, out t))
          {
              CoId3 = t;
          }                

          SettleAccounts.SetAccount(money, duck, stage, CoId1, CoId2, CoId3);
          IsOver_ = true;          
      }
  }

  /// <summary>
  /// Plays the throw animation, spends one prop and updates its label at once, then spawns the
  /// projectile 0.2 s later through WaitShibiaoqiang.
  /// </summary>
  void ShotShibiaoqiang()
  {
      RoleAnim_.SetAnim(4, 1, "diu_shibiaoqiang_", 1, false);   
      RoleAnim_.Play();
      Animtype_ = AnimType.cast;
      MainPlayer.It.AddProp(Def.PropShibiaoqiang, -1);
      int t_count = MainPlayer.It.GetPropCount(Def.PropShibiaoqiang);
      PropUI_.SetShibiaoqiangText(t_count);
      SqCoroutineExe.Execute(WaitShibiaoqiang());
  }
  /// <summary>
  /// The projectile is placed under parent, 20 units to the right of the character in parent space,
  /// and WeaponType goes back to Def.WeaponMain.
  /// </summary>
  IEnumerator WaitShibiaoqiang()
  {
      yield return new WaitForSeconds(0.2f);
      Shibiaoqiang prop = Instantiate(Shibiaoqiang_) as Shibiaoqiang;
      prop.transform.parent = parent.transform;
      //设置位置  大小传递参数
      prop.transform.localScale = new Vector3(1, 1, 1);

      Vector3 vec = BulletPos(new Vector3(20, 0, 0));


      prop.transform.localPosition = vec;
      prop.gameObject.SetActive(true);
      MainPlayer.It.WeaponType = Def.WeaponMain;    //发射完毕变更武器
  }
  /// <summary>
  /// The ready flag is cleared even when the count is 0. Since Update's recharge only runs while
  /// the prop is owned, the button then stays locked until one is added.
  /// </summary>
  public void OnShibiaoqiangClick()
  {
      Debug.Log("发射石标枪");
      if (MainPlayer.It.IsGameOver)
          return;
      if (MainPlayer.It.IsZhua_)
      {
          MainPlayer.It.IsGameOver = true;
      } 
      if(IsShiUse_)
      {
          IsShiUse_ = false;
          if (MainPlayer.It.GetPropCount(Def.PropShibiaoqiang) > 0)
          {
              ShotShibiaoqiang();
          }
      }
  }
  /// <summary>
  /// Same flow as ShotShibiaoqiang, with its own animation, label and spawn coroutine.
  /// </summary>
  void ShotHuixuanbiao()
  {
      RoleAnim_.SetAnim(4, 1, "diu_huixuanbiao_", 1, false);   
      RoleAnim_.Play();
      Animtype_ = AnimType.cast;
      MainPlayer.It.AddProp(Def.PropHuixuanbiao, -1);
      int t_count = MainPlayer.It.GetPropCount(Def.PropHuixuanbiao);
      PropUI_.SetHuixuanbiaoText(t_count);
      SqCoroutineExe.Execute(WaitHuixuanbiao());
  }
  IEnumerator WaitHuixuanbiao()
  {
      yield return new WaitForSeconds(0.2f);
      Huixuanbiao prop = Instantiate(Huixuanbiao_) as Huixuanbiao;
      prop.transform.parent = parent.transform;
      //设置位置  大小传递参数
      prop.transform.localScale = new Vector3(1, 1, 1);

      Vector3 vec = BulletPos(new Vector3(20, 0, 0));


      prop.transform.localPosition = vec;
      prop.gameObject.SetActive(true);
      MainPlayer.It.WeaponType = Def.WeaponMain;    //发射完毕变更武器
  }
  /// <summary>
  /// Same ready-flag rules as OnShibiaoqiangClick, using IsHuiUse_.
  /// </summary>
  public void OnHuixuanbiaoClick()
  {       
      if (MainPlayer.It.IsGameOver)
          return;
      if (MainPlayer.It.IsZhua_)
      {
          MainPlayer.It.IsGameOver = true;
      } 
      if (IsHuiUse_)
      {
          IsHuiUse_ = false;
          if (MainPlayer.It.GetPropCount(Def.PropHuixuanbiao) > 0)
          {
              ShotHuixuanbiao();
          }
      }
  }
  /// <summary>
  /// Like the other props, but the spawn in WaitShirenhua waits 0.5 s instead of 0.2 s.
  /// </summary>
  void ShotShirenhua()
  {
      RoleAnim_.SetAnim(4, 1, "tongqiang_", 3, false);   
      RoleAnim_.Play();
      Animtype_ = AnimType.cast;
      MainPlayer.It.AddProp(Def.PropShirenhua, -1);
      int t_count = MainPlayer.It.GetPropCount(Def.PropShirenhua);
      PropUI_.SetShirenhuaText(t_count);
      SqCoroutineExe.Execute(WaitShirenhua());

  }
  IEnumerator WaitShirenhua()
  {
      yield return new WaitForSeconds(0.5f);
      Shirenhua prop = Instantiate(Shirenhua_) as Shirenhua;
      prop.transform.parent = parent.transform;
      //设置位置  大小传递参数
      prop.transform.localScale = new Vector3(1, 1, 1);

      Vector3 vec = BulletPos(new Vector3(20, 0, 0));


      prop.transform.localPosition = vec;
      prop.gameObject.SetActive(true);
      MainPlayer.It.WeaponType = Def.WeaponMain;    //发射完毕变更武器
  }
  /// <summary>
  /// Same ready-flag rules as OnShibiaoqiangClick, using IsHuaUse_.
  /// </summary>
  public void OnShirenhuaClick()
  {
      if (MainPlayer.It.IsGameOver)
          return;
      if (MainPlayer.It.IsZhua_)
      {
          MainPlayer.It.IsGameOver = true;
      } 
      if (IsHuaUse_)
      {
          IsHuaUse_ = false;
          if (MainPlayer.It.GetPropCount(Def.PropShirenhua) > 0)
          {
              ShotShirenhua();
          }
      }
  }
  /// <summary>
  /// The ammo check runs before the cooldown check. The label shows what remains after this shot:
  /// with AllBulletCount_ 10 and NowBulletCount_ 3 it shows 6, and CreateBullet then raises
  /// NowBulletCount_ to 4.
  /// </summary>
  void ShotMain(Vector3 direc)
  {
      if (AllBulletCount_ <= NowBulletCount_)//超过本关最大子弹数量 不在发射子弹
      {
          Debug.Log("子弹已经用完了。。。。。");
          return;
      }
        
      if (!B_IsShoot_)
      {
          return;
      }
      int count = AllBulletCount_ - NowBulletCount_-1;
      PropUI_.SetFutouText(count);
      CastAnim();
      N_ShootCount_++;
      CreateBullet(BulletType, direc);
      // After N_MaxShootCount_ consecutive shots the weapon locks for the cooldown. For example,
      // with ContinueCount 3, the third tap starts the F_WaitTime_ recharge.
      if (N_ShootCount_ >= N_MaxShootCount_)
      {
          N_ShootCount_ = 0;
          B_IsShoot_ = false;
      }
      else
      {
          B_IsShoot_ = true;
      }
        
  }
  IEnumerator CountDown()
  {     
      while (true)
      {
          yield return new WaitForSeconds(0.02f);
      }
     
  }

  /// <summary>
  /// Instantiates the bullet prefab under parent at pos, with unit scale.
  /// </summary>
  BulletObj CreateBul(Vector3 pos)
  {
      BulletObj bullet = Instantiate(BulletObj_bullet_) as BulletObj;
      if(bullet == null)
      {
          Debug.Log("null");
      }
      bullet.transform.parent = parent.transform;
      bullet.transform.localPosition = pos;
      bullet.transform.localScale = new Vector3(1f, 1f, 1f);
      return bullet;
  }
  void CreateOne(Vector3 direc)
  {
      Vector3 vec = BulletPos(Vector3.zero);
      BulletObj bullet = CreateBul(vec);
      if (bullet == false)
          return;
      
      bullet.SetInfo(BulletSpeed_,direc);
      bullet.gameObject.SetActive(true);
  }
  /// <summary>
  /// Rotates the direction about z by -5 + i * 10, which gives -5 and +5 degrees, all from the same
  /// spawn point.
  /// </summary>
  void CreateTwo(Vector3 direc)
  {
      for (int i = 0; i < 2; i++)
      { 
          Vector3 vec = BulletPos(Vector3.zero);
          BulletObj bullet = CreateBul(vec);
          if (bullet == false)
              return;


          Vector3 pos = direc;
          Vector3 pos1 = Quaternion.Euler(0, 0, -5 + i * 10) * pos;
          bullet.gameObject.SetActive(true);
          bullet.SetInfo(BulletSpeed_,pos1);
      }
  }
  /// <summary>
  /// Rotates the direction about z by -5 + i * 5, which gives -5, 0 and +5 degrees.
  /// </summary>
  void CreateThree(Vector3 direc)
  {

      for (int i = 0; i < 3; i++)
      { 
          Vector3 vec = BulletPos(Vector3.zero);
          BulletObj bullet = CreateBul(vec);
          if (bullet == false)
              return;

          Vector3 pos = direc;
          Vector3 pos1 = Quaternion.Euler(0, 0, -5 + i * 5) * pos;
          Debug.Log("位置：" + bullet.transform.position + "方向1：" + pos + " 方向;" + pos1);
          bullet.gameObject.SetActive(true);
          bullet.SetInfo(BulletSpeed_,pos1);
      }
  }
  /// <summary>
  /// Gives the character's position relative to parent by subtracting the two local positions, then
  /// adds the offset. Example: character at (-465, 100), parent at (0, 0) and offset (20, 0) give
  /// (-445, 100).
  /// </summary>
  Vector3 BulletPos(Vector3 vec3)
  {
      float x = transform.localPosition.x - parent.transform.localPosition.x + vec3.x;
      float y = transform.localPosition.y - parent.transform.localPosition.y + vec3.y;
      return new Vector3(x, y, 0);
  }
  void CreateBullet(int count,Vector3 direc)
  {
      // Ammo is counted before the switch, so an unknown count still uses one.
      NowBulletCount_++;
      switch (count)
      {
          case 1:
              CreateOne(direc);
              break;

          case 2:
              CreateTwo(direc);
              break;

          case 3:
              CreateThree(direc);
              break;
          default:
              break;
      }
      
  }

  /// <summary>
  /// If the equip table has no entry for the weapon level, the previous stats stay in effect. The
  /// ammo label shows AllBulletCount_ as it stands when this runs.
  /// </summary>
  void SetMainweapon()
  {
      int t_level = MainPlayer.It.MainWeaponLevel;    //首先看玩家当前使用的武器
      EquipReference t_equip =  Global.equip.GetReference(t_level);
      if( t_equip == null)
      {
          Debug.Log("主武器为空。。。。。");
          return;
      }
      Debug.Log("主武器 " + t_level);
      N_MaxShootCount_ = t_equip.ContinueCount;
      F_WaitTime_ = (float)t_equip.WaitTime;
      BulletType = t_equip.BulletCount;
      BulletSpeed_ = (float)t_equip.Speed;
      PropUI_.SetFutouText(AllBulletCount_);
  }
  /// <summary>
  /// Starts a fresh ammo budget with nothing used yet, then refreshes all three prop labels from
  /// MainPlayer; the parameter is reused as a temporary.
  /// </summary>
  public void SetBulletCount(int count)  //设置子弹数量
  {
      AllBulletCount_ = count;
      NowBulletCount_ = 0;
      count = MainPlayer.It.GetPropCount(Def.PropHuixuanbiao);
      PropUI_.SetHuixuanbiaoText(count);
      count = MainPlayer.It.GetPropCount(Def.PropShibiaoqiang);
      PropUI_.SetShibiaoqiangText(count);
      count = MainPlayer.It.GetPropCount(Def.PropShirenhua);
      PropUI_.SetShirenhuaText(count);
  }
}
