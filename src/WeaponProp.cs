/*
 * Public fields with defaults; the class has no behavior of its own.
 */
using UnityEngine;

public class WeaponProp : MonoBehaviour
{
    public float Distance_;


    public float time_;

    public float hVelocity_ = 500f;


    public float vVelocity_ = 100f;

    public float PosY ;
};
