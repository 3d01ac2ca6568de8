/*
 * A projectile that spins its child each frame and slides every physics step opposite to the
 * direction given to SetInfo. It is destroyed on game over, on touching an object tagged as a
 * normal duck or death, or on leaving the play bounds.
 */
using UnityEngine;

public class BulletObj : MonoBehaviour {
	public UISprite Sp_Icon_;
	
	Vector3 V3_Direction_;
	
	public Transform  child_;
	public bool B_IsMove_;
	public float speed_ = 0.002f;

	enum TagType {
		NormalDuck,
	}
	// Use this for initialization
	void Start () {
	}

	void  OnEnable (){
		B_IsMove_ = true;	
	}

	void FixedUpdate () {

		if (MainPlayer.It.IsGameOver&&gameObject) {
			Destroy (gameObject);
		}
		if (B_IsMove_) {
			this.child_.Rotate (0, 0, -Time.deltaTime * 400);
			transform.Translate (- V3_Direction_.normalized* speed_);
		}
		DestroyIfOutside ();
	}

	void OnTriggerEnter(Collider other) {
		Debug.Log ("碰：" + other.name);
		if (other.tag == Def.TagNormalDuck || other.tag == Def.TagDie) {
			Destroy(gameObject);
		}
		
	}
	
	public void SetInfo(float speed,Vector3 direction){
		// Speed is scaled by 0.02, so SetInfo(10, d) moves the bullet 0.2 units per fixed step.
		speed_ = speed * 0.02f;
		V3_Direction_ = new Vector3(direction.x,direction.y,0);
	}

	void DestroyIfOutside()
	{
		// X is only checked on the right edge.
		if(this.transform.localPosition.x>1200||this.transform.localPosition.y>640||this.transform.localPosition.y<-640)
		{
			Destroy(this.gameObject);
		}
	}

}
