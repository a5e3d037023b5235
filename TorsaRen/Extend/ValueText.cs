/*
 * Pairs a result value with a message. ToString returns Text, so an instance placed in a list
 * control, such as the drop-down in WhereCtlCodeIntCb, displays its Text.
 */
using System;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 带说明文本的结果值：Value为结果（失败时多为null或false），Text为提示或错误信息
    /// </summary>
    [Serializable]
    public class ValueText<T>
    {
        public ValueText() { }
        public ValueText(T value) { Value = value; }
        public ValueText(T value, string text) { Value = value; Text = text; }

        public T Value { get; set; }
        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
