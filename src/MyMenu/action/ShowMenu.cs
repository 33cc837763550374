namespace MyMenu.action
{
    /// <summary>
    /// Menu action that shows its entries in the menu dialog and runs the one chosen.
    /// </summary>
    public class ShowMenu : AbstractAction
    {
        private Action[] _actions = new Action[0];

        public Action[] actions
        {
            get { return _actions; }
            set { _actions = value; }
        }

        public override void execute()
        {
            // Entry ids start at 1; 0 means the dialog was dismissed.
            int id = GuiFactory.toGUIDialogMenu(this);

            if (id > 0)
            {
                actions[id - 1].execute();
            }
        }
    }
}
