/// <summary>
/// 格子缩放效果的方向
/// </summary>
public enum GridDirection
{
    verticle,   // 垂直
    horizon,    // 水平
}
