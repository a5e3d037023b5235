/*
 * Reads display settings from an IConfig in the constructor and writes them back in
 * SaveScheduleViewCfg. Two flags share one two-character string under this class's name. The UI,
 * print, export and publish view configs are each stored as a string under the ScheduleViewCfg
 * name, keyed by the description of their ScheduleViewKind. The colour settings are built from the
 * same config but are never written here.
 */
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp
{
    public class ViewStyleMng
    {
        public ViewStyleMng(IConfig config)
        {
            this.Config = config;

            ColorCfg = new ColorConfig(config);

            string readStr = Config.ReadString(typeof(ViewStyleMng).Name, "Config");
            // Two '0' characters are appended so a missing or short stored value reads as false.
            // For example, "" becomes "00", both flags false, and "1" becomes "100", AutoSave true
            // and AllLikeUICfg false.
            readStr = readStr + new string('0', 2);

            AutoSave = readStr[0] == '1';
            AllLikeUICfg = readStr[1] == '1';

            // Reading and writing use the same section and key pairs, so changing a kind's
            // description leaves earlier stored values unread.
            readStr = Config.ReadString(typeof(ScheduleViewCfg).Name,
                ScheduleViewKind.UI.GetDescription());
            UICfg = new ScheduleViewCfg(readStr);

            PrintCfg = new ScheduleViewCfg(Config.ReadString(typeof(ScheduleViewCfg).Name,
                ScheduleViewKind.Print.GetDescription()));

            ExportCfg = new ScheduleViewCfg(Config.ReadString(typeof(ScheduleViewCfg).Name,
                ScheduleViewKind.Export.GetDescription()));

            PublishCfg = new ScheduleViewCfg(Config.ReadString(typeof(ScheduleViewCfg).Name,
                ScheduleViewKind.Publish.GetDescription()));
        }

        /// <summary>
        /// The setter is public, so SaveScheduleViewCfg writes to whatever config is assigned at
        /// that time, which may differ from the one read in the constructor.
        /// </summary>
        public IConfig Config { get; set; }

        public ColorConfig ColorCfg
        {
            get;
            private set;
        }

        /// <summary>
        /// AutoSave and AllLikeUICfg change only in memory until SaveScheduleViewCfg writes them.
        /// </summary>
        public bool AutoSave
        {
            get;
            set;
        }

        public bool AllLikeUICfg
        {
            get;
            set;
        }

        public ScheduleViewCfg UICfg
        {
            get;
            private set;
        }

        public ScheduleViewCfg PrintCfg
        {
            get;
            private set;
        }

        public ScheduleViewCfg ExportCfg
        {
            get;
            private set;
        }

        public ScheduleViewCfg PublishCfg
        {
            get;
            private set;
        }
        

        public void SaveScheduleViewCfg()
        {
            // When AllLikeUICfg is set, the print, export and publish configs are rebuilt from
            // UICfg before writing, and their own settings are replaced.
            if (AllLikeUICfg)
            {
                // Each config is constructed separately from the same string, so later edits to
                // UICfg do not reach the other three until the next save with AllLikeUICfg set.
                string readStr = UICfg.ValueStr;
                PrintCfg = new ScheduleViewCfg(readStr);
                ExportCfg = new ScheduleViewCfg(readStr);
                PublishCfg = new ScheduleViewCfg(readStr);
            }

            // The two characters are AutoSave then AllLikeUICfg, the order the constructor reads
            // them back.
            Config.WriteString(typeof(ViewStyleMng).Name, "Config", (AutoSave ? "1" : "0") 
                + (AllLikeUICfg ? "1" : "0"));


            Config.WriteString(typeof(ScheduleViewCfg).Name,
                  ScheduleViewKind.UI.GetDescription(), UICfg.ValueStr);

            Config.WriteString(typeof(ScheduleViewCfg).Name,
                ScheduleViewKind.Print.GetDescription(), PrintCfg.ValueStr);

            Config.WriteString(typeof(ScheduleViewCfg).Name,
                ScheduleViewKind.Export.GetDescription(), ExportCfg.ValueStr);

            Config.WriteString(typeof(ScheduleViewCfg).Name,
                ScheduleViewKind.Publish.GetDescription(), PublishCfg.ValueStr);
        }
    }    
}
