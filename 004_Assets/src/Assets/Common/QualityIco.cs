namespace WelvaBex.Common
{
    //品质框图标所在的UI目录（ResId.mk(7, 目录, 品质 + 200)）
    public enum QualityIco
    {
        BagQuality = 51,
    }
}
