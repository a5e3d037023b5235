namespace Evrinia.SimpleVC.Drawing
{
    partial class CommonLsnQueryUc
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.LsnKindWhereCtl = new TorsaRen.Framework.Criterion.WhereCtlCodeIntCb();
            this.GradeWhere = new TorsaRen.Framework.Criterion.WhereCtlCodeIntCb();
            this.CourseWhere = new TorsaRen.Framework.Criterion.WhereCtlCodeIntCb();
            this.SquadWhere = new TorsaRen.Framework.Criterion.WhereCtlCodeIntCb();
            this.SuspendLayout();
            // 
            // LsnKindWhereCtl
            // 
            this.LsnKindWhereCtl.BindProperty = "LessonKind";
            this.LsnKindWhereCtl.Location = new System.Drawing.Point(12, 46);
            this.LsnKindWhereCtl.Name = "LsnKindWhereCtl";
            this.LsnKindWhereCtl.ParentItem = null;
            this.LsnKindWhereCtl.Size = new System.Drawing.Size(265, 25);
            this.LsnKindWhereCtl.TabIndex = 4;
            this.LsnKindWhereCtl.Text = "类型：";
            this.LsnKindWhereCtl.TextAlign = TorsaRen.Framework.Criterion.WhereContentAlignment.MiddleRight;
            this.LsnKindWhereCtl.TextSectionLength = 83;
            this.LsnKindWhereCtl.LoadItems += new System.EventHandler<TorsaRen.Framework.Criterion.WhereCodeEventArgsInt>(this.LsnKindWhereCtl_LoadItems);
            // 
            // GradeWhere
            // 
            this.GradeWhere.BindProperty = "GradeId";
            this.GradeWhere.Location = new System.Drawing.Point(277, 46);
            this.GradeWhere.Name = "GradeWhere";
            this.GradeWhere.ParentItem = null;
            this.GradeWhere.Size = new System.Drawing.Size(186, 25);
            this.GradeWhere.TabIndex = 6;
            this.GradeWhere.Text = "班级：";
            this.GradeWhere.TextAlign = TorsaRen.Framework.Criterion.WhereContentAlignment.MiddleRight;
            this.GradeWhere.TextSectionLength = 83;
            this.GradeWhere.LoadItems += new System.EventHandler<TorsaRen.Framework.Criterion.WhereCodeEventArgsInt>(this.GradeWhere_LoadItems);
            this.GradeWhere.WhereChanged += new System.EventHandler<TorsaRen.Framework.Criterion.WhereNodeEventArgs>(this.GradeWhere_WhereChanged);
            // 
            // CourseWhere
            // 
            this.CourseWhere.BindProperty = "CourseId";
            this.CourseWhere.Location = new System.Drawing.Point(12, 77);
            this.CourseWhere.Name = "CourseWhere";
            this.CourseWhere.ParentItem = null;
            this.CourseWhere.Size = new System.Drawing.Size(265, 25);
            this.CourseWhere.TabIndex = 5;
            this.CourseWhere.Text = "课程：";
            this.CourseWhere.TextAlign = TorsaRen.Framework.Criterion.WhereContentAlignment.MiddleRight;
            this.CourseWhere.TextSectionLength = 83;
            this.CourseWhere.LoadItems += new System.EventHandler<TorsaRen.Framework.Criterion.WhereCodeEventArgsInt>(this.CourseWhere_LoadItems);
            // 
            // SquadWhere
            // 
            this.SquadWhere.BindProperty = "SquadId";
            this.SquadWhere.Location = new System.Drawing.Point(389, 46);
            this.SquadWhere.Name = "SquadWhere";
            this.SquadWhere.ParentItem = null;
            this.SquadWhere.Size = new System.Drawing.Size(186, 25);
            this.SquadWhere.TabIndex = 7;
            this.SquadWhere.Text = " ";
            this.SquadWhere.TextAlign = TorsaRen.Framework.Criterion.WhereContentAlignment.MiddleRight;
            this.SquadWhere.TextSectionLength = 83;
            this.SquadWhere.LoadItems += new System.EventHandler<TorsaRen.Framework.Criterion.WhereCodeEventArgsInt>(this.SquadWhere_LoadItems);
            // 
            // CommonLsnQueryUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LsnKindWhereCtl);
            this.Controls.Add(this.GradeWhere);
            this.Controls.Add(this.CourseWhere);
            this.Controls.Add(this.SquadWhere);
            this.Name = "CommonLsnQueryUc";
            this.Size = new System.Drawing.Size(593, 120);
            this.Controls.SetChildIndex(this.SquadWhere, 0);
            this.Controls.SetChildIndex(this.CourseWhere, 0);
            this.Controls.SetChildIndex(this.GradeWhere, 0);
            this.Controls.SetChildIndex(this.LsnKindWhereCtl, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private TorsaRen.Framework.Criterion.WhereCtlCodeIntCb LsnKindWhereCtl;
        private TorsaRen.Framework.Criterion.WhereCtlCodeIntCb GradeWhere;
        private TorsaRen.Framework.Criterion.WhereCtlCodeIntCb CourseWhere;
        private TorsaRen.Framework.Criterion.WhereCtlCodeIntCb SquadWhere;
    }
}
