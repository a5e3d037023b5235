/*
 * Checks that FormMemoryImpl, attached during Load with an XML config, saves a form's size when it
 * closes and sets it again when a new form over the same file opens.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.Config;
using Xunit;

namespace SimpleVC.Tests
{
    public class FormMemoryTests
    {
        private static Form OpenRemembered(IConfig config)
        {
            var form = new Form { StartPosition = FormStartPosition.Manual };
            // The memory object is created in Load, before the form first shows.
            form.Load += (s, e) => new FormMemoryImpl(form, config);
            form.Show();
            return form;
        }

        [Fact]
        public void SizeSavedWhenTheFormClosesComesBackOnTheNextOpen()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            using (Form form = OpenRemembered(new ConfigImpl_XML(file, true)))
            {
                form.Size = new Size(480, 360);
                form.Close();
            }

            // A new config object over the same file, so the size can only come from what was
            // written there.
            using (Form again = OpenRemembered(new ConfigImpl_XML(file, true)))
                Assert.Equal(new Size(480, 360), again.Size);
            File.Delete(file);
        }
    }
}
