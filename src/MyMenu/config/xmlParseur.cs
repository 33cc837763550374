/*
 * Converts between the XML-serialized action tree and the runtime Action objects. getFirstAction
 * deserializes a file's root element and rebuilds the tree recursively. On a null root or any
 * error it falls back to an empty menu named "New Menu". toXml walks a runtime tree back into
 * serial elements and writes them out. The type string selects showMenu, executeCommand or
 * activateWindow, and a confirmation flag wraps the result in a ConfirmedAction that also receives
 * the enclosing menu.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using MyMenu.serial;
using MyMenu.action;

namespace MyMenu.config
{
    using Action = global::MyMenu.action.Action;
    using action = global::MyMenu.serial.action;

    public class XmlParseur
    {
        public static Action getFirstAction(string path)
        {
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(path);
                XmlSerializer des = new XmlSerializer(typeof(action));
                action action = (action)des.Deserialize(reader);

                if (action == null)
                {
                    ShowMenu newMenu = new ShowMenu();
                    newMenu.name = "New Menu";
                    return newMenu;
                }

                // The root has no enclosing menu, so null is passed as its parent.
                return toAction(action, null);
            }
            catch (Exception)
            {
                ShowMenu newMenu = new ShowMenu();
                newMenu.name = "New Menu";
                return newMenu;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// If the StreamWriter cannot be created, the exception propagates with nothing to close;
        /// serialization errors propagate after the writer is closed.
        /// </summary>
        public static void toXml(Action action, string path)
        {
            XmlSerializer ser = new XmlSerializer(typeof(action));
            TextWriter writer = new StreamWriter(path);
            try
            {
                ser.Serialize(writer, toAction(action));
            }
            finally
            {
                writer.Close();
            }
        }
        #region reverse
        static action toAction(Action myAction)
        {
            action action = new action();
            action.name = myAction.name;

            // A ConfirmedAction is written as its inner action plus confirmation="True". For
            // example, a confirmed command named "Shutdown" becomes one executeCommand element
            // carrying that flag, and loading it recreates the wrapper.
            if (myAction is ShowMenu)
            {
                action.type = "showMenu";
                action.actions = toAction((ShowMenu)myAction);
            }
            else if (myAction is ExecuteCommand)
            {
                action.type = "executeCommand";
                action.command = ((ExecuteCommand)myAction).command;
                action.args = ((ExecuteCommand)myAction).param;
                // ToString gives "True" or "False", which bool.TryParse reads back on load.
                action.hidden = ((ExecuteCommand)myAction).hidden.ToString();
            }
            else if (myAction is ActivateWindowCommand)
            {
                action.type = "activateWindow";
                action.windowId = ((ActivateWindowCommand)myAction).id;
            }
            else if (myAction is ConfirmedAction)
            {
                action = toAction(((ConfirmedAction)myAction).action);
                action.confirmation = bool.TrueString;
            }
            return action;
        }

        /// <summary>
        /// A ShowMenu without children holds an empty array, so it saves as an empty list.
        /// </summary>
        static action[] toAction(ShowMenu action)
        {
            action[] a = new action[action.actions.Length];

            for (int i = 0; i < a.Length; i++)
            {
                a[i] = toAction(action.actions[i]);
            }

            return a;
        }

        #endregion

        /// <summary>
        /// An unrecognized type string with no confirmation flag yields null.
        /// </summary>
        static Action toAction(action action, Action actionBack)
        {
            Action a = null;
            string type = action.type;

            if ("showMenu".Equals(type))
            {
                a = new ShowMenu();
                a.name = action.name;

                // Each child is built with the new menu as its parent, so a confirmed child knows
                // the menu that holds it; when there is no actions element, the ShowMenu keeps its
                // default list.
                if (action.actions != null)
                {
                    ((ShowMenu)a).actions = getActions(action, a);                    
                }
            }
            else if ("executeCommand".Equals(type))
            {
                bool hidden;
                // A missing or unparsable hidden value leaves hidden false, and TryParse accepts
                // "true" in any letter case.
                bool.TryParse(action.hidden, out hidden);
                a = new ExecuteCommand(action.command, action.args, hidden);
                a.name = action.name;
            }
            else if ("activateWindow".Equals(type))
            {
                a = new ActivateWindowCommand(action.windowId);
                a.name = action.name;
            }



            // The comparison is an exact ordinal match, so only "True" (as toXml writes it)
            // triggers the wrapper; "true" does not.
            if (bool.TrueString.Equals(action.confirmation))
            {
                a = new ConfirmedAction(a, actionBack);
                a.name = action.name;
            }

            return a;
        }

        /// <summary>
        /// Every child in the array receives the same parent.
        /// </summary>
        static Action[] getActions(action action, Action actionBack)
        {
            Action[] actions = new Action[action.actions.Length];
            for (int i = 0; i < actions.Length; i++)
            {
                actions[i] = toAction(action.actions[i], actionBack);
            }

            return actions;
        }
    }
}
