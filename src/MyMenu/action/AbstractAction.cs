namespace MyMenu.action
{
    /// <summary>
    /// Base of the menu entries: holds the label, leaves execute to each kind of entry.
    /// </summary>
    public abstract class AbstractAction : Action
    {
        private string _name;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public abstract void execute();
    }
}
