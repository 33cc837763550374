namespace MyMenu.serial
{
    /// <summary>
    /// One node of the menu file as XmlSerializer reads and writes it; type says which Action it
    /// becomes.
    /// </summary>
    public class action
    {
        public string name { get; set; }
        public string type { get; set; }
        public string command { get; set; }
        public string args { get; set; }
        public string hidden { get; set; }
        public int windowId { get; set; }
        public string confirmation { get; set; }
        public action[] actions { get; set; }
    }
}
