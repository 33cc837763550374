/*
 * A menu action that starts an external program with arguments, optionally asking for no visible
 * window. The start request is fire-and-forget.
 */
using System.Diagnostics;

namespace MyMenu.action
{
    public class ExecuteCommand : AbstractAction
    {
        private bool _hidden;
        private string _command;
        private string _param;

        public bool hidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }
        public string command
        {
            get { return _command; }
            set { _command = value; }
        }
        public string param
        {
            get { return _param; }
            set { _param = value; }
        }

        public ExecuteCommand(string command, string param, bool hidden)
        {
            this.command = command;
            this.param = param;
            this.hidden = hidden;
        }

        /// <summary>
        /// Two-argument form for callers that don't care about visibility; the program is started
        /// with a normal window.
        /// </summary>
        public ExecuteCommand(string command, string param)
        {
            this.command = command;
            this.param = param;
            this.hidden = false;
        }

        public override void execute()
        {
            ProcessStartInfo start = new ProcessStartInfo();

            // Both settings are set together: CreateNoWindow covers console programs, while
            // WindowStyle is the window display request passed with the start.
            if (hidden)
            {
                start.CreateNoWindow = true;
                start.WindowStyle = ProcessWindowStyle.Hidden;
            }

            // Arguments are passed as one raw string, so quoting inside param is left to the
            // caller.
            start.FileName = command;
            start.Arguments = param;

            // The Process handle is released at once and never awaited, so the menu never learns
            // when or whether the program finished.
            Process.Start(start)?.Dispose();
        }
    }
}
