[assembly: System.Reflection.AssemblyCopyright("Copyright 1974 to current year.  MELNOVO Solutions Limited and its subsidiaries. All rights reserved.")]
[assembly: System.Reflection.AssemblyProduct("Melnovo.Pdms.Utilities")]
[assembly: System.Reflection.AssemblyDescription("PDMS Utilities .NET Interface")]
[assembly: System.Reflection.AssemblyCompany("MELNOVO Solutions Limited")]
[assembly: System.Reflection.AssemblyFileVersion("12.1.1.0")]
[assembly: System.Reflection.AssemblyVersion("12.1.0.0")]

/// <summary>
/// The constants repeat the assembly attributes above, so a version or name change must be made in
/// both places or the two will disagree.
/// </summary>
class AssemblyVersion
{
  public const string kCopyright = "Copyright 1974 to current year.  MELNOVO Solutions Limited and its subsidiaries. All rights reserved.";
  public const string kProductName = "Melnovo.Pdms.Utilities";
  public const string kDescription = "PDMS Utilities .NET Interface";
  public const string kCompanyName = "MELNOVO Solutions Limited";
  public const string kFileVersion = "12.1.1.0";
  public const string kAssemblyVersion = "12.1.0.0";
}
