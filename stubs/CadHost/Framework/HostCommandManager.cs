// Stand-in for the host's command handling: when it loads an add-in assembly it makes one object of
// each command class there, and when a tool bound to a command is picked it runs that command.
// Toolbars, menus and ribbons are the host's and are not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Melnovo.ApplicationFramework.Presentation;

namespace CadHost
{
    /// <summary>
    /// The commands of the loaded add-ins, by key.
    /// </summary>
    public static class HostCommandManager
    {
        private static readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();

        /// <summary>
        /// Makes one object of each command class of the assembly, as the host does when it loads
        /// the add-in.
        /// </summary>
        public static void Load(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Command)) && !t.IsAbstract))
            {
                var command = (Command)Activator.CreateInstance(type, true);
                commands[command.Key] = command;
            }
        }

        /// <summary>
        /// Runs the command of that key, as when its tool is picked. A state tool first gives the
        /// command its new checked state.
        /// </summary>
        public static Command Pick(string key, bool? check = null)
        {
            Command command = commands[key];
            if (check.HasValue)
            {
                command.Checked = check.Value;
            }
            command.Execute();
            return command;
        }
    }
}
