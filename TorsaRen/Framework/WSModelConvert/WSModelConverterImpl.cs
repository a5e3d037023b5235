/*
 * Maps a sequence of source items to a new list of TTarget objects, each made with its
 * parameterless constructor and then filled from its item by the CopyProperty extension.
 */
using System.Collections.Generic;
using TorsaRen.Extend;

namespace TorsaRen.Framework.WSModelConvert
{
    /// <summary>
    /// Web Service代理类型与模型类型之间按同名属性转换
    /// </summary>
    public class WSModelConverterImpl
    {
        public List<TTarget> ToList<TSource, TTarget>(IEnumerable<TSource> source) where TTarget : new()
        {
            var rt = new List<TTarget>();
            // A null source gives an empty list, never null.
            if (source == null) return rt;
            foreach (TSource item in source)
            {
                var target = new TTarget();
                item.CopyProperty(target);
                rt.Add(target);
            }
            return rt;
        }
    }
}
