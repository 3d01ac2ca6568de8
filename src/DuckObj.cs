/*
 * Base component for ducks, also used by BubbleCoin. CreateDuck fills the id, waypoints and stats
 * from the duck, path and current-level configs. DeadAnim plays the falling animation and removes
 * the object 0.5 s later through the shared SqCoroutineExe runner. Disabling the object destroys
 * it, and OnDestroy stops a pending death coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class DuckObj : MonoBehaviour 
{
    public UISprite Sp_Icon_;
    public int N_Path_;
    public int N_ID_;
    public float ScareValue_;
    public ScareDuck ScareDuck_;
    public List<Point2> waypoint_;
    public float F_FlySpeed_=1;
    public int DuckLife;
    public bool IsDead_;
    public UISpriteAnimation Spriteanim_;
    public GameObject SprBoom_;
    public UISprite SprDuck_;
    public PlayAnim PlayAnim_;
    public int RewardCoin_;
    public int FeatherCount_;
    public TweenScale FeatherScale_;
    public TweenScale CoinScale_;
    public void CreatePath(int pathid)
    {
        PathReference pathreference = Global.path.GetReference(pathid);
        if (pathreference == null)
        {
            Debug.Log("路径空。。。。。。");
        }
            // This shares the config's list object, so changing waypoint_ changes the path config
            // too.
            waypoint_ = pathreference.MainPoint;
    }

    /// <summary>
    /// Deactivating a duck removes it for good.
    /// </summary>
    void OnDisable()
    {
        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
    }
    public void CreateDuck(int duckid, int pathid,float velo)
    {
        N_ID_ = duckid;
        CreatePath(pathid);
        DuckReference duckreference = Global.duck.GetReference(duckid);
        PassReference passreference = Global.pass.GetReference(MainPlayer.It.CurLevel);
        if (duckreference == null || passreference == null)
        {
            return;
        }
        // Example: base Life 3 plus level AddDuckLife 2 gives 5. If either config is missing the
        // method returns before this, leaving life, coin and feather at their earlier values.
        DuckLife = duckreference.Life + passreference.AddDuckLife;
        RewardCoin_ = duckreference.Coin;
        FeatherCount_ = duckreference.Feather;
        SetDuck(duckreference.ScareValue,velo);
    }

    public void SetDuck(float value,double v=1)
    {
        ScareDuck_.SetScare(value);
		F_FlySpeed_=(float)v;
    }

    public void EndCombo()
    {
        // Example: CombosNow 7 and CombosMax 5 become max 7 and current 0.
        if (MainPlayer.It.CombosNow > MainPlayer.It.CombosMax)
        {
            MainPlayer.It.CombosMax = MainPlayer.It.CombosNow;
        }
        MainPlayer.It.CombosNow = 0;
    }

    public void DeadAnim()
    {
        IsDead_ = true;
        Spriteanim_.enabled = false;
        SprDuck_.enabled = false;
        SprBoom_.SetActive(true);
        PlayAnim_.SetAnim(8, 5, "yazidiaoluo_", 3, false);
        PlayAnim_.Play();
        // The routine runs on SqCoroutineExe, not on this object. The enumerator is kept because
        // Stop needs that same instance.
        SqCoroutineExe.Execute(deadAnim_ie = WaitToDie());
    }
    IEnumerator deadAnim_ie;
    IEnumerator WaitToDie()
    {
        yield return new WaitForSeconds(0.5f);
        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
    }

    public void FeatherAnim()
    {
        CoinScale_.ResetToBeginning();
        CoinScale_.PlayForward();

        FeatherScale_.ResetToBeginning();
        FeatherScale_.PlayForward();
    }

    /// <summary>
    /// This never ends on its own; whoever starts it must stop it.
    /// </summary>
    public IEnumerator DuckFlyMusic()
    {
        while (true)
        {
            AudioManage.PlayEffect(AudioManage.SoundEffectType.duck_fly);
            yield return new WaitForSeconds(0.3f);
        }
    }

    void OnDestroy()
    {
        if (deadAnim_ie != null)
        {
            SqCoroutineExe.Stop(deadAnim_ie);
            deadAnim_ie = null;
        }
    }
}
