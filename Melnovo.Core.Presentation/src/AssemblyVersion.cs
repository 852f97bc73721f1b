internal class AssemblyVersion
{
    public const string kCopyright = "Copyright 2012 to current year.  MELNOVO Solutions Limited and its subsidiaries. All rights reserved.";
    public const string kProductName = "MELNOVO Core";
    public const string kDescription = "MELNOVO Presentation Library";
    public const string kCompanyName = "MELNOVO Solutions Limited";
    public const string kFileVersion = "1.2.2.0";
    public const string kAssemblyVersion = "1.2.2.0";
    /// <summary>
    /// This is kFileVersion followed by kBuildNumber in brackets. Keep these three constants
    /// consistent when changing any of them.
    /// </summary>
    public const string kProductVersion = "1.2.2.0[21375]";
    public const string kBuildNumber = "21375";
    public const string kBuildDate = "(WINDOWS-NT 6.1)  (23 Nov 2015 : 19:39)";
}
