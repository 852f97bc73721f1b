/*
 * A contract for managing UI customization sets: it loads them from files, streams or argument
 * sets, tracks the active ones by name, reloads or reverts them, and sets search paths.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Melnovo.ApplicationFramework.Presentation
{
    public interface IUicManager
    {
         List<IUICustomization> UICustomizationTable { get; set; }
         /// <summary>
         /// Active sets are keyed by string, and CurrentActiveUic holds a string name.
         /// </summary>
         Dictionary<string, IUICustomization> ActiveUics { get; set; }
         string CurrentActiveUic { get; set; }
         void LoadUI( string uicFile);
         void RevertChanges();
         void AddUICustomizationSet( string filename, String[] args);
         /// <summary>
         /// optional defaults to false when a caller omits it.
         /// </summary>
         void AddUICustomizationFile(String filePath, String name, bool optional = false);
         void AddUICustomizationStream( System.IO.Stream stream,String name);
         void ReloadUICustomizationFiles();
         /// <summary>
         /// pathList is one string, not an array.
         /// </summary>
         void SetUicPaths( String defaultPath, String pathList);

    }
}
