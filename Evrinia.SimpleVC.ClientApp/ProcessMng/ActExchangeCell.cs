/*
 * Declares ActExchangeCell, an internal class with no members.
 */
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework;
using TorsaRen.Extend;


namespace Evrinia.SimpleVC.ClientApp.ProcessMng
{
    class ActExchangeCell
    {
    }
}
