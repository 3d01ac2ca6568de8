/*
 * Moves a boar obstacle left from x 1100 at Velocity_ units per second and destroys it past x
 * -100. A prop hit costs it 2 life and a bullet hit 1; at zero it pays out coins and is destroyed.
 */
using UnityEngine;
public class PigObj : ObstacleObj
{
    private bool Isover;

    // Use this for initialization
    void Start()
    {
        transform.localPosition = new Vector3(1100, 127, 0);
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Role_.IsOver_ is cleared once on game over; the boar keeps moving.
        if (MainPlayer.It.IsGameOver && !Isover)
        {
            Role_.IsOver_ = false;
            Isover = true;
        }

        float x = transform.localPosition.x;
        float y = transform.localPosition.y;
        transform.localPosition = new Vector3(x - Time.deltaTime * Velocity_, y, 0);
        if (transform.localPosition.x < -100)
        {
            Destroy(this.gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Destroy takes effect only at the end of the frame, so this guard stops a second trigger
        // in that frame from paying out coins again.
        if (ObsLife <= 0)
        {
            return;
        }
        AudioManage.PlayEffect(AudioManage.SoundEffectType.hit_yezhu);
        if (other.tag == Def.TagProp)
        {
            ObsLife -= 2;
            AnimPlay(other.transform.position);
            if (ObsLife <= 0)
            {
                //创建金币
                CreateCoinBoom();
                if (this.gameObject != null)
                {
                    Destroy(this.gameObject);
                }

            }
        }
        else if (other.tag == Def.TagBullet)
        {
            ObsLife -= 1;
            AnimPlay(other.transform.position);
            if (ObsLife <= 0)
            {
                //创建金币
                CreateCoinBoom();
                if (this.gameObject != null)
                {
                    Destroy(this.gameObject);
                }

            }
        }
    }
}
