using System.Windows.Controls;

namespace SkinPackage.Controls
{
    /// <summary>
    /// A button of the skinned windows.
    /// </summary>
    public class StateButton : Button
    {
    }
}
