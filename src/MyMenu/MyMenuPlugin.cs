using System.IO;
using MediaPortal.GUI.Library;
using MyMenu.config;

namespace MyMenu
{
    /// <summary>
    /// The plug-in window the host activates: it closes itself and runs the root menu of the
    /// MyMenu.xml that lies beside the plug-in.
    /// </summary>
    public class MyMenuPlugin : GUIWindow
    {
        public const int WindowId = 9876;

        public override int GetID
        {
            get { return WindowId; }
        }

        protected override void OnPageLoad()
        {
            GuiFactory.HideMenu();
            XmlParseur.getFirstAction(Path.Combine(Path.GetDirectoryName(typeof(MyMenuPlugin).Assembly.Location), "MyMenu.xml")).execute();
        }
    }
}
