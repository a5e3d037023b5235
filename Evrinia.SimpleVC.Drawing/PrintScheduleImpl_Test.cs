/*
 * Prints one entity's schedule: a bold title with the entity name at the top of the page area,
 * then a grid of print cells below it. The constructor stores the view settings, base data and
 * entity schedule. Print reads Data.Entity, Data.Solution and Config, so these must be set. The
 * two factory methods are handed to ScheduleGrid, which calls them to create the border and lesson
 * cells.
 */
using System.Drawing.Printing;
using System.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    class PrintScheduleImpl_Test : IPrintSchedule
    {
        ScheduleViewCfg _Config;

        private ScheduleViewCfg Config
        {
            get { return _Config; }
            set { _Config = value; }
        }

        IDataProviderBaseData _BaseData;
        private IDataProviderBaseData BaseData
        {
            get { return _BaseData; }
            set { _BaseData = value; }
        }

        EntitySchedule<IViewEntity> _Data;
        private EntitySchedule<IViewEntity> Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public PrintScheduleImpl_Test(ScheduleViewCfg config, IDataProviderBaseData baseData, EntitySchedule<IViewEntity> data)
        {
            Config = config;
            BaseData = baseData;
            Data = data;
        }

        #region IPrintSchedule 成员

        public void Print(PrintDocument Doc, Graphics graphics, Rectangle rect)
        {
            // The title band starts 20 units below the top and is 100 high; the grid starts at
            // 130, leaving a 10-unit gap.
            Rectangle titleRect = new Rectangle(rect.Left, rect.Top + 20, rect.Width, 100);
            // Sized for one line in the 100-unit band: 100/3.5 ≈ 28.6.
            using (Font font = new Font("宋体", DrawComm.SuitFontSize(titleRect.Height, 1), FontStyle.Bold))
                graphics.DrawString(Data.Entity.Name, font,
                    Brushes.Black, titleRect, DrawComm.PrintTextFormat);
            ScheduleGrid<PrtMatterCell> grid = new ScheduleGrid<PrtMatterCell>(Data.Solution.Value, Config.SectionsOrderIsColumn, NewBorderCell, GetNewMatterCell);
            // Grid height is the space left under the title, capped at the page width; e.g. a
            // 600x900 area leaves 770, which is capped to 600.
            grid.Rect = new Rectangle(rect.Left, rect.Top + 130, rect.Width, rect.Height - 130 > rect.Width ? rect.Width : rect.Height - 130);
            // Border cells are drawn before lesson cells; the cast relies on every border cell
            // coming from NewBorderCell.
            foreach (IScheduleBorderCell border in grid.EachBorderCell())
                (border as PrtBorderCell).Draw(graphics);
            foreach (PrtMatterCell matter in grid.EachCell())
                matter.Draw(graphics);
        }

        private IScheduleCell GetNewMatterCell(VcTime time)
        {
            return new PrtMatterCell() { Time = time };
        }

        private IScheduleBorderCell NewBorderCell()
        {
            return new PrtBorderCell();
        }

        #endregion
    }
}
