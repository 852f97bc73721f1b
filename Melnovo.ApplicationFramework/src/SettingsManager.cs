/*
 * Abstract process-wide settings manager reached through a settable static Instance that stays
 * null until assigned. It creates groups and loads or saves them.
 */
namespace Melnovo.ApplicationFramework
{
    public abstract class SettingsManager
    {
        public static SettingsManager Instance { get; set ;}
        public abstract SettingsGroupsCollection SettingsGroups { get;  }
        public abstract SettingsGroup AddGroup(string groupName, string directory);
        public abstract void LoadSettings();
        public abstract void SaveSettings();
        public abstract string Directory { get; set;}
    }
}
