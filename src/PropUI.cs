/*
 * Shows the count of each of four props on its own inspector-wired label as "X" plus the number,
 * so SetFutouText(3) shows "X3"; a label left unassigned throws when its setter runs.
 */
using UnityEngine;

/// <summary>
/// 游戏界面的道具数量显示
/// </summary>
public class PropUI : MonoBehaviour
{
    public UILabel shibiaoqiangLabel_;  //石标枪
    public UILabel huixuanbiaoLabel_;   //回旋镖
    public UILabel shirenhuaLabel_;     //食人花
    public UILabel futouLabel_;         //斧头子弹

    public void SetShibiaoqiangText(int count)
    {
        shibiaoqiangLabel_.text = "X" + count;
    }

    public void SetHuixuanbiaoText(int count)
    {
        huixuanbiaoLabel_.text = "X" + count;
    }

    public void SetShirenhuaText(int count)
    {
        shirenhuaLabel_.text = "X" + count;
    }

    public void SetFutouText(int count)
    {
        futouLabel_.text = "X" + count;
    }
}
