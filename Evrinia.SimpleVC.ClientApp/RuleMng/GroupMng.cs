/*
 * Converts rule-group members into display entities and lets the user pick new members. Both
 * methods choose the entity kind by comparing the group's EntityTypeName with the simple type
 * names of squad, course, teacher, classroom and squad lesson. Base entities are looked up through
 * the provider captured at construction, and squad lessons through LessonMng. Selection opens the
 * matching picker dialog and builds view entities from what the user chose.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.ClientApp.BaseDataSelect;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 规则分组管理
    /// </summary>
    public class GroupMng
    {
        /// <summary>
        /// 构造缺省实例。
        /// </summary>
        public GroupMng()
        {
            // Captured once here, so both methods read from the same provider for the life of this
            // instance.
            BaseDataCtn = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
        }

        /// <summary>
        /// 基础数据容器。
        /// </summary>
        IDataProviderBaseData BaseDataCtn { get; set; }





        /// <summary>
        /// 获取分组的实体列表。
        /// </summary>
        public IList<ViewEntity> GetViewMembers(EnVCRuleGroup group)
        {
            List<ViewEntity> result = new List<ViewEntity>();


            // Members arrive as ids only. Each id is resolved through the provider that matches
            // the group's kind.
            IList<EnVCRuleGroupMember> members = VCApp.BizLogic.RuleGroupMng.GetMembers(group);
            foreach (EnVCRuleGroupMember m in members)
            {
                // EntityTypeName must equal a type's simple Name, such as "EnVCSquad". Any other
                // value adds nothing, so the result is an empty list rather than null.
                if (group.EntityTypeName == typeof(EnVCSquad).Name)
                {
                    EnVCSquad value = BaseDataCtn.TryGetSquad(m.MemberId);
                    // Members whose id no longer resolves give null and are skipped silently, so
                    // the result may hold fewer rows than there are members.
                    if (value != null) result.Add(ViewBuilder.GetViewEntity(BaseDataCtn, value));
                }
                else if (group.EntityTypeName == typeof(EnVCCourse).Name)
                {
                    EnVCCourse value = BaseDataCtn.TryGetCourse(m.MemberId);
                    if (value != null) result.Add(ViewBuilder.GetViewEntity(BaseDataCtn, value));
                }
                else if (group.EntityTypeName == typeof(EnVCTeacher).Name)
                {
                    EnVCTeacher value = BaseDataCtn.TryGetTeacher(m.MemberId);
                    if (value != null) result.Add(ViewBuilder.GetViewEntity(BaseDataCtn, value));
                }
                else if (group.EntityTypeName == typeof(EnVCClassroom).Name)
                {
                    EnVCClassroom value = BaseDataCtn.TryGetClassroom(m.MemberId);
                    if (value != null) result.Add(ViewBuilder.GetViewEntity(BaseDataCtn, value));
                }
                else if (group.EntityTypeName == typeof(EnVCSquadLesson).Name)
                {
                    // Squad lessons are looked up through LessonMng's provider instead of
                    // BaseDataCtn, though the view is still built with BaseDataCtn.
                    EnVCSquadLesson value = VCApp.BizLogic.LessonMng.LessonProvider.TryGetSquadLesson(m.MemberId);
                    if (value != null) result.Add(ViewBuilder.GetViewEntity(BaseDataCtn, value));
                }
            }


            return result;
        }


        /// <summary>
        /// 选择实体。
        /// </summary>
        /// <param name="group"></param>
        /// <param name="oldValues"></param>
        /// <returns>返回的视图实体列表所包含的实体不为null。</returns>
        public IList<ViewEntity> SelectViewMembers(EnVCRuleGroup group, IList<ViewEntity> oldValues)
        {
            List<ViewEntity> result = new List<ViewEntity>();


            if (group.EntityTypeName == typeof(EnVCSquad).Name)
            {
                List<EnVCSquad> inValue = new List<EnVCSquad>();
                // The preselection passes new objects carrying only AutoId. Any other field the
                // picker shows or matches on is left at its default.
                foreach (var x in oldValues) inValue.Add(new EnVCSquad() { AutoId = x.Value.AutoId });


                var values = BaseDataSelectCommon.SelectSquads("选择组成员", inValue, 0);

                // A null result from the picker is passed on as null so the caller can tell a
                // cancel from an empty selection.
                if (values == null) return null;

                foreach (EnVCSquad value in values) { result.Add(ViewBuilder.GetViewEntity(BaseDataCtn, value)); }
            }
            else if (group.EntityTypeName == typeof(EnVCCourse).Name)
            {
                List<EnVCCourse> inValue = new List<EnVCCourse>();
                foreach (var x in oldValues) inValue.Add(new EnVCCourse() { AutoId = x.Value.AutoId });

                var values = BaseDataSelectCommon.SelectCourses("选择组成员", inValue, 0);

                if (values == null) return null;

                foreach (EnVCCourse value in values) { result.Add(ViewBuilder.GetViewEntity(BaseDataCtn, value)); }
            }
            else if (group.EntityTypeName == typeof(EnVCTeacher).Name)
            {
                List<EnVCTeacher> inValue = new List<EnVCTeacher>();
                foreach (var x in oldValues) inValue.Add(new EnVCTeacher() { AutoId = x.Value.AutoId });

                var values = BaseDataSelectCommon.SelectTeachers("选择组成员", null, inValue, 0);

                if (values == null) return null;

                foreach (EnVCTeacher value in values) { result.Add(ViewBuilder.GetViewEntity(BaseDataCtn, value)); }
            }
            else if (group.EntityTypeName == typeof(EnVCClassroom).Name)
            {
                List<EnVCClassroom> inValue = new List<EnVCClassroom>();
                foreach (var x in oldValues) inValue.Add(new EnVCClassroom() { AutoId = x.Value.AutoId });

                var values = BaseDataSelectCommon.SelectClassrooms("选择组成员", inValue, 0);

                if (values == null) return null;

                foreach (EnVCClassroom value in values) { result.Add(ViewBuilder.GetViewEntity(BaseDataCtn, value)); }
            }
            else if (group.EntityTypeName == typeof(EnVCSquadLesson).Name)
            {
                // Unlike the other kinds, this dialog is given the existing entity objects rather
                // than id-only copies.
                var dlg = new CommonLessonMultiSltFm() { Values = new List<EnVCSquadLesson>() };
                // The cast throws InvalidCastException if an old value is not an EnVCSquadLesson.
                foreach (var x in oldValues) dlg.Values.Add((EnVCSquadLesson)x.Value);
                dlg.ShowDialog();
                // The dialog signals cancel by setting Values to null.
                if (dlg.Values == null) return null;

                foreach (EnVCSquadLesson value in dlg.Values) { result.Add(ViewBuilder.GetViewEntity(BaseDataCtn, value)); }
            }
            else return null;

            // An unmatched EntityTypeName has already returned null above, so only a recognised
            // kind reaches here.
            return result;
        }


    }
}
