/*
 * Flies an object on a gravity arc until it hits something tagged as a normal duck or death. On a
 * hit it freezes in place, swaps the small model for the big one and runs WaitAnim. WaitAnim
 * disables the collider and starts a fade after one second, then destroys the object after another
 * second.
 */
using UnityEngine;
using System.Collections;

public class Shirenhua : WeaponProp {
	
	private const float Gravity_ = 300;				//重力常量
	
	Vector3 LastVec_;
	Vector3 NowVec_;
	
	float StartDistance_;							//初始高度
	bool IsMax_ = false;
	
	bool IsOver_;
	
	public TweenAlpha TweenAlpha_;
	public BoxCollider BoxCollider_;
	public GameObject Big_;
	public GameObject Small_;
	// Use this for initialization
	void Start () {
		time_ = 0.5f;
		IsOver_ = false;
		StartDistance_ = this.transform.localPosition.y + Gravity_ * time_ * time_;
		
		AudioManage.PlayEffect (AudioManage.SoundEffectType.shirenhua_fly02);
	}

	void OnTriggerEnter(Collider other) {
		if (IsOver_)
			return;
		if (other.tag == Def.TagNormalDuck || other.tag == Def.TagDie) {
			AudioManage.PlayEffect (AudioManage.SoundEffectType.shirenhua_eat);
			// IsOver_ stops movement and keeps later hits from retriggering.
			IsOver_ = true;
			Big_.SetActive(true);
			Small_.SetActive(false);
			
			SqCoroutineExe.Execute(waitAnim_ie = WaitAnim());
		}
		
	}

	void FixedUpdate () {
		if(MainPlayer.It.IsGameOver&&gameObject){
			StopCorou();
			Destroy(gameObject);
		}

		if (IsOver_)
			return;
		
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
		
		this.transform.localPosition = new Vector3 (x, y, 0);
		

		// The object is removed once it falls below zero height or passes x 1200, and any pending
		// coroutine is stopped first.
		if (y < 0 || x > 1200) {
			StopCorou ();
			Destroy (this.gameObject);
		}
	}
	
	
	/// <summary>
	/// This is kept so StopCorou can stop the coroutine through SqCoroutineExe. Nulling it
	/// afterwards makes repeated calls from OnDisable, OnDestroy and the exit paths do nothing.
	/// </summary>
	IEnumerator waitAnim_ie;
	IEnumerator WaitAnim()
	{
		yield return new WaitForSeconds(1);
		BoxCollider_.enabled = false;
		TweenAlpha_.enabled = true;
		
		yield return new WaitForSeconds(1);
		
		if (gameObject != null) {
			StopCorou ();
			Destroy (gameObject);
		}
	}

	
	void OnDisable()
	{
		if(this.gameObject!=null)
		{
			StopCorou();
			Destroy (this.gameObject);
		}
	}
	
	void OnDestroy()
	{
		StopCorou ();
	}

	void StopCorou()
	{
		if(waitAnim_ie!=null){
			SqCoroutineExe.Stop(waitAnim_ie);
			waitAnim_ie = null;
		}
	}
}
