/*
 * Describes a labelled border cell whose text, position, size and visibility a layout sets.
 */
namespace Evrinia.SimpleVC.Drawing
{
    public interface IScheduleBorderCell
    {
        string Text { get; set; }

        int Left { get; set; }

        int Top { get; set; }

        int Height { get; set; }

        int Width { get; set; }

        bool Visible { get; set; }
    }
}
