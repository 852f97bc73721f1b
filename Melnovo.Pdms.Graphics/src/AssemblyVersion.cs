internal class AssemblyVersion
{
    public const string kCopyright = "Copyright 1974 to current year.  MELNOVO Solutions Limited and its subsidiaries. All rights reserved.";
    public const string kProductName = "Melnovo.Pdms.Graphics";
    public const string kDescription = "PDMS Graphics .NET Interface";
    public const string kCompanyName = "MELNOVO Solutions Limited";
    /// <summary>
    /// The file version can change while the assembly version stays fixed, so references bound to
    /// the assembly version keep resolving.
    /// </summary>
    public const string kFileVersion = "12.1.1.0";
    public const string kAssemblyVersion = "12.1.0.0";
}
