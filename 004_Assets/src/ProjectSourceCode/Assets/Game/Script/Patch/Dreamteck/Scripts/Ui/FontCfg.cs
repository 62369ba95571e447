/*
 * Field names must match the JSON keys; each frame holds a pixel rectangle given as x, y, w and h.
 */
using System.Collections.Generic;

/// <summary>
/// TexturePacker导出的图集配置(JSON Hash): 图名 -> 在纹理上的切分
/// </summary>
public class FontCfg
{
    public Dictionary<string, FrameInfo> frames;

    public class FrameInfo
    {
        public FrameRect frame;
    }

    public class FrameRect
    {
        public int x;
        public int y;
        public int w;
        public int h;
    }
}
