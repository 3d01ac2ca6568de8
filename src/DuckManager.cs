/*
 * Spawns objects under this transform. Ducks come from a prefab array and start on a random
 * configured path; coin bubbles start at a random x along the top. Callers use CreateNDuck and
 * CreateBubble, and the spawned objects then move themselves.
 */
using UnityEngine;

public class DuckManager : MonoBehaviour 
{
    public DuckObj[] DuckObj_;
    public BubbleCoin  BubbleCoinObj_;
	void Start () 
	{
	
	}

    void CreateDuck(int duckid,float scarevalue, float velo)
    {
        // Duck ids are 1-based: id 1 uses DuckObj_[0], and ids below 1 are rejected.
        int prefabIndex = duckid - 1;
        if (prefabIndex < 0)
        {
            Debug.Log("没有该鸭子id。。。。。");
            return;
        }
        DuckObj duckObj = Instantiate(DuckObj_[prefabIndex]) as DuckObj;
        // Integer Random.Range excludes its upper bound, so with 4 paths this yields 1 to 4; path
        // ids are expected to run from 1 to Count.
        int pathCount = Global.path.Count() + 1;
        int pathNum = Random.Range(1, pathCount);
        PathReference pathreference = Global.path.GetReference(pathNum);
        if (pathreference == null)
        {
            Debug.LogError("path为空。。。。。");
            return;
        }
        Vector3 beginpos = new Vector3(pathreference.StartPos.x,pathreference.StartPos.y,0);
        Debug.Log("pathid ..............."+ pathNum);
        duckObj.CreateDuck(duckid, pathNum,velo);
        duckObj.transform.parent = this.transform;
        duckObj.transform.localPosition = beginpos;
        duckObj.transform.localScale = new Vector3(0.23f, 0.23f, 1);
        duckObj.gameObject.SetActive(true);

    }

	public void CreateNDuck(int id,float scarevalue,float velo=1)
	{
        CreateDuck(id,scarevalue,velo);

	}

    public void CreateBubble(int id)
    {

        BubbleCoin obj = Instantiate(BubbleCoinObj_) as BubbleCoin;

        if (obj == null)
        {
            Debug.Log("创建气泡空。。。。。。。");
        }
        obj.CreateBubble(id);


        obj.transform.parent = this.transform;
        // x is picked from 200 to 749; the bubble starts at local y 700 and falls until y reaches
        // 0.
        int randomNum = Random.Range(200, 750);
        obj.transform.localPosition = new Vector3(randomNum, 700, 0);
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        obj.gameObject.SetActive(true);
        
        
    }
}
