/*
 * A leaderboard window. Start shows the waiting animation and sends an HTTP GET, with GetJson as
 * the callback that receives the response body. GetJson hides the animation and maps the JSON to
 * PlayerArray. It then creates one RankItem under rankParent_ for each player and repositions the
 * grid. OpenRankUI and OnReture switch between windows.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using com.obtevo;

/// <summary>
/// 创建时间：2017-5-16
/// 功能：排行榜界面
/// 修改记录：
/// </summary>
public class RankUI : SqComponent
{
    private List<PlayerReference> playerList;   //玩家情况列表

    public RankItem rankItemObj_;       //RankItem对象
    public GameObject rankParent_;      //父对象
    public UIGrid rankGrid_;            //grid组件引用
    public GameObject waitAnim_;        //等待动画
    /// <summary>
    /// This is the public endpoint that Start queries, and it can be set per instance in the
    /// inspector.
    /// </summary>
    public string httpAddress_ = "http://203.0.113.10:9001/ranktest";   //排行榜服务器地址

	void Start ()
    {
        waitAnim_.SetActive(true);

        //向服务器请求数据
        HttpMsg.Create();

        HttpMsg.SendMsgByGet(httpAddress_, GetJson);
	}

    //打开排行榜方法
    public static void OpenRankUI()
    {
        ShowWindowUI(UIWindow.RANKUI);
    }

    //得到数据后解析Json字段并生成对象
    private void GetJson(string json)
    {
        waitAnim_.SetActive(false);

        // The JSON must match PlayerArray, whose playerArr list supplies the entries.
        PlayerArray players = JsonMapper.ToObject<PlayerArray>(json);

        if(null != players)
        {
            playerList = players.playerArr;
        }
        else
        {
            ShowMessage.CreateMsgUI("对不起，您当前无网络连接，无法刷新排行榜");
            ShowMessage.instance_.replayTween();
        }

        if(null != playerList)
        {
            Debug.Log(playerList.Count + "玩家人数");

            //创建排行榜对象
            foreach (var item in playerList)
            {
                RankItem rankItem = GameObject.Instantiate(rankItemObj_) as RankItem;

                // The copy is parented first, then its scale is reset to 1 and its position to
                // zero. The grid later places the rows.
                rankItem.gameObject.transform.parent = rankParent_.transform;
                rankItem.transform.localScale = new Vector3(1f, 1f, 1f);
                rankItem.gameObject.SetActive(true);

                rankItem.transform.localPosition = Vector3.zero;

                rankItem.InitRankItem(item.ranking, item.playerName, item.featherCount, item.dayCount);
            }

            // Reposition is called once after every row exists so the grid lays them all out
            // together.
            RankSort();
        }
    }

    //更新grid组件
    public void RankSort()
    {
        rankGrid_.Reposition();
    }

    //返回主界面
    public void OnReturnGameFace()
    {
        // This only refreshes the main screen's coin display and does not hide this window.
        GameFace.instance_.UpdateCoin();
    }

    //返回设置界面
    public void OnReture()
    {
        HideWindow();
        ShowWindowUI(UIWindow.GAMECONTROL);
    }
}
