/*
 * Navigation form holding only the inherited close button, captioned "测试".
 */
namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    /// <summary>
    /// 测试界面（仅调试时可见）
    /// </summary>
    public class TestDirectFm : BaseDirectFm
    {
        public TestDirectFm()
        {
            Text = "测试";
        }
    }
}
