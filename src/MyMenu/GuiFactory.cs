/*
 * Static helpers over the MediaPortal window manager close the current window, activate a window
 * by id, and show modal dialogs. One helper fills the shared menu dialog with the names of a
 * ShowMenu's child actions and returns the chosen id. Another shows a Yes/No confirmation. Both
 * dialogs are shared windows fetched from the manager, so each call refills them before it shows
 * them.
 */
using System;
using MediaPortal.GUI.Library;
using MyMenu.serial;
using MyMenu.action;
using MediaPortal.Dialogs;

namespace MyMenu
{
    class GuiFactory
    {
        public static void HideMenu()
        {
            GUIWindowManager.CloseCurrentWindow();
        }

        /// <summary>
        /// Returns 0 when the menu dialog window cannot be found; otherwise it returns the dialog's
        /// SelectedId after the user closes it.
        /// </summary>
        public static int toGUIDialogMenu(ShowMenu action) 
        {
            GUIDialogMenu guiMenu = (GUIDialogMenu)GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_DIALOG_MENU);
            
            if (guiMenu == null) 
            {
                return 0;
            }

            // Reset clears items and state left over from an earlier use of the same shared dialog
            // window.
            guiMenu.Reset();
            guiMenu.SetHeading(action.name);

            // Items are added in array order, so the dialog lists the children in the order they
            // are stored.
            foreach (MyMenu.action.Action a in action.actions)
            {
                GUIListItem item = new GUIListItem();
                item.Label = a.name;
                guiMenu.Add(item);
            }

            guiMenu.SelectedLabel = 0;
            guiMenu.DoModal(GUIWindowManager.ActiveWindow);
            // SelectedId is read before Dispose, so the result survives the cleanup.
            int retVal = guiMenu.SelectedId;

            guiMenu.Dispose();

            return retVal;
        }

        public static void ActivateWindow(int id)
        {
            GUIWindowManager.ActivateWindow(id);
        }

        /// <summary>
        /// Casts the Yes/No dialog window directly; a missing dialog throws rather than returning
        /// false.
        /// </summary>
        public static bool toGuiDialogYesNo(string question)
        {
            GUIDialogYesNo guiYesNo = (GUIDialogYesNo)GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_DIALOG_YES_NO);
            guiYesNo.SetHeading("Confirmation");
            guiYesNo.SetLine(1, question);
            guiYesNo.DoModal(GUIWindowManager.ActiveWindow);

            return guiYesNo.IsConfirmed;
        }
    }
}
