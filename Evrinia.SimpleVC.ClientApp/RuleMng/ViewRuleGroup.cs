/*
 * Wraps an EnVCRuleGroup so it can be shown as a row in a bound grid. The three properties marked
 * with GridBindColumn read from Value and return null while Value is null. RulesList and
 * MemberList hold lists that callers assign; no column reads them.
 */
using System.Collections.Generic;

using Evrinia.SimpleVC.Model;

using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    public class ViewRuleGroup
    {
        /// <summary>
        /// The wrapped rule group. Every display column reads from it.
        /// </summary>
        private EnVCRuleGroup value;
        public EnVCRuleGroup Value
        {
            get { return value; }
            set { this.value = value; }
        }

        private IList<VcTimeValue<AbsRule>> rulesList;

        public IList<VcTimeValue<AbsRule>> RulesList
        {
            get { return rulesList; }
            set { rulesList = value; }
        }

        private IList<ViewEntity> memberList;

        public IList<ViewEntity> MemberList
        {
            get { return memberList; }
            set { memberList = value; }
        }

        [GridBindColumn(Title = "成员类型")]
        public string EntityTypeName
        {
            get
            {
                // Compares the stored type name with the Name of five model types and returns a
                // fixed label for each. Any other name, and a null Value, gives null. For example,
                // a value equal to typeof(EnVCCourse).Name gives the course label.
                if (Value == null) return null;
                else if (Value.EntityTypeName == typeof(EnVCClassroom).Name)
                    return "教室";
                else if (Value.EntityTypeName == typeof(EnVCCourse).Name)
                    return "课程";
                else if (Value.EntityTypeName == typeof(EnVCSquad).Name)
                    return "班级";
                else if (Value.EntityTypeName == typeof(EnVCTeacher).Name)
                    return "教师";
                else if (Value.EntityTypeName == typeof(EnVCSquadLesson).Name)
                    return "课务";
                else
                    return null;
            }
        }

        /// <summary>
        /// Passes the group's Name straight through, or null when no group is set.
        /// </summary>
        [GridBindColumn(Title = "规则组名称",Width=150)]
        public string Name
        {
            get
            {
                return Value == null ? null : Value.Name;
            }
        }

        /// <summary>
        /// Sequence is a string here, so the grid sorts it as text, not as a number.
        /// </summary>
        [GridBindColumn(Title = "次序")]
        public string Sequence
        {
            get
            {
                return Value == null ? null : Value.Sequence;
            }
        }
    }
}
