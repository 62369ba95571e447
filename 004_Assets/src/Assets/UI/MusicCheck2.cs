/// <summary>
/// 弹琴检查(按下抬起): 按下再抬起同一个键才算弹了这个音
/// </summary>
public class MusicCheck2 : MusicCheck
{
    /// <summary>
    /// -1 means no key is currently held down.
    /// </summary>
    int down = -1;

    // PianoGameUpWindow接的琴键: 0~6, 8~12
    protected override int Key(int i)
    {
        return i < 7 ? i : i + 1;
    }

    public override void KeyDown(int key)
    {
        down = key;
    }

    public void KeyUp(int key)
    {
        // A release counts as a played note only when it matches the last pressed key.
        if (key == down)
        {
            base.KeyDown(key);
        }
        down = -1;
    }
}
