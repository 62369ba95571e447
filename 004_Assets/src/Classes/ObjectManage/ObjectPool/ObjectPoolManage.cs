/// <summary>
/// Lazily created singleton that holds the shared AudioClipPool. ObjectManage.Update forwards each
/// frame's delta time through ResroucesDying, so the pool receives the elapsed time.
/// </summary>
public class ObjectPoolManage
{
    private static ObjectPoolManage _instance;

    public AudioClipPool AudioClipPool;

    public ObjectPoolManage()
    {
        AudioClipPool = new AudioClipPool();
    }

    /// <summary>
    /// 实例对象
    /// </summary>
    public static ObjectPoolManage Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ObjectPoolManage();
            }
            return _instance;
        }
    }

    public void ResroucesDying(float delta)
    {
        AudioClipPool.ResroucesDying(delta);
    }
}
