using MediaPortal.GUI.Library;

namespace MyMenu.Example
{
    /// <summary>
    /// Does the host's part: registers the plug-in window and activates it.
    /// </summary>
    class Program
    {
        static void Main()
        {
            GUIWindowManager.Add(new MyMenuPlugin());
            GUIWindowManager.ActivateWindow(MyMenuPlugin.WindowId);
        }
    }
}
