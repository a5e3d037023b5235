/*
 * Lists every grade lesson for rule editing. Each lesson is wrapped in a ViewGradeLesson_SetRule
 * row built with the base-data provider. The row's Value is the entity whose rules the base form
 * loads, caches and saves.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 年级课务规则：逐个年级课务编辑其规则
    /// </summary>
    public class GradeLessonRuleFm : EntityListRuleFm<ViewGradeLesson_SetRule>
    {
        public GradeLessonRuleFm()
        {
            Text = "年级课务规则";
        }

        protected override IList<ViewGradeLesson_SetRule> ListRows()
        {
            IDataProviderBaseData baseData = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
            List<ViewGradeLesson_SetRule> rows = new List<ViewGradeLesson_SetRule>();
            foreach (EnVCGradeLesson item in VCApp.BizLogic.LessonMng.ListGradeLesson())
                rows.Add(new ViewGradeLesson_SetRule(item, baseData));
            // The list is rebuilt from LessonMng on every call, so ReBind shows newly added
            // lessons.
            return rows;
        }

        protected override ISlnEntity GetEntity(ViewGradeLesson_SetRule row)
        {
            return row.Value;
        }
    }
}
