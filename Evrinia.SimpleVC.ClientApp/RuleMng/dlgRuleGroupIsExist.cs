namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 检查规则组是否已经在数据库中存在
    /// </summary>
    public delegate bool dlgRuleGroupIsExist(Evrinia.SimpleVC.Model.EnVCRuleGroup value);
}
