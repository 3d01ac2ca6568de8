/*
 * Base for obstacles. It holds the life, reward and speed that SetID loads from the obstacle
 * table, plus shared helpers that spawn the hit effect and pay out coins on a kill.
 */
using UnityEngine;

public class ObstacleObj : MonoBehaviour
{
    public UISprite Sp_Icon_;
    //主角
    public WeaponObj Role_;
    //执行路径
    private int actionPath_;

    delegate void RunActionPath();
    RunActionPath backcall_;
    public int ID;
    //障碍物生命
    public int ObsLife;
    //死亡奖励的金币数量
    public int ObsMoney;

    public float Velocity_ = 10f;

    private void OnDisable()
    {
        // Any deactivation destroys the obstacle, so it cannot be disabled and reused.
        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
    }

    public void SetID(int id, int addlife)
    {
        ID = id;
        // With no table entry the method returns early, leaving the inspector values in place.
        ObstacleReference obr = Global.obstacle.GetReference(id);
        if (obr == null)
        {
            Debug.Log("obr为空。。。。。。");
            return;
        }
        Velocity_ = (float)obr.Speed;
        // addlife is added on top of the table life.
        ObsLife = obr.Life + addlife;
        ObsMoney = obr.Money;
        Debug.Log("速度 " + Velocity_);
    }



    //击中动画
    public void AnimPlay(Vector3 pos)
    {
        if (GameUI.instance_ != null)
        {
            GameUI.instance_.CreateHitObj(pos);
        }
    }

    public void CreateCoinBoom()
    {
        //玩家金币增加
        MainPlayer.It.AddMoney(ObsMoney);
        //玩家奖励金币更新(关卡奖励结算)
        MainPlayer.It.RewardMoney += ObsMoney;


        //获得金币动画
        if (GameUI.instance_ != null)
        {
            // Integer division gives one coin animation per 10 money, rounded down: ObsMoney 35
            // passes 3, and under 10 passes 0.
            int num = ObsMoney / 10;
            Vector3 pos = this.transform.position;
            GameUI.instance_.CreateCoinBoom(num, pos);
        }
    }

}
