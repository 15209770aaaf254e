namespace Kokyosuikei.Wcf
{
    /// <summary>
    /// 公共施設等推計サービスのインターフェースです（Process が実装する）。
    /// </summary>
    public interface IProcess
    {
    }
}
