/*
 * Declares a contract with a single method, WriteStr, that takes one text string.
 */
namespace TorsaRen.Framework.Log
{
    public interface ISimpleLog
    {
        void WriteStr(string text);
    }
}
