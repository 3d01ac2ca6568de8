/*
 * Shows the prop reward for the player's current combo. On enable it looks the reward up by
 * ComboId, picks the prop icon and a target slot, and starts at BeginPos_. FixedUpdate floats it
 * up while slowing, then accelerates it toward the slot. Within 0.1 units it refreshes that prop's
 * count in PropUI_ and destroys itself.
 */
using UnityEngine;

public class ComboReward : MonoBehaviour 
{
	public UISprite Prop_;
	public UILabel PropCount_;
    public Transform[] PropPos_;
	public Transform BeginPos_;
	public PropUI PropUI_;

	private bool isup_;
	private Vector3 direcpos_;
	private float speed_;
	private float acceleration_;
	private int pid_;

	void Start () 
	{
		// Start runs after the first OnEnable but before any FixedUpdate, so these values set the
		// launch. Speed 0.5 dropping by 1 per second gives 0.5 s of rise covering 0.125 units.
		isup_=true;
		speed_=0.5f;
		acceleration_=1f;
	}

    void OnEnable()
    {
        PropRewardReference propRewardReference = Global.propreward.GetReference(MainPlayer.It.ComboId);
        if (propRewardReference == null)
        {
            if (this.gameObject != null)
            {
                Destroy(this.gameObject);
            }
            return;
        }
		int id=propRewardReference.ProID;
		int count=propRewardReference.PropCount;
        CreateComboReward(id, count);

         this.transform.position = BeginPos_.position;
    }

	void FixedUpdate () 
	{
		if(isup_)
		{
			MoveUp();
		}
		else
		{
			MoveDown();
		}
	}
	
	public void CreateComboReward(int id , int count)
	{
		string sprname = string.Empty;
		// Only the three known prop ids choose an icon and slot. Any other id leaves an empty
		// sprite name and the earlier target, which is zero the first time.
		if(id == Def.PropShibiaoqiang)
		{
			sprname="wuqitubiao_02";
			direcpos_=PropPos_[0].position;
		}
		else if(id == Def.PropHuixuanbiao)
		{
			sprname="wuqitubiao_03";
			direcpos_=PropPos_[1].position;
		}
		else if(id == Def.PropShirenhua)
		{
			sprname="wuqitubiao_04";
			direcpos_=PropPos_[2].position;
		}
		Prop_.spriteName=sprname;
		pid_=id;
		PropCount_.text = "x" + count.ToString();
	}	

	void MoveUp()
	{
		this.transform.Translate(0,speed_*Time.deltaTime,0);
		speed_-=Time.deltaTime*acceleration_;
		if(speed_<=0)
		{
			isup_=false;
		}
	}

	void MoveDown()
	{
		float dir_x = direcpos_.x-this.transform.position.x;
		float dir_y =direcpos_.y-this.transform.position.y;
		float dis= dir_x*dir_x+dir_y*dir_y;
		Vector3 dir=new Vector3(dir_x,dir_y,0);
		// Destroy takes effect at frame end, so the move below still runs this step.
		if(dis<=0.01f)
		{
			if(pid_==Def.PropShibiaoqiang)
			{
				PropUI_.SetShibiaoqiangText(MainPlayer.It.GetPropCount(pid_));
			}
			else if(pid_==Def.PropHuixuanbiao)
			{
				PropUI_.SetHuixuanbiaoText(MainPlayer.It.GetPropCount(pid_));
			}
			else if(pid_==Def.PropShirenhua)
			{
				PropUI_.SetShirenhuaText(MainPlayer.It.GetPropCount(pid_));
			}
			
			if(this.gameObject != null)
			{
				Destroy(this.gameObject);
			}
		}

		// Speed grows from zero while descending, so the approach quickens every step.
		speed_+=Time.deltaTime*acceleration_;
		dir.Normalize();
		this.transform.Translate(dir*Time.deltaTime*speed_);
	}

}
