/*
 * Throws a pine cone in an arc. SetGravity places it at (-72, 42) and starts Move, which shifts it
 * left at 400 units per second while y follows 42 + g(1 − t²), with t counting down from 1 to 0
 * and back up. It is destroyed when y drops below 0, when x passes -480, or on game over.
 */
using UnityEngine;

public class PineCone : MonoBehaviour {
    private float Gravity_ =300f;
    private float HVelo_;
    private float VVelo_;
    private float time_;
    private float StartDistance_;
    private bool IsMax_;
    private float Distance_;

    public bool Isstart_;

    // Use this for initialization
	void Start () {
	    HVelo_=400f;
	}

	// Update is called once per frame
	void FixedUpdate () {
         if (MainPlayer.It.IsGameOver&&this.gameObject)
        {
            Destroy(this.gameObject);
        }
	    if(Isstart_)
	    {
	       Move();
	    }

	}

    void Move()
    {
        float x = this.transform.localPosition.x - HVelo_ * Time.deltaTime;
        float y=0;
        if(!IsMax_)
        {
            time_ -= Time.deltaTime;
            // StartDistance_ − g·t² rises as t shrinks and peaks at 42 + g when t reaches 0; then
            // t grows and y falls. With g 300 the peak is 342 after 1 second.
            Distance_ = Gravity_ * time_ * time_;
            y = StartDistance_- Distance_;
            if(time_<=0)
            {
                IsMax_ = true;
            }
        }
        else
        {
            time_ += Time.deltaTime;
            Distance_ = Gravity_ * time_ * time_;
            y = StartDistance_ - Distance_;
        }

        this.transform.localPosition =new Vector3(x ,y, 0);
        // At 400 units per second, x passes -480 after about 1.02 seconds (−72 − 400 × 1.02), so
        // the cone is removed shortly after its peak.
        if(y<0||x<-480)
        {
            if (this.gameObject)
            {
                Destroy(this.gameObject);
            }
        }
     }


    public void SetGravity(float value)
    {
        transform.localPosition = new Vector3(-72,42,0);//设置松果的下落位置
        Gravity_ = value;//下落的重力加速度
        time_ = 1;
        // Starting time_ at 1 puts the arc at its launch height: StartDistance_ − g × 1 = 42.
        StartDistance_ = transform.localPosition.y+Gravity_ * time_ *time_;
        Isstart_ = true;
    }

    private void OnDisable()
    {
        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
    }
}
