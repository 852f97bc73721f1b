using System;
using System.Reflection;

class AssemblyVersion
{
   public const string kCopyright = "Copyright 1974 to current year.  MELNOVO Solutions Limited and its subsidiaries. All rights reserved.";

   public const String kProductName = "Melnovo.Pdms.Geometry";
   public const String kDescription = "PDMS Geometry .NET Interface";
   public const String kCompanyName = "MELNOVO Solutions Limited";

   /// <summary>
   /// Binding uses only the assembly version, so the file version may differ, as it does here in
   /// the third part.
   /// </summary>
   public const String kFileVersion = "12.1.1.0";
   public const String kAssemblyVersion = "12.1.0.0";
}
