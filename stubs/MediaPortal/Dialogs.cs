// Stand-in for MediaPortal.Dialogs, the host's dialogs: only the members MyMenu calls. They are
// console dialogs: they print the heading and the entries or question and read the answer from
// standard input.
using System;
using System.Collections.Generic;
using MediaPortal.GUI.Library;

namespace MediaPortal.Dialogs
{
    public class GUIDialogMenu : GUIWindow
    {
        private readonly List<GUIListItem> items = new List<GUIListItem>();
        private string heading;

        public GUIDialogMenu()
        {
            GetID = (int)Window.WINDOW_DIALOG_MENU;
        }

        public int SelectedLabel { get; set; }

        /// <summary>The chosen entry's id, from 1; 0 when the menu was dismissed.</summary>
        public int SelectedId { get; private set; }

        public void Reset()
        {
            items.Clear();
            SelectedId = 0;
        }

        public void SetHeading(string heading)
        {
            this.heading = heading;
        }

        public void Add(GUIListItem item)
        {
            items.Add(item);
        }

        /// <summary>
        /// An entry's number chooses it; anything else, or the end of input, dismisses the menu.
        /// </summary>
        public void DoModal(int parentId)
        {
            Console.WriteLine("== " + heading + " ==");
            for (int i = 0; i < items.Count; i++)
            {
                Console.WriteLine((i + 1) + ". " + items[i].Label);
            }
            Console.Write("Entry number (anything else closes the menu): ");

            int id;
            SelectedId = int.TryParse(Console.ReadLine(), out id) && id >= 1 && id <= items.Count ? id : 0;
        }

        public void Dispose()
        {
            // A console dialog holds nothing to release.
        }
    }

    public class GUIDialogYesNo : GUIWindow
    {
        private readonly string[] lines = new string[4];
        private string heading;

        public GUIDialogYesNo()
        {
            GetID = (int)Window.WINDOW_DIALOG_YES_NO;
        }

        public bool IsConfirmed { get; private set; }

        public void SetHeading(string heading)
        {
            this.heading = heading;
        }

        /// <summary>Lines are numbered from 1 to 4.</summary>
        public void SetLine(int line, string text)
        {
            lines[line - 1] = text;
        }

        /// <summary>
        /// An answer that starts with y or Y is Yes; anything else, or the end of input, is No.
        /// </summary>
        public void DoModal(int parentId)
        {
            Console.WriteLine("== " + heading + " ==");
            foreach (string line in lines)
            {
                if (line != null)
                {
                    Console.WriteLine(line);
                }
            }
            Console.Write("Yes or No? ");

            string answer = Console.ReadLine();
            IsConfirmed = answer != null && answer.Trim().StartsWith("y", StringComparison.OrdinalIgnoreCase);
        }
    }
}
