/*
 * Serializable user records passed between client and server. The login result carries the user
 * the dialogs read afterwards, the view row feeds a bound grid, and the modify request holds the
 * edited name and customer name for later server approval.
 */
using System;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// 用户（登录帐号）
    /// </summary>
    [Serializable]
    public class EnEMUser
    {
        /// <summary>
        /// ModifyUserInfoFm copies this into the request's UserId, so it is the key that ties a
        /// modify request to its account.
        /// </summary>
        public long AutoId { get; set; }
        /// <summary>
        /// 登录名
        /// </summary>
        public string LoginId { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 客户（学校）名称，显示于标题栏和导出文件名
        /// </summary>
        public string CustomerName { get; set; }
    }

    /// <summary>
    /// 用户列表的行
    /// </summary>
    [Serializable]
    public class ViewEMUser
    {
        /// <summary>
        /// Unlike the three fields below, this carries no GridBindColumn attribute.
        /// </summary>
        public long AutoId { get; set; }
        [GridBindColumn(Title = "登录名")]
        public string LoginId { get; set; }
        [GridBindColumn(Title = "姓名")]
        public string Name { get; set; }
        [GridBindColumn(Title = "单位", Width = 150)]
        public string CustomerName { get; set; }
    }

    /// <summary>
    /// 用户信息修改申请，服务器端审核通过后生效
    /// </summary>
    [Serializable]
    public class EnEMUserInfoModifyRequest
    {
        /// <summary>
        /// Filled from EnEMUser.AutoId of the logged-in user.
        /// </summary>
        public long UserId { get; set; }
        public string Name { get; set; }
        public string CustomerName { get; set; }
    }

    /// <summary>
    /// 登录结果
    /// </summary>
    [Serializable]
    public class EnLoginResult
    {
        /// <summary>
        /// LoginFm only checks that the result itself is non-null; it never tests whether this User
        /// is set.
        /// </summary>
        public EnEMUser User { get; set; }
    }
}
