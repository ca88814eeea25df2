namespace BookInfoCollection.Template
{
    /// <summary>
    /// 采集模板的父类
    /// </summary>
    public class BaseClass
    {
        
    }
}
