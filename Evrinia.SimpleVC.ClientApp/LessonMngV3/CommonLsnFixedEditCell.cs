/*
 * Declares a class with only an empty parameterless constructor, holding no state or behaviour.
 */
using Evrinia.SimpleVC.Model;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Framework;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class CommonLsnFixedEditCell
    {
        public CommonLsnFixedEditCell()
        {

        }
    }
}
