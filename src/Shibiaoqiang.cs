/*
 * Moves a thrown spear along a parabola at the inherited horizontal speed and turns its
 * Shibiaoqiang_ child to follow the flight path. The spear is destroyed once it drops below height
 * zero or the game ends.
 */
using UnityEngine;

public class Shibiaoqiang : WeaponProp {

	
	public Transform Shibiaoqiang_;
	private const float Gravity_ = 300;				//重力常量
	
	Vector3 LastVec_;
	Vector3 NowVec_;
	
	float StartDistance_;							//初始高度
	bool IsMax_ = false;
	
	// Use this for initialization
	void Start () {
		time_ = 0.5f;
		// With time_ at 0.5 and Gravity_ at 300, the apex sits 75 units above the starting height
		// and is reached when time_ hits zero.
		StartDistance_ = this.transform.localPosition.y + Gravity_ * time_ * time_;
		
		PosY = this.transform.localPosition.y;
		
		LastVec_ = new Vector3 (1, 0, 0);
		
		
		AudioManage.PlayEffect (AudioManage.SoundEffectType.item_biaoqiang);
	}

	void FixedUpdate () {
		if(MainPlayer.It.IsGameOver&&gameObject){
			Destroy(gameObject);
		}
		Move ();
	}

	
	void Move()
	{
		float x = this.transform.localPosition.x + hVelocity_ * Time.deltaTime;
		
		float y = 0;
		if (!IsMax_) {
			time_ -= Time.deltaTime;
			
			Distance_ = Gravity_ * time_ * time_;						//位移 = 重力常量 * 当前时间 * 当前时间
			y = StartDistance_ - Distance_;					//当前高度 = 初始高度 - 位移
			
			if (time_ <= 0) {
				IsMax_ = true;
			}
		} else {
			time_ += Time.deltaTime;
			
			Distance_ = Gravity_ * time_ * time_;						//位移 = 重力常量 * 当前时间 * 当前时间
			y = StartDistance_ - Distance_;					//当前高度 = 初始高度 - 位移
		}
		NowVec_ = new Vector3 (x, y, 0) - new Vector3 (this.transform.localPosition.x, this.transform.localPosition.y, 0);
		
		
		// Vector3.Angle is unsigned, so the child always turns clockwise by the change in step
		// direction.
		float  angle = Vector3.Angle (LastVec_, NowVec_);
		LastVec_ = NowVec_;
		
		
		this.transform.localPosition = new Vector3 (x, y, 0);
		Shibiaoqiang_.Rotate (0, 0, -angle);

		if (y < 0) {
			Destroy (this.gameObject);
		}
	}
	
	
	void OnDisable()
	{
		if(this.gameObject!=null)
		{
			Destroy (this.gameObject);
		}
	}
}
