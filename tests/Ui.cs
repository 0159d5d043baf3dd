using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Acts on a control's parts as a user does: clicks its buttons and types into its boxes.
/// </summary>
static class Ui
{
    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }

    public static void Click(Control parent, string name)
    {
        Find<Button>(parent, name).PerformClick();
    }

    /// <summary>
    /// Types text into the named box and presses Enter.
    /// </summary>
    public static TextBox Enter(Control parent, string name, string text)
    {
        TextBox box = Find<TextBox>(parent, name);
        box.Text = text;
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
        return box;
    }
}
