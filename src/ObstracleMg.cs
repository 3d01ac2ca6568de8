/*
 * Spawns obstacles by cloning inspector templates. Ids are 1-based, so id n clones
 * obstacleObj_[n-1] under ObsParent_ and then loads its stats through SetID with the original id.
 */
using UnityEngine;


public class ObstracleMg : MonoBehaviour
{
    private static ObstracleMg instance_;

    //数量可以动态生成，
    public ObstacleObj[] obstacleObj_;


    public GameObject ObsParent_;

    private void Awake()
    {
        instance_ = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    public static void CreateObstracle(string sprite_name, Vector3 pos, int Path)
    {
    }

    //通过ID来创建出来
    public void CreateObstracle(int id, int addlife)
    {
        CreateObjByClone(id, addlife);
    }

    //通过复制已有的物体来创建
    private void CreateObjByClone(int id, int addlife)
    {
        // Out-of-range ids and empty slots create nothing. Example: with 4 templates, id 4 uses
        // index 3 and id 5 is ignored.
        if (id > obstacleObj_.Length || id < 1)
        {
            return;
        }
        id--;
        if (obstacleObj_[id] == null)
        {
            return;
        }
        ObstacleObj obstacle = Instantiate(obstacleObj_[id]) as ObstacleObj;
        obstacle.transform.parent = ObsParent_.transform;
        // Scale is reset after parenting, and the clone is activated, so an inactive template
        // still yields an active obstacle.
        obstacle.transform.localScale = new Vector3(1, 1, 1);
        obstacle.gameObject.SetActive(true);
        id++;
        obstacle.SetID(id, addlife);
    }

}
