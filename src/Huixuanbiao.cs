/*
 * Flies a thrown object to the right along an arc, then steers it back toward a point offset from
 * Role_ until it is destroyed. Its height comes from a countdown: time_ drops from 0.8 to 0 while
 * the object climbs to the apex, then counts up again as it falls.
 */
using UnityEngine;

public class Huixuanbiao : MonoBehaviour {
	
	public Transform Role_;
	private const float Gravity_ = 100;				//重力常量
	
	float StartDistance_;							//回旋镖的初始高度
	float Velocity_ = 620f;
	bool IsMax_ = false;
	bool IsForward_ = true;
	float BackVelocity = 2f;
	
	float Distance_;     
	private float dtime=0;
	// Use this for initialization
	void Start () {

		//计算初始高度
		StartDistance_ = this.transform.localPosition.y + Gravity_ * time_ * time_;
		
		AudioManage.PlayEffect (AudioManage.SoundEffectType.item_huixuanbiao);
	}
	
	private float time_ = 0.8f;
	
	void FixedUpdate () {

		if(MainPlayer.It.IsGameOver&&gameObject){
			Destroy(gameObject);
		}
		Move ();
	}

	
	void Move()
	{
		dtime += Time.deltaTime;
		
		if (IsForward_) {
			{
				float x = this.transform.localPosition.x + Velocity_ * Time.deltaTime;
				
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
				this.transform.localPosition = new Vector3 (x, y, 0);
				if(this.transform.localPosition.x>=1100){
					IsForward_=false;
					Debug.Log("前一段时间："+dtime);
				}
			}
		} else {
			// Points from this object toward Role_'s local position shifted by (480, 320), and
			// only the direction is kept.
			float x = 480f + Role_.localPosition.x - this.transform.localPosition.x;
			float y = 320f + Role_.localPosition.y - this.transform.localPosition.y;
			Vector3 vec= new Vector3 (x, y, 0).normalized * Time.deltaTime * BackVelocity;
			this.transform.Translate (vec);
			
			
			if (this.transform.localPosition.x <= Gravity_) {
				Debug.Log("后一段时间："+dtime);
				Destroy(this.gameObject);
			}
		}
	}


	void OnDisable(){
		if(this.gameObject!=null){
			Destroy(this.gameObject);
		}
	}
		

}
