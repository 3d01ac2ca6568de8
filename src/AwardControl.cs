/*
 * Holds one award's id, item kind and item count and shows its sprite; InitAwardInfo sets all four
 * in one call and keeps no other state.
 */
using UnityEngine;

/// <summary>
/// 创建时间：3/20/2017
/// 功能：奖项控制类
/// 修改记录：
/// </summary>
public class AwardControl : MonoBehaviour
{
    public UISprite awardSprite_;   //奖项精灵
    public int awardId_;            //奖项编号
    public int awardPropId_;        //奖项道具种类
    public int awardPropCount;      //道具数量

	void Start ()
    {
		
	}

    //奖项初始化
    public void InitAwardInfo(int id, int aid, int count, string path)
    {
        awardId_ = id;
        awardPropId_ = aid;
        awardPropCount = count;
        awardSprite_.spriteName = path;
    }
}
