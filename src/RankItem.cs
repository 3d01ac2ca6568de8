/*
 * Fills one leaderboard row with a rank sprite, a player name, a feather count and a day count.
 */
using UnityEngine;

/// <summary>
/// 创建时间：2017-5-16
/// 功能：一个玩家情况对象
/// 修改记录：
/// </summary>
public class RankItem : MonoBehaviour
{
    public UISprite rankPic_;       //排名
    public UILabel playerName_;     //玩家名称
    public UILabel featherNum_;     //玩家羽毛数量
    public UILabel dayNum_;         //玩家得分天数

	void Start ()
    {

	}

    //初始化玩家情况
    public void InitRankItem(int ranking, string name, int feather, int days)
    {
        // ranking is zero-based: 0 selects Top_Num_1 and 2 selects Top_Num_3.
        rankPic_.spriteName = "Top_Num_" + (ranking + 1);
        playerName_.text = name;
        featherNum_.text = feather.ToString();
        dayNum_.text = "第" + days + "天";
    }
}
