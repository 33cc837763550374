// Stand-in for MediaPortal.GUI.Library, the host's window library: only the members MyMenu calls.
// Windows are kept by id; activating one makes it active and loads its page.
using System;
using System.Collections.Generic;
using MediaPortal.Dialogs;

namespace MediaPortal.GUI.Library
{
    public class GUIWindow
    {
        public enum Window
        {
            WINDOW_DIALOG_YES_NO = 100,
            WINDOW_DIALOG_MENU = 2012
        }

        public virtual int GetID { get; set; }

        protected internal virtual void OnPageLoad()
        {
        }
    }

    public class GUIListItem
    {
        public string Label { get; set; }
    }

    public static class GUIWindowManager
    {
        private static readonly Dictionary<int, GUIWindow> windows = new Dictionary<int, GUIWindow>();
        private static readonly Stack<int> previous = new Stack<int>();

        static GUIWindowManager()
        {
            Add(new GUIDialogYesNo());
            Add(new GUIDialogMenu());
        }

        public static int ActiveWindow { get; private set; }

        public static void Add(GUIWindow window)
        {
            windows[window.GetID] = window;
        }

        public static GUIWindow GetWindow(int id)
        {
            GUIWindow window;
            windows.TryGetValue(id, out window);
            return window;
        }

        public static void ActivateWindow(int id)
        {
            previous.Push(ActiveWindow);
            ActiveWindow = id;
            // This stub announces each activation on standard output and keeps a stack of earlier
            // windows, which MediaPortal's own window manager does not do this way.
            Console.WriteLine("Window " + id + " is active");

            GUIWindow window = GetWindow(id);
            if (window != null)
            {
                window.OnPageLoad();
            }
        }

        public static void CloseCurrentWindow()
        {
            if (previous.Count > 0)
            {
                ActiveWindow = previous.Pop();
            }
        }
    }
}
