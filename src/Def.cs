/// <summary>
/// Holds shared game constants: an invalid-ID marker, purchase currencies, duck states, activity
/// and weapon kinds, prop IDs, collider tag strings, difficulty grades, main-weapon level bounds, a
/// lucky-day timer and the duck path speed.
/// </summary>
public class Def  {

	public const int INVALID = -1;  				// 无效的ID
	/// <summary>
	/// Only INVALID and Path_Velocity are const; these and the other fields are mutable statics
	/// that any code can reassign at runtime.
	/// </summary>
	public static int BuyUseJinbi = 1;
	public static int BuyUseXing = 2;
	public static int BuyUseYumao = 3;
	public static int BuyUseDiaoluo = 4;
	
	public static int DuckStateNormal = 1;
	public static int DuckStateNormalToScare = 2;
	public static int DuckStateScare = 3;
	
	//活动类型
	public static int ActivityNormal = 1;
	public static int ActivityHoliday = 2;
	
	//武器类型
	public static int WeaponMain = 1;
	public static int WeaponTongQiang = 2;
	public static int WeaponShiBiaoQiang = 3;
	public static int WeaponHuiXuanBiao = 4;
	public static int WeaponShiRenHua = 5;

	/// <summary>
	/// Prop IDs are numbered apart from the weapon kinds: Shibiaoqiang is 1 as a prop but 3 as a
	/// weapon.
	/// </summary>
	public static int PropShirenhua = 3;
	public static int PropShibiaoqiang = 1;
	public static int PropHuixuanbiao = 2;
	
	public static string TagBullet = "Bullet";
	public static string TagNormalDuck = "NormalDuck";
	public static string TagDuckScare = "DuckScare";
	public static string TagProp = "Prop";
	public static string TagDie = "Die";
	

	//关卡难度等级
	public static int GradeOfDif_1 = 1;
	public static int GradeOfDif_2 = 2;
	public static int GradeOfDif_3 = 3;
	public static int GradeOfDif_4 = 4;
	public static int GradeOfDif_5 = 5;

	public static int MinMainWeaponLevel = 1;
	public static int MaxMainWeaponLevel = 8;
	public static int LuckyDayTimer = 5;
	public const float Path_Velocity = 10.0f; 					// 鸭子的速度
}
