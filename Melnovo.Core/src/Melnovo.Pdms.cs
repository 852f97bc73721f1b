using System;
using System.Collections.Generic;

namespace Melnovo.Core
{
    #region Public Delegate Declarations
    /// <summary>This delegate is used with the Finished event.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">Event arguements.</param>
    public delegate void FinishEventHandler(object sender, EventArgs e);
    /// <summary>This delegate is used with the BeforeFinish event.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">Event arguements.</param>
    public delegate void BeforeFinishEventHandler(object sender, EventArgs e); 
    #endregion

    #region Public Enums
      /// <summary>List of PDMS modules</summary>
      public enum ModuleType
      {
         /// <summary>Database module</summary>
         Dabacon = 0,
         /// <summary>Graphical Macro Library</summary>
         Gml = 1,
         /// <summary>Graphical Text Macro</summary>
         Gtx = 2,
         /// <summary>Interactive Command Processor</summary>
         CommandProcessor = 3,
         /// <summary>Form Layout Module</summary>
         Flayer = 4,
         /// <summary>Splash Module</summary>
         Splash = 5,
         /// <summary>FlexLM Licensing Manager</summary>
         FlexLM = 6,
         /// <summary>PML Module</summary>
         PML = 7,
         /// <summary>NxLib Module</summary>
         NxLib = 8,
         /// <summary>FormsLib Module</summary>
         FormsLib = 9,
         /// <summary>Interaction Manager Module</summary>
         InteractionManager = 10,
         /// <summary>Druid Module</summary>
         Druid = 11,
         /// <summary>SGL Module</summary>
         Sgl = 12,
         /// <summary>Attribute Data File Module</summary>
         AttributeDataFile = 13,
         /// <summary>All Global functions</summary>
         Global = 14
      }
      #endregion Public Enums
}
