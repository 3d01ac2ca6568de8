/*
 * Flips a set of overlay sprites away to uncover what is under them. DoShow activates every sprite
 * and tilts it -90 degrees about X. DoHide(count) starts a coroutine for each of the first count
 * active sprites, and that coroutine turns the sprite back 90 degrees over about two seconds and
 * then deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 创建时间：3/25/2017
/// 功能：轮盘控制类
/// 修改记录：
/// </summary>
public class OverlayControl : MonoBehaviour
{
    public UISprite[] overlayGroup_;    //轮盘精灵数组

	void Start ()
    {
		
	}

    //轮盘旋转动画
    public void DoHide(int count)
    {
        // Only the first count entries are visited, so count must not exceed overlayGroup_.Length.
        // Entries that are already inactive are skipped.
        for(int i = 0; i < count; i++)
        {
            if(null != overlayGroup_[i])
            {
                if(overlayGroup_[i].gameObject.activeInHierarchy)
                {
                    StartCoroutine(DoAnimation(i));
                    Debug.Log("奖励出现了。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。。");
                }
            }
            else
            {
                Debug.Log("---ERROR: picture not found!");
            }
        }
    }

    //轮盘重新显示
    public void DoShow()
    {
        for (int i = 0; i < overlayGroup_.Length; i++)
        {
            if (null != overlayGroup_[i])
            {
                overlayGroup_[i].gameObject.SetActive(true);
                // Rotate is relative, so each DoShow call adds another -90 degrees, and one
                // DoAnimation run undoes exactly one tilt.
                overlayGroup_[i].transform.Rotate(-90, 0, 0);
            }
            else
            {
                Debug.Log("---ERROR: picture not found!");
            }
        }
    }

    //动画实现
    IEnumerator DoAnimation(int index)
    {
        int i = 0;

        // The loop takes 20 steps of 0.1 s, about 2 s in all, and 20 × 4.5 gives the 90 degrees
        // that DoShow removed.
        while(i < 20)
        {
            yield return new WaitForSeconds(0.1f);

            overlayGroup_[index].transform.Rotate(4.5f, 0f, 0f);

            i++;
        }

        overlayGroup_[index].gameObject.SetActive(false);
    }
}
