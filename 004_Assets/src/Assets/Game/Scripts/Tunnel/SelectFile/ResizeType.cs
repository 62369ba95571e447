/// <summary>
/// ResizeFreely的适配方式: 按文字宽度伸缩, 或定宽按行数伸缩高度
/// </summary>
public enum ResizeType
{
    resizeFreely,
    resizeHeight,
}
