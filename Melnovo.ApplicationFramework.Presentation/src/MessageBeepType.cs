namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// Default is -1, set apart from the hex values 0x00 to 0x40 used by the other members.
    /// </summary>
    public enum MessageBeepType
    {
        Default = -1,
        Ok = 0x00,
        Error = 0x10,
        Question = 0x20,
        Warning = 0x30,
        Information = 0x40
    }
}
