/// <summary>
/// ResizeFreely 的调整方式: 只调高度 / 宽高都调
/// </summary>
public enum ResizeType
{
    resizeHeight,
    resizeFreely,
}
