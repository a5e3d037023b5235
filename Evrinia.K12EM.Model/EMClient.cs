/*
 * Client-side model for login and the current user: the login kind and client info, the service
 * info, and the contract the dialogs call through one shared biz-logic object. The login dialog
 * fills that object; the other dialogs then read the user and service URL from it. Calls return
 * ValueText pairs, where a null or false Value means failure and Text holds the message shown to
 * the user.
 */
using System;
using TorsaRen.Extend;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// 客户端的登录方式
    /// </summary>
    public enum LoginKind
    {
        WinForm = 0,
        ClickOnce = 1,
    }

    /// <summary>
    /// 客户端程序信息
    /// </summary>
    public class EnClientAppInfo
    {
        public LoginKind LoginKind { get; set; }
        public string ClientVersion { get; set; }
        public string ProductId { get; set; }
    }

    /// <summary>
    /// 服务（管理器）信息
    /// </summary>
    [Serializable]
    public class EnServiceInfo
    {
        public string ServiceVersion { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// 客户端业务对象中与登录、用户有关的部分
    /// </summary>
    public interface IEMClientBizLogic
    {
        /// <summary>
        /// 当前用户，登录前未定义
        /// </summary>
        EnEMUser User { get; }
        string ServiceUrl { get; }
        string ServiceVertion { get; }
        /// <summary>
        /// Returns a bool ValueText like the other checks here, so callers test Value and show Text
        /// when it is false.
        /// </summary>
        ValueText<bool> CheckServiceVersion();
        /// <summary>
        /// LoginFm treats a null Value as a failed login and shows Text after its own prefix.
        /// </summary>
        ValueText<EnLoginResult> Login(string loginId, string password);
        void Logout();
        ValueText<bool> AddUserInfoModifyRequest(EnEMUserInfoModifyRequest value);
        ValueText<bool> ModifyUserPassword(string oldValue, string newValue);
        /// <summary>
        /// The server-side counterpart documents null when the login name has no user.
        /// </summary>
        string GetUserName(string loginId);
    }

    public static class EMCommon
    {
        /// <summary>
        /// Display constants; LoginFm does not read these and takes its title from EMClientApp
        /// instead.
        /// </summary>
        public static class Product
        {
            public const string ProductName_VC4 = "SimpleVC 排课管理";
            public const string HelpUrl_VC4 = "http://www.schedulingsoft.example/help/vc4";
        }
    }
}
