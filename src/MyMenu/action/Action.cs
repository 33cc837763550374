/*
 * Contract for a menu entry: a display name and its run step.
 */
using System;

namespace MyMenu.action
{
    public interface Action
    {
        void execute();

        string name { get; set; }
    }
}
