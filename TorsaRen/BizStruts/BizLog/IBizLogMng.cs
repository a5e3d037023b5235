namespace TorsaRen.BizStruts.BizLog
{
    /// <summary>
    /// 业务日志管理
    /// </summary>
    public interface IBizLogMng
    {
    }
}
