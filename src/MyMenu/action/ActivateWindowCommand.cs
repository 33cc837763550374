namespace MyMenu.action
{
    /// <summary>
    /// Menu action that switches the host to the window with the given id.
    /// </summary>
    public class ActivateWindowCommand : AbstractAction
    {
        private int _id;

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        public ActivateWindowCommand(int id)
        {
            this.id = id;
        }

        public override void execute()
        {
            GuiFactory.ActivateWindow(id);
        }
    }
}
