/*
 * Grid display row for any solution entity, taking its ids from the wrapped entity, plus a login
 * record that carries the user.
 */
using System;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 任一方案实体的显示行，AutoId与SolutionId取自Value
    /// </summary>
    [Serializable]
    public class ViewEntity : IViewEntity
    {
        public ISlnEntity Value { get; set; }
        [GridBindColumn(Title = "类别")]
        public string TheTypeText { get; set; }
        [GridBindColumn(Title = "名称", Width = 150)]
        public string Name { get; set; }
        [GridBindColumn(Title = "简称")]
        public string ShortName { get; set; }
        [GridBindColumn(Title = "次序")]
        public string Sequence { get; set; }
        /// <summary>
        /// Read live from Value, so replacing Value changes both ids; a null Value gives 0.
        /// </summary>
        public long AutoId => Value == null ? 0 : Value.AutoId;
        public long SolutionId => Value == null ? 0 : Value.SolutionId;
    }

    /// <summary>
    /// 登录信息
    /// </summary>
    [Serializable]
    public class EnUserAndCurrentSln
    {
        public Evrinia.K12EM.Model.EnEMUser User { get; set; }
    }
}
