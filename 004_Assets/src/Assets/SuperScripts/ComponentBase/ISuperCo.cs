/// <summary>
/// 每帧执行的组件
/// </summary>
public interface ISuperCo
{
    void Execute();
}
