/*
 * Defines the states of a class schedule editing view, per cell and for the whole grid.
 * ScheduleEditState keeps the grid state together with matrices of rules, clash flags, rules
 * during drag and allowed drop targets; each matrix stays null until assigned.
 */
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework;
using TorsaRen.Extend;


namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public enum SquadScheduleEditCellState
    {
        /// <summary>
        /// Being 0, common is the value every new cell state starts with.
        /// </summary>
        common = 0,
        /// <summary>
        /// 被点中
        /// </summary>
        focused,
        /// <summary>
        /// 同班级课程明细或者同教师课程明细，跟focused相捆绑
        /// </summary>
        likeFocused,
        /// <summary>
        /// 拖放目标
        /// </summary>
        dropTarget,
        /// <summary>
        /// 拖放目标并且为同类的课程明细
        /// </summary>
        dropTargetAndlikeIt
    }
    public enum SquadScheduleEditGridState
    {
        common=0,
        /// <summary>
        /// Set while a drag is under way; common is the default.
        /// </summary>
        inDrop
    }

    class ScheduleEditState
    {
        /// <summary>
        /// 整个班级课程表控件的状态
        /// </summary>
        SquadScheduleEditGridState mState;
        public SquadScheduleEditGridState State { get { return mState; } set { mState = value; } }

        VcTimeValueMatrix<AbsRule> mRuleMatrix;
        public VcTimeValueMatrix<AbsRule> RuleMatrix { get { return mRuleMatrix; } set { mRuleMatrix = value; } }

        VcTimeValueMatrix<bool> mClashMatrix;
        public VcTimeValueMatrix<bool> ClashMatrix { get { return mClashMatrix; } set { mClashMatrix = value; } }

        /// <summary>
        /// A separate rule matrix kept for the drag, apart from RuleMatrix.
        /// </summary>
        VcTimeValueMatrix<AbsRule> mRuleMatrixAtDrap;
        public VcTimeValueMatrix<AbsRule> RuleMatrixAtDrap { get { return mRuleMatrixAtDrap; } set { mRuleMatrixAtDrap = value; } }

        VcTimeValueMatrix<bool> mAllowDropMatrix;
        public VcTimeValueMatrix<bool> AllowDropMatrix { get { return mAllowDropMatrix; } set { mAllowDropMatrix = value; } }
    }
}
