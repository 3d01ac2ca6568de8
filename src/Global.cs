/// <summary>
/// 全局配置表：每张表一个管理器
/// </summary>
public class Global
{
    /// <summary>
    /// All eight Create calls run together, in this order, the first time any member of Global is
    /// touched, because they are static field initializers; if one throws, the type fails to
    /// initialize and every field becomes unusable.
    /// </summary>
    public static PropRewardReferenceManager propreward = PropRewardReferenceManager.Create();
    public static PathReferenceManager path = PathReferenceManager.Create();
    public static DuckReferenceManager duck = DuckReferenceManager.Create();
    public static PassReferenceManager pass = PassReferenceManager.Create();
    public static ObstacleReferenceManager obstacle = ObstacleReferenceManager.Create();
    public static EquipReferenceManager equip = EquipReferenceManager.Create();
    public static ShopReferenceManager shop = ShopReferenceManager.Create();
    public static BubbleReferenceManager bubble = BubbleReferenceManager.Create();
}
