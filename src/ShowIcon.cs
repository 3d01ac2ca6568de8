/*
 * Builds a row of toggle copies from a template under a parent object and lets a caller select one
 * of them by index.
 */
using UnityEngine;

/// <summary>
/// 创建时间：2017-5-4
/// 功能：关卡条下放的checkbox集合
/// 修改记录：
/// </summary>

//和check_box_parent、check_box结合
public class ShowIcon : MonoBehaviour
{
    //父对象引用
    public GameObject iconGroup_;

    //设置对象
    public UIToggle iconCheckbox_;

    //小对象的集合
    public UIToggle[] icons_;

    private UIToggle IconCopyObj; 

    void Start()
    {
	}

    //选中某个icon方法
    public void SelectIcon(int index)
    {
        icons_[index].value = true;
    }

    //创建对象集合方法
    public void CreateIcons(int count)
    {
        // A new array replaces the old one, so SelectIcon needs an index below this count.
        icons_ = new UIToggle[count];

        //实例化
        for(int i = 0; i < count; i++)
        {
            IconCopyObj = GameObject.Instantiate(iconCheckbox_) as UIToggle;

            IconCopyObj.transform.parent = iconGroup_.transform;
            // Copies sit 25 units apart with the last one at x = 0; count 3 gives -50, -25 and 0.
            IconCopyObj.transform.localPosition = new Vector3(-(count - 1 - i) * 25, 0f, 0f);
            IconCopyObj.transform.localScale = new Vector3(1f, 1f, 1f);

            IconCopyObj.gameObject.SetActive(true);

            //加入数组
            icons_[i] = IconCopyObj;
        }

        //初始化，默认选中第一个
        if(null != icons_ && icons_.Length > 0)
        {
            icons_[0].value = true;
        }
    }
}
