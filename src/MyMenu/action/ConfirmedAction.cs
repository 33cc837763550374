namespace MyMenu.action
{
    /// <summary>
    /// Wraps an entry in a Yes/No question: Yes runs it, No goes back to actionBack, the menu
    /// that holds it.
    /// </summary>
    public class ConfirmedAction : AbstractAction
    {
        private Action _action;
        private Action _actionBack;

        public Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        public ConfirmedAction(Action action, Action actionBack)
        {
            this.action = action;
            this._actionBack = actionBack;
        }

        public override void execute()
        {
            if (GuiFactory.toGuiDialogYesNo(name))
            {
                action.execute();
            }
            else if (_actionBack != null)
            {
                _actionBack.execute();
            }
        }
    }
}
