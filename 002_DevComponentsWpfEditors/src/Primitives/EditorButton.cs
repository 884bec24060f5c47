using System.Windows.Controls;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// A button placed among the items of an editor group. The group's watermark ends where the
    /// first button starts.
    /// </summary>
    public class EditorButton : Button
    {
    }
}
