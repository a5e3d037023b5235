namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    partial class SquadScheduleEditGrid
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SquadScheduleEditGrid
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Name = "SquadScheduleEditGrid";
            this.Size = new System.Drawing.Size(360, 264);
            this.Resize += new System.EventHandler(this.SqdScheduleGrid_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
