/*
 * Server-side contract for querying, registering and editing users, with an empty marker interface
 * for business configuration. It mirrors the client contract, except that the server call takes
 * the user explicitly.
 */
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// 服务器端的用户管理
    /// </summary>
    public interface IUserMng_Svr
    {
        ValueText<IList<ViewEMUser>> QueryUser(WhereList where);
        ValueText<EnEMUser> RegisterNewUser(EnEMUser value);
        ValueText<bool> AddUserInfoModifyRequest(EnEMUserInfoModifyRequest value);
        /// <summary>
        /// The client version omits the user, so the client supplies the current user itself.
        /// </summary>
        ValueText<bool> ModifyUserPassword(EnEMUser user, string oldValue, string newValue);
        /// <summary>
        /// 登录名对应的姓名，没有时为null
        /// </summary>
        string GetUserName(string loginId);
    }

    /// <summary>
    /// 服务器端的业务配置
    /// </summary>
    public interface IEmBizConfig
    {
    }
}
