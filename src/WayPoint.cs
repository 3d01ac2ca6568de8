/// <summary>
/// 路径点，本地坐标
/// </summary>
public struct WayPoint
{
    public float x;
    public float y;
}
