using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TorsaRen.Extend
{
    public static class ExString
    {
        /// <summary>
        /// 去除首尾空白，null仍为null
        /// </summary>
        public static string SafeTrim(this string value)
        {
            return value == null ? null : value.Trim();
        }

        public static string Combination<T>(string separator, IEnumerable<T> items, Func<T, string> selector)
        {
            var sb = new StringBuilder();
            foreach (T item in items)
            {
                if (sb.Length > 0) sb.Append(separator);
                sb.Append(selector(item));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 左侧以fill补足到length位，以便按字符串排序
        /// </summary>
        public static string ToUniform_LFill(this string value, int length, char fill)
        {
            return (value ?? "").PadLeft(length, fill);
        }
    }

    public static class ExEnum
    {
        /// <summary>
        /// 取枚举值的[Description]文本，没有时取其名称
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr == null ? value.ToString() : attr.Description;
        }

        public static IList<ValueText<T>> ListDescription<T>()
        {
            var list = new List<ValueText<T>>();
            foreach (T item in Enum.GetValues(typeof(T)))
                list.Add(new ValueText<T>(item, GetDescription((Enum)(object)item)));
            return list;
        }

        /// <summary>
        /// 由描述文本或名称取枚举值，都不符合时返回defaultValue
        /// </summary>
        public static T TryGetValue<T>(string text, T defaultValue)
        {
            text = text.SafeTrim();
            foreach (ValueText<T> item in ListDescription<T>())
                if (item.Text == text || item.Value.ToString() == text)
                    return item.Value;
            return defaultValue;
        }
    }

    public static class ExConvert
    {
        public static int TryToInt32(object value, int defaultValue)
        {
            int rt;
            return value != null && int.TryParse(value.ToString().Trim(), out rt) ? rt : defaultValue;
        }

        public static long TryToInt64(this object value, long defaultValue)
        {
            long rt;
            return value != null && long.TryParse(value.ToString().Trim(), out rt) ? rt : defaultValue;
        }
    }

    public static class ExMath
    {
        /// <summary>
        /// 取十进制数从右数第bit位(0起)的数字，如1325的第1位为2
        /// </summary>
        public static int GetDecimalBit(int value, int bit)
        {
            for (int i = 0; i < bit; i++)
                value /= 10;
            return value % 10;
        }
    }

    public static class ExDateTime
    {
        public static string DayOfWeekToChiese(DayOfWeek day, string prefix)
        {
            return prefix + "日一二三四五六"[(int)day];
        }
    }

    public static class ExIList
    {
        public static T[] ToArray<T>(IList<T> list)
        {
            var rt = new T[list.Count];
            list.CopyTo(rt, 0);
            return rt;
        }
    }

    public static class ExClone
    {
        /// <summary>
        /// 把source的可读属性复制到target的同名可写属性
        /// </summary>
        public static void CopyProperty<TSource, TTarget>(this TSource source, TTarget target)
        {
            foreach (PropertyInfo sp in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!sp.CanRead || sp.GetIndexParameters().Length > 0) continue;
                PropertyInfo tp = target.GetType().GetProperty(sp.Name, BindingFlags.Public | BindingFlags.Instance);
                if (tp == null || !tp.CanWrite || tp.GetSetMethod() == null || !tp.PropertyType.IsAssignableFrom(sp.PropertyType)) continue;
                tp.SetValue(target, sp.GetValue(source, null), null);
            }
        }

        /// <summary>
        /// 浅复制：新建同类型对象并复制属性
        /// </summary>
        public static T Clone<T>(this T source) where T : class
        {
            T rt = (T)Activator.CreateInstance(source.GetType());
            source.CopyProperty(rt);
            return rt;
        }

        /// <summary>
        /// 比较两个对象的全部可读属性是否相等
        /// </summary>
        public static bool CompProperty<T>(this T value, T other)
        {
            if (value == null || other == null) return value == null && other == null;
            foreach (PropertyInfo p in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (p.CanRead && p.GetIndexParameters().Length == 0 && !Equals(p.GetValue(value, null), p.GetValue(other, null)))
                    return false;
            return true;
        }
    }

    public static class ExDbg
    {
        public static bool IsAttached => Debugger.IsAttached;

        /// <summary>
        /// 调用者的类型与方法名
        /// </summary>
        public static string GetCallerInfo()
        {
            MethodBase method = new StackFrame(2).GetMethod();
            return method == null ? "" : method.DeclaringType.FullName + "." + method.Name;
        }
    }

    public static class ExUrl
    {
        /// <summary>
        /// 以"/"结尾
        /// </summary>
        public static string FormatPath(string url)
        {
            return url.EndsWith("/") ? url : url + "/";
        }

        /// <summary>
        /// 保留代理原地址的文件名(*.asmx)，换到新的基地址下
        /// </summary>
        public static string UpdateWebServiceUrl(this string baseUrl, string proxyUrl)
        {
            if (string.IsNullOrEmpty(proxyUrl)) return baseUrl;
            return FormatPath(baseUrl) + proxyUrl.Substring(proxyUrl.LastIndexOf('/') + 1);
        }
    }

    public static class ExApp_WinFm
    {
        /// <summary>
        /// 程序目录[/relativeDir]下与程序同名、扩展名为extension的辅助文件
        /// </summary>
        public static string GetAssistFileName(string relativeDir, string extension)
        {
            string exe = (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).Location;
            string dir = Path.GetDirectoryName(exe);
            if (!string.IsNullOrEmpty(relativeDir))
                dir = Path.GetFullPath(Path.Combine(dir, relativeDir));
            return Path.Combine(dir, Path.GetFileNameWithoutExtension(exe) + extension);
        }
    }

    public static class Ex
    {
        public static bool DesignMode => LicenseManager.UsageMode == LicenseUsageMode.Designtime;
    }

    public static class ExIO
    {
        /// <summary>
        /// 选择保存的文件，取消时返回null
        /// </summary>
        public static string GetSaveFileName(string filter, string defaultFileName, string initialDirectory)
        {
            using (var dlg = new SaveFileDialog { Filter = filter, FileName = defaultFileName ?? "", InitialDirectory = initialDirectory ?? "" })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
        }

        /// <summary>
        /// 选择打开的文件，取消时返回null
        /// </summary>
        public static string GetOpenFileName(string filter, string defaultFileName, string initialDirectory)
        {
            using (var dlg = new OpenFileDialog { Filter = filter, FileName = defaultFileName ?? "", InitialDirectory = initialDirectory ?? "" })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
        }
    }
}
