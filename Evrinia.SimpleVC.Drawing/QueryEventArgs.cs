using System;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 查询事件参数
    /// </summary>
    public class QueryEventArgs : EventArgs
    {
        /// <summary>
        /// 查询文本（已去掉首尾空白）
        /// </summary>
        public string Value { get; set; }
    }
}
