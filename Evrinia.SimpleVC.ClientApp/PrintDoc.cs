/*
 * Print document that draws one entity's schedule per page: a bold title with the entity's name,
 * then a grid of the entity's lesson texts laid out for the solution's times. Callers set Config,
 * BaseData and Schedules on the shared instance. OnBeginPrint resets the page counter, and each
 * OnPrintPage consumes the next schedule until all are printed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 课表打印文档：每页一个实体的课表（标题及课表格子）；共用一个实例以保留页面设置
    /// </summary>
    public class PrintDoc : PrintDocument
    {
        static PrintDoc Instance;

        public static PrintDoc GetInstance()
        {
            if (Instance == null)
                Instance = new PrintDoc();
            // Mono 的打印预览把预览控制器留在文档上，之后的打印与预览都不再输出：每次取用时换回标准控制器
            Instance.PrintController = new StandardPrintController();
            return Instance;
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public ScheduleViewCfg Config { get; set; }

        public IDataProviderBaseData BaseData { get; set; }

        public IList<EntitySchedule<IViewEntity>> Schedules { get; set; }

        int PageIndex;

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // Reset so that a second print or preview of the same instance starts again at the
            // first schedule.
            PageIndex = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (Schedules == null || Schedules.Count == 0)
                return;
            // The counter is advanced here, so HasMorePages below compares against the following
            // page.
            EntitySchedule<IViewEntity> data = Schedules[PageIndex++];
            System.Type textType = ScheduleFmComm.TextType(data.Entity);
            Rectangle rect = e.MarginBounds;
            // 标题在上部，课表在其下，高不超过宽
            Rectangle rectTitle = new Rectangle(rect.Left, rect.Top + 20, rect.Width, 100);
            e.Graphics.DrawString(data.Entity.Name, new Font("宋体", DrawComm.SuitFontSize(rectTitle.Height, 1), FontStyle.Bold),
                Brushes.Black, rectTitle, DrawComm.PrintTextFormat);
            var grid = new ScheduleGrid<PrtMatterCellSqd>(data.Solution.Value, Config.SectionsOrderIsColumn,
                () => new PrtBorderCell(),
                t => new PrtMatterCellSqd { Time = t, Config = Config, Text = ViewBuilder.BuildText(data.Schedule[t], textType, Config) });
            // The grid starts 130 below the margin top and is at most as tall as it is wide; for
            // example, margins 700 wide and 1000 high give a height of min(870, 700) = 700.
            grid.Rect = new Rectangle(rect.Left, rect.Top + 130, rect.Width, rect.Height - 130 > rect.Width ? rect.Width : rect.Height - 130);
            foreach (IScheduleBorderCell border in grid.EachBorderCell())
                (border as PrtBorderCell).Draw(e.Graphics);
            foreach (PrtMatterCellSqd cell in grid.EachCell())
                cell.Draw(e.Graphics);
            e.HasMorePages = PageIndex < Schedules.Count;
        }
    }
}
