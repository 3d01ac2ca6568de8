using UnityEngine;

public class Tongqiang : WeaponProp {
	


	// Use this for initialization
	void Start () {
		PosY = this.transform.localPosition.y;
		
	}
	
	void FixedUpdate () {

		Move ();
	}


	void Move()
	{
		// Fall speed grows over time; the drop is 4.9 * t * t, taken from the starting height.
		time_ += Time.deltaTime;
		
		float x = this.transform.localPosition.x + hVelocity_ * Time.deltaTime;
		Distance_ =  4.9f * time_ * time_;							
		
		float y = PosY - Distance_;
		
		this.transform.localPosition = new Vector3 (x, y, 0);
		// Removed once it falls below y 0.
		if (y < 0) {
			Destroy (this.gameObject);
		}
	}
	

}
