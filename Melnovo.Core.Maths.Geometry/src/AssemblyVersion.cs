/*
 * Sets the assembly's metadata attributes from constants kept in one class, and marks the assembly
 * CLS-compliant and callable by partially trusted code.
 */
using System;
using System.Reflection;
using System.Security;

[assembly: AssemblyCopyright(AssemblyVersion.kCopyright)]
[assembly: AssemblyCompany(AssemblyVersion.kCompanyName)]
[assembly: AssemblyDescription(AssemblyVersion.kDescription)]
[assembly: AssemblyVersion(AssemblyVersion.kAssemblyVersion)]
[assembly: AssemblyFileVersion(AssemblyVersion.kFileVersion)]
[assembly: AssemblyProduct(AssemblyVersion.kProductName)]
[assembly: CLSCompliant(true)]
[assembly: AllowPartiallyTrustedCallers]

/// <summary>
/// Attribute arguments must be compile-time constants, so every value here is a const.
/// </summary>
class AssemblyVersion
{
    public const string kCopyright = "Copyright 1974 to current year.  MELNOVO Solutions Limited and its subsidiaries. All rights reserved.";
    public const string kProductName = "Melnovo.Maths.Pdms.Geometry";
    public const string kDescription = "Maths Geometry .NET Interface";
    public const string kCompanyName = "MELNOVO Solutions Limited";
    public const string kFileVersion = "12.1.1.0";
    /// <summary>
    /// The runtime binds references against this version, while the file version above may change
    /// alone between builds.
    /// </summary>
    public const string kAssemblyVersion = "12.1.0.0";
}
