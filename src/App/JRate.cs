namespace App
{
    /// <summary>
    /// 钢筋级别，与 clsFunction.GetJRate 的返回值比较
    /// </summary>
    public class JRate
    {
        public const int JFHPB235 = 1;
    }
}
