/// <summary>
/// 弹琴检查(按下抬起): 按下再抬起同一个键才算弹了这个音
/// </summary>
public class MusicCheck2 : MusicCheck
{
    int down = -1;

    public override void KeyDown(int key)
    {
        down = key;
    }

    public void KeyUp(int key)
    {
        if (key == down)
        {
            base.KeyDown(key);
        }
        down = -1;
    }
}
