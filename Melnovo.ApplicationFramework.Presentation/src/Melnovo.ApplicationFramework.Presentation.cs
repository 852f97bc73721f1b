using System;
using Melnovo.ApplicationFramework;
using System.IO;

namespace Melnovo.ApplicationFramework.Presentation
{ 
	public abstract class GalleryToolItem  { 

		public abstract string Title { get; set; } 

		public abstract string Description { get; set; } 

		/// <summary>
		/// Key has no setter through this type, unlike the other members.
		/// </summary>
		public abstract string Key { get; } 

		public abstract System.Drawing.Image Image { get; set; } 

		public abstract string Tooltip { get; set; } 

		public abstract string TooltipFormattedText { get; set; } 

		public abstract string TooltipTitle { get; set; } 

		public abstract string Group { get; set; } 

		public abstract TextPlacement TextPlacement { get; set; } 
	} 

}
namespace Melnovo.ApplicationFramework.Presentation
{

	/// <summary>
	/// This is a non-generic ICollection, so enumeration yields object and callers cast each
	/// element to GalleryToolItem. Lookup and removal go by string key.
	/// </summary>
	public abstract class GalleryToolItemCollection : System.Collections.ICollection
	{

		public abstract GalleryToolItem this [ string key ] { get; } 

		public abstract GalleryToolItem Add( string name ) ; 

		public abstract void Remove( string key ) ; 

		public abstract void Clear( ) ; 

		public abstract bool Contains( string key ) ; 

		public abstract System.Collections.IEnumerator GetEnumerator( ) ; 

		public abstract bool IsSynchronized { get; } 

		public abstract int Count { get; } 

		public abstract void CopyTo( System.Array array , int index ) ; 

		public abstract object SyncRoot { get; } 
	}
} 
namespace Melnovo.ApplicationFramework.Presentation
{ 

	public class GalleryToolItemEventArgs : System.EventArgs 
	{ 

		private GalleryToolItem _item ; 
		
		/// <summary>
		/// The Item setter lets a handler swap in a different item after construction, and null is
		/// not rejected.
		/// </summary>
		public GalleryToolItemEventArgs( GalleryToolItem item ) 
		{ 

			_item = item ; 
		} 

		public GalleryToolItem Item 
		{ 

			get { return _item ; } 

			set { _item = value ; } 
		} 
	} 

}
namespace Melnovo.ApplicationFramework.Presentation
{

	public abstract class PopupGalleryTool : Melnovo.ApplicationFramework.Presentation.Tool, Melnovo.ApplicationFramework.Presentation.IToolCollection
	{

		public abstract event System.EventHandler ToolClick; 

		public abstract event System.EventHandler BeforePopup; 

		public abstract event System.EventHandler AfterPopup; 

		public abstract event System.EventHandler AfterCloseup; 

		public abstract event Melnovo.ApplicationFramework.Presentation.GalleryToolItemEventHandler ToolItemPreview; 

		public abstract event Melnovo.ApplicationFramework.Presentation.GalleryToolItemEventHandler ToolItemClick; 

		public abstract Melnovo.ApplicationFramework.Presentation.GalleryToolItemCollection Items { get; } 

		public abstract Melnovo.ApplicationFramework.Presentation.ToolsCollection Tools { get; } 

		public abstract bool Checked { get; set; } 

		public abstract Melnovo.ApplicationFramework.Presentation.DropDownArrowStyle DropDownArrowStyle { get; set; } 

		public abstract Melnovo.ApplicationFramework.Presentation.Command Command { get; } 

		public abstract string OptionSetKey { get; set; } 

		public abstract int MinPreviewColumns { get; set; } 

		public abstract int MaxPreviewColumns { get; set; } 

		public abstract int MinDropDownColumns { get; set; } 

		public abstract int MaxDropDownColumns { get; set; } 

		public abstract bool ShowPreviewInRibbon { get; set; } 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{

	public class ProgressBarOptions
	{

		/// <summary>
		/// This is a plain delegate field rather than an event, so any holder of the options can
		/// invoke it or overwrite it. The CancelEventArgs parameter lets the callee set Cancel and
		/// so hand an answer back to the caller.
		/// </summary>
		public System.Action<object, System.ComponentModel.CancelEventArgs> CancelRequest; 

		public System.Action<object, System.EventArgs> OnStart; 

		/// <summary>
		/// Every default(...) initializer in this class is overwritten by the constructor, because
		/// initializers run before the constructor body. A default therefore has to be changed in
		/// the constructor; editing an initializer alone changes nothing.
		/// </summary>
		public bool CancelEnabled { get; set; } = default(bool);

		public bool CancelVisible { get; set; } = default(bool);

		public string CancelText { get; set; } = default(string);

		public bool ShowDialog { get; set; } = default(bool);

		public bool Block { get; set; } = default(bool);

		public bool FilterMessages { get; set; } = default(bool);

		//
		// Summary:
		//     Gets or sets the text to be displayed above the progress bar.
		public string ProgressText { get; set; } = default(string);

		//
		// Summary:
		//     Gets or sets the additional text to be displayed below the progress bar.
		public string ProgressTextAdditional { get; set; } = default(string);

		//
		// Summary:
		//     Gets or sets the title, which is displayed at the top of the dialog if the popup
		//     form has not been disabled.
		public string Title { get; set; } = default(string);

		//
		// Summary:
		//     Get or sets a flag that indicates whether a label displaying the progress percentage
		//     is visible.
		public bool ShowLabel { get; set; } = default(bool);

		//
		// Summary:
		//     Gets or sets the Minimum value of the Progress Bar.
		public int Minimum { get; set; } = default(int);

		//
		// Summary:
		//     Gets or sets the Maximum value of the Progress Bar.
		public int Maximum { get; set; } = default(int);

		//
		// Summary:
		//     Gets or sets a flag value that specifies whether the progress bar should use marquee
		//     style.
		public bool UseMarqueeStyle { get; set; } = default(bool);

		//
		// Summary:
		//     Returns a boolean indicating whether the marquee should bounce between the left
		//     and right edges of the progress bar (taking into consideration the width of the
		//     marquee) or simply move inifintely from left to right.
		public bool MarqueeBounce { get; set; } = default(bool);

		//
		// Summary:
		//     Gets or sets the color of the marquee displayed by the progressbar.
		public System.Drawing.Color MarqueeColor { get; set; } = default(System.Drawing.Color);

		//
		// Summary:
		//     Gets or sets the speed of the progress of the marquee across the progress bar.
		public int MarqueeSpeed { get; set; } = default(int);

		//
		// Summary:
		//     Gets or sets a nullable boolean that indicates whether the Progress Bar should
		//     be displayed in a topmost form (i.e. above all other forms, including the main
		//     ribbou GUI).
		public bool? TopMost { get; set; } = default(bool?);

		//
		// Summary:
		//     Initializes a new instance of the ProgressBarOptions class with default values
		//     for the initial view.
		public ProgressBarOptions() 
		{ 
			// ShowDialog, CancelEnabled and CancelVisible all start true, so a plain new
			// ProgressBarOptions() asks for a dialog with a visible, enabled cancel button.
			ShowDialog = true;
			CancelEnabled = true;
			CancelVisible = true;
			// These defaults are fixed English text. Callers that need other wording must set
			// CancelText and Title themselves.
			CancelText = "Cancel";
			Title = "Progress";

			// Both texts start as empty strings rather than null, so code reading them right after
			// construction always gets a non-null string.
			ProgressText = "";
			ProgressTextAdditional = "";

			ShowLabel = true;

			Minimum = 0;
			// With the defaults kept, the range 0..100 lets a progress value read directly as a
			// percentage; for example, 25 of 100 is 25%. A caller that raises Minimum above 100
			// must also raise Maximum, since nothing here keeps the two in order.
			Maximum = 100;

			UseMarqueeStyle = false;
			MarqueeBounce = false;
			MarqueeColor = System.Drawing.Color.DodgerBlue;
			MarqueeSpeed = 70;

			// CancelRequest and OnStart are fields, not events. Assigning with = replaces whatever
			// was there, so use += to add a handler, and check for null before invoking.
			CancelRequest = null;
			OnStart = null;
			Block = false;
			// This is left null, which is distinct from false. These defaults make no topmost
			// choice either way.
			TopMost = null;
			FilterMessages = false;
		}    
	} 

}
namespace Melnovo.ApplicationFramework.Presentation
{ 


	/// <summary>
	/// ExpandableObjectConverter makes a property grid show this object as an expandable node, with
	/// its own properties listed beneath it.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))] 
	public abstract class RibbonContextualTabGroup  { 
		//
// Summary:
//     Gets the key of the ribbon contextual tab group.
		public abstract string Key { get; } 
		//
// Summary:
//     Gets or sets the title that is displayed on the contextual tab heading.
		public abstract string Caption { get; set; } 
		//
// Summary:
//     Gets the command that is triggered when the selects the contextual ribbon tab
//     (maximised ribbon mode only).
		public abstract Melnovo.ApplicationFramework.Presentation.Command Command { get; } 
		//
// Summary:
//     Gets or sets the colour of the contextual tabs.
		public abstract System.Drawing.Color Colour { get; set; } 
		//
// Summary:
//     Get or sets a flag that determines whether the contextual ribbon tab is enabled.
		public abstract bool Enabled { get; set; } 
		//
// Summary:
//     Get or sets a flag that determines whether the contextual ribbon tab is visible.
		public abstract bool Visible { get; set; } 
		//
// Summary:
//     Gets or sets the tag object.
		public abstract object Tag { get; set; } 
		//
// Summary:
//     Displays the tab
		public abstract void Select( ) ; 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{

	public class RibbonContextualTabGroupEventArgs : System.EventArgs
	{

		private Melnovo.ApplicationFramework.Presentation.RibbonContextualTabGroup _ribbonContextualTabGroup; 
		
		/// <summary>
		/// The group is fixed at construction because the property has no setter, unlike
		/// GalleryToolItemEventArgs.Item.
		/// </summary>
		public RibbonContextualTabGroupEventArgs( Melnovo.ApplicationFramework.Presentation.RibbonContextualTabGroup contextualTab )
		{

			_ribbonContextualTabGroup = contextualTab ; 
		} 

		// Summary:
		//     Gets the ribbon contextual tab.
		//
		// Returns:
		//     The ribbon contextual tab.
		public Melnovo.ApplicationFramework.Presentation.RibbonContextualTabGroup RibbonContextualTabGroup 
		{ 
			get { return _ribbonContextualTabGroup ; }
		} 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{

	public abstract class RibbonContextualTabGroupsCollection : System.Collections.ICollection
	{

		public abstract Melnovo.ApplicationFramework.Presentation.RibbonContextualTabGroup this [ string key ] { get; } 

		public abstract Melnovo.ApplicationFramework.Presentation.RibbonContextualTabGroup AddRibbonContextualTabGroup( string key ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.RibbonContextualTabGroup AddRibbonContextualTabGroup( string key , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract void RemoveRibbonContextualTabGroup( string key ) ; 

		public abstract void RemoveRibbonContextualTabGroup( Melnovo.ApplicationFramework.Presentation.RibbonContextualTabGroup ribbonContextualTabGroup ) ; 

		public abstract void Clear( ) ; 

		public abstract bool Contains( string key ) ; 

		public abstract event Melnovo.ApplicationFramework.Presentation.RibbonContextualTabGroupEventHandler RibbonContextualTabGroupAdded ; 

		public abstract event Melnovo.ApplicationFramework.Presentation.RibbonContextualTabGroupEventHandler RibbonContextualTabGroupRemoved ; 

		public abstract System.Collections.IEnumerator GetEnumerator( ) ; 

		public abstract bool IsSynchronized { get; } 

		public abstract int Count { get; } 

		public abstract void CopyTo( System.Array array , int index ) ; 

		public abstract object SyncRoot { get; } 
	}
} 
namespace Melnovo.ApplicationFramework.Presentation
{




	/// <summary>
	/// The converter is the same as on RibbonContextualTabGroup, so a property grid shows the tab
	/// as an expandable node.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))] 
	public abstract class RibbonTab : Melnovo.ApplicationFramework.Presentation.RegisteredCommand  { 
		//
// Summary:
//     Gets the key that identifies the ribbon tab.
		public abstract string Key { get; } 
		//
// Summary:
//     Gets or sets the text that is displayed on the ribbon tab.
		public abstract string Caption { get; set; } 
		//
// Summary:
//     Gets or sets the associated contextual tab.
		public abstract Melnovo.ApplicationFramework.Presentation.RibbonContextualTabGroup RibbonContextualTabGroup { get; set; } 
		//
// Summary:
//     Gets the collection that contains the ribbon tab groups for this tab.
		public abstract Melnovo.ApplicationFramework.Presentation.RibbonTabGroupsCollection Groups { get; } 
		//
// Summary:
//     Gets or sets a flag that determines whether the tab is enabled.
		public abstract bool Enabled { get; set; } 
		//
// Summary:
//     Gets or sets the tag object.
		public abstract object Tag { get; set; } 
		//
// Summary:
//     Gets or sets the key tip text.
		public abstract string KeyTip { get; set; } 
		//
// Summary:
//     Gets or sets the executable command (for night maximized ribbon mode only).
		public abstract Melnovo.ApplicationFramework.Presentation.Command Command { get; set; } 
		//
// Summary:
//     Displays the ribbon tab.
		public abstract void Select( ) ; 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{

	public class RibbonTabEventArgs : System.EventArgs
	{

		private Melnovo.ApplicationFramework.Presentation.RibbonTab _ribbonTab; 

		
		/// <summary>
		/// The tab is fixed at construction, since only a getter is exposed.
		/// </summary>
		public RibbonTabEventArgs( Melnovo.ApplicationFramework.Presentation.RibbonTab tab )
		{

			_ribbonTab = tab ; 
		} 

		//
// Summary:
//     Gets the ribbon tab.
//
// Returns:
//     The ribbon tab.
		public Melnovo.ApplicationFramework.Presentation.RibbonTab RibbonTab 
		{ 
			get { return _ribbonTab ; }
		} 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{











	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))] 
	public abstract class RibbonTabGroup  { 
		//
// Summary:
//     Gets the key that identifies the tab group within the ribbon tab.
		public abstract string Key { get; } 
		//
// Summary:
//     Gets or sets the text that is displayed on the tab group title bar.
		public abstract string Caption { get; set; } 
		//
// Summary:
//     Gets the tools that are contained in this tab group.
		public abstract Melnovo.ApplicationFramework.Presentation.ToolsCollection Tools { get; } 
		//
// Summary:
//     Gets or sets a flag that determines whether the tab group is enabled.
		public abstract bool Enabled { get; set; } 
		//
// Summary:
//     Gets or sets a flag that determine whether the tab group is visible.
		public abstract bool Visible { get; set; } 
		//
// Summary:
//     Gets or sets the key of a tool that triggers the dialog box of the dialog box launcher.
		public abstract string DialogBoxLauncherKey { get; set; } 
		//
// Summary:
//     Gets or sets the tag object.
		public abstract object Tag { get; set; } 
		//
// Summary:
//     Gets or sets the direction in which tools in the tab group will be laid out.
		public abstract Melnovo.ApplicationFramework.Presentation.LayoutDirection LayoutDirection { get; set; } 
		//
// Summary:
//     Gets or sets the key tip text.
		public abstract string KeyTip { get; set; } 
		//
// Summary:
//     Gets or sets a value to determine whether to hide the tab group when it is empty.
		public abstract bool HideWhenEmpty { get; set; } 
	}
} 
namespace Melnovo.ApplicationFramework.Presentation
{

	public class RibbonTabGroupEventArgs : System.EventArgs
	{

		private Melnovo.ApplicationFramework.Presentation.RibbonTabGroup _ribbonTabGroup; 
		
		public RibbonTabGroupEventArgs( Melnovo.ApplicationFramework.Presentation.RibbonTabGroup group )
		{

			_ribbonTabGroup = group ; 
		} 

		//
// Summary:
//     Gets the ribbon tab group.
//
// Returns:
//     The ribbon tab group.
		public Melnovo.ApplicationFramework.Presentation.RibbonTabGroup RibbonTabGroup 
		{ 
			get { return _ribbonTabGroup ; }
		} 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{

	public abstract class RibbonTabGroupsCollection : System.Collections.ICollection
	{

		public abstract Melnovo.ApplicationFramework.Presentation.RibbonTabGroup this [ string key ] { get; } 

		public abstract Melnovo.ApplicationFramework.Presentation.RibbonTabGroup AddRibbonTabGroup( string key ) ; 

		public abstract void RemoveRibbonTabGroup( string key ) ; 

		public abstract void RemoveRibbonTabGroup( Melnovo.ApplicationFramework.Presentation.RibbonTabGroup ribbonTabGroup ) ; 

		public abstract void Clear( ) ; 

		public abstract bool Contains( string key ) ; 

		public abstract event Melnovo.ApplicationFramework.Presentation.RibbonTabGroupEventHandler RibbonTabGroupAdded ; 

		public abstract event Melnovo.ApplicationFramework.Presentation.RibbonTabGroupEventHandler RibbonTabGroupRemoved ; 

		public abstract System.Collections.IEnumerator GetEnumerator( ) ; 

		public abstract bool IsSynchronized { get; } 

		public abstract int Count { get; } 

		public abstract void CopyTo( System.Array array , int index ) ; 

		public abstract object SyncRoot { get; } 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{

	public abstract class RibbonTabsCollection : System.Collections.ICollection
	{

		public abstract Melnovo.ApplicationFramework.Presentation.RibbonTab this [ string key ] { get; } 

		/// <summary>
		/// The three AddRibbonTab overloads differ only in how the command is given: none, a
		/// Command object, or a command id string.
		/// </summary>
		public abstract Melnovo.ApplicationFramework.Presentation.RibbonTab AddRibbonTab( string key ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.RibbonTab AddRibbonTab( string key , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.RibbonTab AddRibbonTab( string key , string commandid ) ; 

		public abstract void RemoveRibbonTab( string key ) ; 

		public abstract void RemoveRibbonTab( Melnovo.ApplicationFramework.Presentation.RibbonTab ribbonTab ) ; 

		public abstract void Clear( ) ; 

		public abstract bool Contains( string key ) ; 

		public abstract event Melnovo.ApplicationFramework.Presentation.RibbonTabEventHandler RibbonTabAdded ; 

		public abstract event Melnovo.ApplicationFramework.Presentation.RibbonTabEventHandler RibbonTabRemoved ; 

		public abstract System.Collections.IEnumerator GetEnumerator( ) ; 

		public abstract bool IsSynchronized { get; } 

		public abstract int Count { get; } 

		public abstract void CopyTo( System.Array array , int index ) ; 

		public abstract object SyncRoot { get; } 
	}

}
namespace Melnovo.ApplicationFramework.Presentation
{ 





	public abstract class DockedWindow : Melnovo.ApplicationFramework.Presentation.IWindow  { 

		public abstract Melnovo.ApplicationFramework.Presentation.DockGroupStyle DockGroupStyle { get; set; } 

		public abstract void GroupWith( Melnovo.ApplicationFramework.Presentation.DockedWindow dockedWindow ) ; 

		/// <summary>
		/// Closing passes CancelEventArgs, so a handler can set Cancel to true to ask that the
		/// close not go ahead.
		/// </summary>
		public abstract event System.ComponentModel.CancelEventHandler Closing ; 

		public abstract event System.EventHandler Closed ; 

		public abstract event System.EventHandler Shown ; 

		public abstract event System.EventHandler Activated ; 

		public abstract event System.EventHandler Deactivated ; 

		public abstract event System.EventHandler Reparented ; 

		public abstract Melnovo.ApplicationFramework.Presentation.DockedPosition DockedPosition { get; } 

		public abstract bool SaveLayout { get; set; } 

		public abstract void Hide( ) ; 

		public abstract void Show( ) ; 

		public abstract void Float( ) ; 

		public abstract void Dock( ) ; 

		public abstract void Close( ) ; 

		public abstract System.Windows.Forms.Control Control { get; } 

		public abstract bool Enabled { get; set; } 

		public abstract bool Floatable { get; set; } 

		public abstract int Height { get; set; } 

		public abstract string HelpALink { get; set; } 

		public abstract string HelpContextId { get; set; } 

		public abstract bool IsFloating { get; } 

		public abstract string Key { get; } 

		public abstract object Tag { get; set; } 

		public abstract string Title { get; set; } 

		public abstract bool Visible { get; set; } 

		public abstract int Width { get; set; } 

		public abstract System.Drawing.Size MinimumSize { get; set; } 

		public abstract System.Drawing.Size MaximumSize { get; set; } 

		public abstract string Tooltip { get; set; } 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{ 






	public abstract class DragDropDirector  { 

		public abstract event Melnovo.ApplicationFramework.Presentation.DropTargetEventHandler DropTargetRegistered ; 

		public abstract event Melnovo.ApplicationFramework.Presentation.DropTargetEventHandler DropTargetUnregistered ; 

		/// <summary>
		/// Targets are registered by a type string but unregistered by instance. Keep the
		/// DropTarget returned here so it can be passed to UnregisterDropTarget later.
		/// </summary>
		public abstract Melnovo.ApplicationFramework.Presentation.DropTarget RegisterDropTarget( System.String targetType ) ; 

		public abstract void UnregisterDropTarget( Melnovo.ApplicationFramework.Presentation.DropTarget target ) ; 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{ 

	public abstract class DropTarget  { 

		public abstract System.String DropTargetType { get; } 

		public abstract event Melnovo.ApplicationFramework.Presentation.DropTargetEventHandler DragEnter ; 

		public abstract event Melnovo.ApplicationFramework.Presentation.DropTargetEventHandler DragOver ; 

		public abstract event Melnovo.ApplicationFramework.Presentation.DropTargetEventHandler DragDrop ; 

		/// <summary>
		/// The Raise methods are public, so the code that detects the drag calls them with args it
		/// has already filled in.
		/// </summary>
		public abstract void RaiseDragEnter( Melnovo.ApplicationFramework.Presentation.DropTargetEventArgs args ) ; 

		public abstract void RaiseDragOver( Melnovo.ApplicationFramework.Presentation.DropTargetEventArgs args ) ; 

		public abstract void RaiseDragDrop( Melnovo.ApplicationFramework.Presentation.DropTargetEventArgs args ) ; 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{ 

	/// <summary>
	/// These are the event data for DragEnter, DragOver and DragDrop. All members are public
	/// mutable fields, so a handler writes its answer back into the same object it received.
	/// </summary>
	public class DropTargetEventArgs : System.EventArgs
	{

		// This flag should be set to true if the data type may be dropped on the target
		// and false otherwise.
		public System.Boolean IsValidDropTarget ; 
		// This settings indicates the effect: if the data can be inserted at the drop target
		// (or just copied), the enums values would be Move and Copy, if none of these are possible
		// the value would be None.
		public System.Windows.Forms.DragDropEffects DragDropEffect ; 
		// This is the target of the DropTargetEvent.
		public Melnovo.ApplicationFramework.Presentation.DropTarget Target ; 
		// This is the data that is being dragged.
		public System.Windows.Forms.IDataObject Data ; 
		// This is the DragEventArgs that were originally passed to the director.
		public System.Windows.Forms.DragEventArgs DragEventArgs ; 

		public DropTargetEventArgs( Melnovo.ApplicationFramework.Presentation.DropTarget target ) 
		{ 

			// A new instance starts as an invalid target with effect None. A target that no
			// handler answers therefore stays invalid with no effect; a handler has to set both
			// fields to accept a drop.
			IsValidDropTarget = false; 
			DragDropEffect = System.Windows.Forms.DragDropEffects.None; 
			// Data and DragEventArgs are not set here. They stay null until the code raising the
			// event assigns them.
			Target = target; 
		} 
	} 

}
namespace Melnovo.ApplicationFramework.Presentation
{




	public abstract class FontListTool : Melnovo.ApplicationFramework.Presentation.Tool  { 

		public abstract event System.EventHandler ToolClick ; 

		public abstract event System.EventHandler ToolValueChanged ; 

		public abstract event System.EventHandler BeforePopup ; 

		public abstract event System.EventHandler AfterPopup ; 

		public abstract event System.EventHandler AfterCloseup ; 

		public abstract Melnovo.ApplicationFramework.Presentation.Command Command { get; } 

		public abstract string FontName { get; set; } 

		public abstract int Width { get; set; } 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{ 


	public abstract class HtmlHelp  { 

		/// <summary>
		/// This static field is shared by the whole AppDomain. It holds null until something
		/// assigns Instance.
		/// </summary>
		private static Melnovo.ApplicationFramework.Presentation.HtmlHelp _htmlHelp; 
		
		public abstract string HelpFile { get; set; } 

		public abstract string DefaultContextAlias { get; set; } 

		public abstract string ContextHelpIndex { get; set; } 

		public abstract string HelpOnHelpFile { get; set; } 

		public abstract System.Windows.Forms.Form HelpAboutForm { get; set; } 

		public abstract bool OnTop { get; set; } 

		public abstract int ShowHelpIndex( ) ; 

		public abstract int ShowHelpContents( ) ; 

		public abstract int ShowHelpSearch( ) ; 

		public abstract int ShowHelpContext( string contextId ) ; 

		public abstract int ShowHelpContext( string contextId , string chmAlias ) ; 

		public abstract int ShowHelpALink( string aLink ) ; 

		public abstract int ShowHelpKeyword( string keyword ) ; 

		public abstract int ShowHelpAbout( ) ; 

		public abstract int ShowHelpOnHelp( ) ; 

		public abstract void ShowOnlineLink( System.String url ) ; 

		/// <summary>
		/// This is a settable global access point with no locking. Readers see null before the
		/// first assignment, and a later assignment replaces the instance for every caller.
		/// </summary>
		public static Melnovo.ApplicationFramework.Presentation.HtmlHelp Instance 
		{ 
			get { return _htmlHelp ; }
			set { _htmlHelp = value; }
		} 

		/// <summary>
		/// The constructor is protected, so instances come only from subclasses, which can then be
		/// published through Instance.
		/// </summary>
		protected HtmlHelp() 
		{ 
		} 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{

	public abstract class LabelTool : Melnovo.ApplicationFramework.Presentation.Tool
	{

		public abstract int Width { get; set; } 

		public abstract Melnovo.ApplicationFramework.Presentation.Command Command { get; } 
	}
 

}
namespace Melnovo.ApplicationFramework.Presentation
{







	public abstract class ListTool : Melnovo.ApplicationFramework.Presentation.Tool  { 

		public abstract event System.EventHandler ToolClick ; 

		public abstract event System.EventHandler BeforePopup ; 

		public abstract event System.EventHandler AfterPopup ; 

		public abstract bool DisplayCheckmark { get; set; } 

		public abstract Melnovo.ApplicationFramework.Presentation.Command Command { get; } 

		public abstract Melnovo.ApplicationFramework.Presentation.ValueList ValueList { get; } 

		public abstract int SelectedItemIndex { get; } 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{ 





	public abstract class MdiWindow : Melnovo.ApplicationFramework.Presentation.IWindow  { 

		public abstract Melnovo.ApplicationFramework.Presentation.CommandBarManager CommandBarManager { get; } 

		/// <summary>
		/// As with DockedWindow, a Closing handler can set Cancel to true to stop the close.
		/// </summary>
		public abstract event System.ComponentModel.CancelEventHandler Closing ; 

		public abstract event System.EventHandler Closed ; 

		public abstract event System.EventHandler Activated ; 

		public abstract event System.EventHandler Deactivated ; 

		public abstract event System.EventHandler Resized ; 

		public abstract event System.EventHandler Reparented ; 

		public abstract System.Windows.Forms.Form Form { get; } 

		public abstract bool Resizeable { get; set; } 

		public abstract bool Maximized { get; set; } 

		public abstract bool DestroyOnClose { get; set; } 

		public abstract string Tooltip { get; set; } 

		public abstract bool DisplayFormIcon { get; set; } 

		public abstract void Hide( ) ; 

		public abstract void Show( ) ; 

		public abstract void Float( ) ; 

		public abstract void Dock( ) ; 

		public abstract void Close( ) ; 

		/// <summary>
		/// Unlike DockedWindow.Control, this property has a setter, so the hosted control can be
		/// replaced after the window exists.
		/// </summary>
		public abstract System.Windows.Forms.Control Control { get; set; } 

		public abstract bool Enabled { get; set; } 

		public abstract bool Floatable { get; set; } 

		public abstract int Height { get; set; } 

		public abstract string HelpALink { get; set; } 

		public abstract string HelpContextId { get; set; } 

		public abstract bool IsFloating { get; } 

		public abstract string Key { get; } 

		public abstract object Tag { get; set; } 

		public abstract string Title { get; set; } 

		public abstract bool Visible { get; set; } 

		public abstract int Width { get; set; } 

		public abstract System.Drawing.Size MinimumSize { get; set; } 

		public abstract System.Drawing.Size MaximumSize { get; set; } 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{ 









	/// <summary>
	/// This class declares no members of its own; everything comes from Tool.
	/// </summary>
	public abstract class MdiWindowListTool : Melnovo.ApplicationFramework.Presentation.Tool { } 
}
namespace Melnovo.ApplicationFramework.Presentation
{







	public abstract class MenuTool : Melnovo.ApplicationFramework.Presentation.Tool , Melnovo.ApplicationFramework.Presentation.IToolCollection , Melnovo.ApplicationFramework.Presentation.ICheckedTool  { 

		public abstract event System.EventHandler ToolClick ; 

		public abstract event System.EventHandler BeforePopup ; 

		public abstract event System.EventHandler AfterPopup ; 

		public abstract event System.EventHandler AfterCloseup ; 

		public abstract void ShowPopup( ) ; 

		public abstract void ShowPopup( System.String context ) ; 

		public abstract void ShowPopup( System.Drawing.Point screenPoint ) ; 

		public abstract void ShowPopup( System.String context , System.Drawing.Point screenPoint ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ToolsCollection Tools { get; } 

		public abstract bool Checked { get; set; } 

		/// <summary>
		/// CommandChecked is write-only and cannot be read back; read the state through Checked
		/// instead.
		/// </summary>
		public abstract bool CommandChecked { set; } 

		public abstract Melnovo.ApplicationFramework.Presentation.DropDownArrowStyle DropDownArrowStyle { get; set; } 

		public abstract Melnovo.ApplicationFramework.Presentation.Command Command { get; } 

		public abstract bool IsContextMenu { get; set; } 

		public abstract bool AutoUpdate { get; set; } 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupStyle PopupStyle { get; set; } 

		public abstract bool AllowTearaway { get; set; } 

		public abstract string OptionSetKey { get; set; } 

		public abstract bool UseLargeImages { get; set; } 

		public abstract bool Displayed { get; } 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{






	public abstract class PopupColorPickerTool : Melnovo.ApplicationFramework.Presentation.Tool , Melnovo.ApplicationFramework.Presentation.ICheckedTool  { 

		public abstract event System.EventHandler ToolClick ; 

		public abstract event System.EventHandler ToolValueChanged ; 

		public abstract Melnovo.ApplicationFramework.Presentation.Command Command { get; } 

		public abstract System.Drawing.Color ReplaceableColor { get; set; } 

		public abstract System.Drawing.Color SelectedColor { get; set; } 

		public abstract bool ShowAutomaticColor { get; set; } 

		public abstract bool ShowTransparentColor { get; set; } 

		public abstract bool Checked { get; set; } 

		/// <summary>
		/// This one is write-only as well; Checked is the readable counterpart.
		/// </summary>
		public abstract bool CommandChecked { set; } 

		public abstract Melnovo.ApplicationFramework.Presentation.DropDownArrowStyle DropDownArrowStyle { get; set; } 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{








	public abstract class PopupContainerTool : Melnovo.ApplicationFramework.Presentation.Tool  { 

		public abstract event System.EventHandler BeforePopup ; 

		public abstract event System.EventHandler AfterPopup ; 

		public abstract event System.EventHandler AfterCloseup ; 

		public abstract event System.EventHandler ToolClick ; 

		public abstract Melnovo.ApplicationFramework.Presentation.Command Command { get; } 

		public abstract System.Windows.Forms.Control Control { get; set; } 

		public abstract void ShowPopup( ) ; 

		public abstract void ClosePopup( ) ; 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{ 



	public abstract class ProgressBar  { 

		public abstract void Close( ) ; 

		/// <summary>
		/// Calling either obsolete overload produces a compiler warning. The ProgressBarOptions
		/// overload below carries these settings and more.
		/// </summary>
		[System.Obsolete("Use the ProgressBarOptions to set properties")]
		public abstract void Show( string title , string progressText , bool showDialog ) ; 

		[System.Obsolete("Use the ProgressBarOptions to set properties")]
		public abstract void Show( string title , string progressText , bool showDialog , bool showCancel ) ; 

		/// <summary>
		/// Minimum and Maximum have no setters on this class, so a non-default range has to come in
		/// through the options passed here.
		/// </summary>
		public abstract void Show(Melnovo.ApplicationFramework.Presentation.ProgressBarOptions progressBarOptions);

		// Summary:
		//     Gets or sets the title text.
		//
		// Returns:
		//     The title text.
		public abstract string Title { get; set; } 

		// Summary:
		//     Gets or sets the progress message text.
		//
		// Returns:
		//     The progress message text.
		public abstract string ProgressText { get; set; } 

		// Summary:
		//     Gets or sets the additional progress message text.
		//
		// Returns:
		//     The additional progress message text.
		public abstract string ProgressTextAdditional { get; set; } 

		// Summary:
		//     Gets a flag that indicates whether the cancel button is visible.
		//
		// Returns:
		//     true if the cancel button is visible.
		public abstract bool ShowCancel { get; } 

		// Summary:
		//     Gets or sets a flag that indicates whether the cancel button is enabled.
		//
		// Returns:
		//     true if the cancel button is enabled.
		public abstract bool CancelEnabled { get; set; } 

		// Summary:
		//     Gets a flag that indicates whether the cancel button has been pressed.
		//
		// Returns:
		//     true if the cancel button has been pressed.
		public abstract bool Cancelled { get; } 

		// Summary:
		//     Gets or sets the progress value.
		//
		// Returns:
		//     The value.
		public abstract int Progress { get; set; } 

		// Summary:
		//     Gets the progress bar's minimum value.
		//
		// Returns:
		//     The minimum value.
		public abstract int Minimum { get; } 

		// Summary:
		//     Gets the progress bar's maximum value.
		//
		// Returns:
		//     The maximum value.
		public abstract int Maximum { get; } 
		
		// Summary:
		//     Gets or sets a flag that indicates whether to use the marquee style.
		//
		// Returns:
		//     True if set to use the marquee style.
		public abstract bool UseMarqueeStyle { get; set; } 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{ 



	/// <summary>
	/// The nq specifier drops the quotes, so an ImageResourceId of Save shows in the debugger as
	/// [Save] - IconInfo.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("[{ImageResourceId, nq}] - IconInfo")]
	public class IconInfo 
	{ 
		//
// Summary:
//     Gets or sets the string containing the Resource ID.
		public string ImageResourceId { get; set; } = default(string);
		//
// Summary:
//     Gets or sets the small image.
		public System.Drawing.Image SmallImage { get; set; } = default(System.Drawing.Image);
		//
// Summary:
//     Gets or sets the large (and in-between) image.
		public System.Drawing.Image LargeImage { get; set; } = default(System.Drawing.Image);
	}
 
	public abstract class ResourceManager  { 

		public abstract System.Drawing.Image GetStandardImage( Melnovo.ApplicationFramework.Presentation.StandardImage imageId ) ; 

		public abstract string GetString( System.String resourceId ) ; 

		public abstract string GetString( System.String resourceId , System.String resourceSetName ) ; 

		public abstract System.Drawing.Icon GetIcon( System.String resourceId ) ; 

		public abstract System.Drawing.Icon GetIcon( System.String resourceId , System.String resourceSetName ) ; 

		public abstract System.Drawing.Image GetImage( System.String resourceId ) ; 

		/// <summary>
		/// GetImage(id, 32) and GetImage(id, "set") resolve to different overloads by argument type
		/// alone.
		/// </summary>
		public abstract System.Drawing.Image GetImage( System.String resourceId , System.Int32 size ) ; 

		public abstract System.Drawing.Image GetImage( System.String resourceId , System.String resourceSetName ) ; 

		public abstract System.Drawing.Image GetImage( System.String resourceId , System.String resourceSetName , System.Int32 size ) ; 

		/// <summary>
		/// This overload and the one taking a size both add a trailing argument. A string selects
		/// the fallback resource id, while an Int32 selects a size.
		/// </summary>
		public abstract System.Drawing.Image GetImage( System.String resourceId , System.String resourceSetName , System.String defaultResourceId ) ; 

		public abstract System.Drawing.Image GetImage( System.String resourceId , System.String resourceSetName , System.String defaultResourceId , System.Int32 size ) ; 

		public abstract object GetObject( System.String resourceId ) ; 

		public abstract object GetObject( System.String resourceId , System.String resourceSetName ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ResourceSet LoadResourceFile( System.String resourceSetName ) ; 

		public abstract void ReleaseAllResources( ) ; 

		/// <summary>
		/// This auto-property has no initializer, so it is null until some code assigns a concrete
		/// manager.
		/// </summary>
		public static Melnovo.ApplicationFramework.Presentation.ResourceManager Instance { get; set; } 

		// Summary:
		//     Gets the resource sets loaded into the manager.
		//
		// Returns:
		//     A list of ResourceSets.
		public abstract System.Collections.Generic.Dictionary<string, ResourceSet> ResourceSets { get; } 

		// Summary:
		//     Gets or sets the directory paths searched by the resource manager. When searching
		//     for resources each path is searched in order. Set this to null to clear all search
		//     paths.
		//
		// Returns:
		//     A list of directories that make up the search paths.
		public abstract System.Collections.Generic.List<System.IO.DirectoryInfo> SearchPaths { get; set; } 

		/// <summary>
		/// The -1 default is compiled into each call site, so changing it here reaches callers only
		/// when they are recompiled. An override that declares a different default applies only
		/// when it is called through the overriding type.
		/// </summary>
		public abstract T GetResource<T>(string resourceId, int size = -1) where T : class;

		public abstract T GetResource<T>(string resourceSetName, string resourceId, int size = -1) where T : class;

		/// <summary>
		/// args is a plain object array with no params modifier, so callers must build the array
		/// themselves, e.g. new object[] { count }.
		/// </summary>
		public abstract string GetFormattedString(string resourceId, object[] args);

		public abstract string GetFormattedString(string resourceSetName, string resourceId, object[] args);

		public abstract Melnovo.ApplicationFramework.Presentation.IconInfo GetIconInfo(string resourceId);

		/// <summary>
		/// Calling with no argument passes null, and that null is compiled into the call site in
		/// the same way as the size defaults.
		/// </summary>
		public abstract void SetDefaultIcons(string defaultIcon = null);
	}
} 
namespace Melnovo.ApplicationFramework.Presentation
{







	public abstract class ResourceSet  { 

		public abstract System.Resources.ResourceManager Manager { get; } 

		public abstract string Pathname { get; } 

		public abstract string Basename { get; } 

		public abstract void ReleaseResources( ) ; 

		public abstract void ClearCache( ) ; 

		/// <summary>
		/// This uses the same -1 size default as ResourceManager.GetResource, and it is likewise
		/// copied into callers at compile time.
		/// </summary>
		public abstract T GetResource<T>( System.String resourceId , System.Int32 size = -1 ) where T : class ; 

		public abstract string GetFormattedString(string resourceId, object[] args);
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{






	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))] 
	public abstract class RibbonBar  { 

		public abstract event RibbonTabEventHandler AfterTabSelected ; 

		/// <summary>
		/// EventHandler&lt;EventArgs&gt; carries no data about which back page was selected.
		/// </summary>
		public abstract event System.EventHandler<System.EventArgs> AfterBackPageSelected ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ApplicationMenuBar ApplicationMenu { get; } 

		public abstract Melnovo.ApplicationFramework.Presentation.ToolsCollection QuickAccessToolbarTools { get; } 

		public abstract Melnovo.ApplicationFramework.Presentation.ToolsCollection QATContextMenuTools { get; } 

		public abstract Melnovo.ApplicationFramework.Presentation.ToolsCollection TabToolbarTools { get; } 

		public abstract Melnovo.ApplicationFramework.Presentation.RibbonContextualTabGroupsCollection RibbonContextualTabGroups { get; } 

		public abstract Melnovo.ApplicationFramework.Presentation.RibbonTabsCollection RibbonTabs { get; } 

		public abstract bool Enabled { get; set; } 

		public abstract bool Visible { get; set; } 

		public abstract string Caption { get; set; } 

		public abstract object Tag { get; set; } 

		public abstract bool Contains( string key ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ToolsCollection GetToolsOf( string key ) ; 

		public abstract string RibbonSelectedTabKey { get; set; } 

		/// <summary>
		/// The selection can be changed either by key string through RibbonSelectedTabKey or by tab
		/// object here.
		/// </summary>
		public abstract Melnovo.ApplicationFramework.Presentation.RibbonTab RibbonSelectedTab { get; set; } 
	}
}
namespace Melnovo.ApplicationFramework.Presentation
{

	/// <summary>
	/// The indexer returns the general ITool, so callers cast the result to the concrete tool type
	/// they added under that key.
	/// </summary>
	public abstract class RootToolsCollection : System.Collections.ICollection
	{

		public abstract Melnovo.ApplicationFramework.Presentation.ITool this [ string key ] { get; } 

		/// <summary>
		/// Every Add...Tool family follows one pattern: no command, a Command object, a command id
		/// string, or a command id plus an ArrayList of arguments.
		/// </summary>
		public abstract Melnovo.ApplicationFramework.Presentation.ButtonTool AddButtonTool( string key , string text , System.Drawing.Image image ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ButtonTool AddButtonTool( string key , string text , System.Drawing.Image image , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ButtonTool AddButtonTool( string key , string text , System.Drawing.Image image , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ButtonTool AddButtonTool( string key , string text , System.Drawing.Image image , string commandId , System.Collections.ArrayList arguments ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ComboBoxTool AddComboBoxTool( string key , string text , System.Drawing.Image image ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ComboBoxTool AddComboBoxTool( string key , string text , System.Drawing.Image image , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ComboBoxTool AddComboBoxTool( string key , string text , System.Drawing.Image image , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ComboBoxTool AddComboBoxTool( string key , string text , System.Drawing.Image image , string commandId , System.Collections.ArrayList arguments ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ContainerTool AddContainerTool( string key , string text , System.Windows.Forms.Control control ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ContainerTool AddContainerTool( string key , string text , System.Windows.Forms.Control control , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ContainerTool AddContainerTool( string key , string text , System.Windows.Forms.Control control , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ContainerTool AddContainerTool( string key , string text , System.Windows.Forms.Control control , string commandId , System.Collections.ArrayList arguments ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.MenuTool AddMenuTool( string key , string text , System.Drawing.Image image ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.MenuTool AddMenuTool( string key , string text , System.Drawing.Image image , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.MenuTool AddMenuTool( string key , string text , System.Drawing.Image image , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.MenuTool AddMenuTool( string key , string text , System.Drawing.Image image , string commandId , System.Collections.ArrayList arguments ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupGalleryTool AddPopupGalleryTool( string key , string text , System.Drawing.Image image ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupGalleryTool AddPopupGalleryTool( string key , string text , System.Drawing.Image image , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupGalleryTool AddPopupGalleryTool( string key , string text , System.Drawing.Image image , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupGalleryTool AddPopupGalleryTool( string key , string text , System.Drawing.Image image , string commandId , System.Collections.ArrayList arguments ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.LabelTool AddLabelTool( string key , string text , System.Drawing.Image image ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.LabelTool AddLabelTool( string key , string text , System.Drawing.Image image , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.LabelTool AddLabelTool( string key , string text , System.Drawing.Image image , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.LabelTool AddLabelTool( string key , string text , System.Drawing.Image image , string commandId , System.Collections.ArrayList arguments ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupContainerTool AddPopupContainerTool( string key , string text , System.Drawing.Image image , System.Windows.Forms.Control control ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupContainerTool AddPopupContainerTool( string key , string text , System.Drawing.Image image , System.Windows.Forms.Control control , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupContainerTool AddPopupContainerTool( string key , string text , System.Drawing.Image image , System.Windows.Forms.Control control , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupContainerTool AddPopupContainerTool( string key , string text , System.Drawing.Image image , System.Windows.Forms.Control control , string commandId , System.Collections.ArrayList arguments ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.StateButtonTool AddStateButtonTool( string key , string text , System.Drawing.Image image ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.StateButtonTool AddStateButtonTool( string key , string text , System.Drawing.Image image , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.StateButtonTool AddStateButtonTool( string key , string text , System.Drawing.Image image , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.StateButtonTool AddStateButtonTool( string key , string text , System.Drawing.Image image , string commandId , System.Collections.ArrayList arguments ) ; 

		/// <summary>
		/// In every TextBoxTool overload, the initial value val comes before any command argument.
		/// </summary>
		public abstract Melnovo.ApplicationFramework.Presentation.TextBoxTool AddTextBoxTool( string key , string text , System.Drawing.Image image , string val ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.TextBoxTool AddTextBoxTool( string key , string text , System.Drawing.Image image , string val , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.TextBoxTool AddTextBoxTool( string key , string text , System.Drawing.Image image , string val , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.TextBoxTool AddTextBoxTool( string key , string text , System.Drawing.Image image , string val , string commandId , System.Collections.ArrayList arguments ) ; 

		/// <summary>
		/// AddMdiWindowListTool and AddTaskPaneTool take only a key. No text, image or command
		/// overloads exist for them here.
		/// </summary>
		public abstract Melnovo.ApplicationFramework.Presentation.MdiWindowListTool AddMdiWindowListTool( string key ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.CommandBarMenuTool AddCommandBarMenuTool( string key , string text , System.Drawing.Image image ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.TaskPaneTool AddTaskPaneTool( string key ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupColorPickerTool AddPopupColorPickerTool( string key , string text , System.Drawing.Image image ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupColorPickerTool AddPopupColorPickerTool( string key , string text , System.Drawing.Image image , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupColorPickerTool AddPopupColorPickerTool( string key , string text , System.Drawing.Image image , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.PopupColorPickerTool AddPopupColorPickerTool( string key , string text , System.Drawing.Image image , string commandId , System.Collections.ArrayList arguments ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.FontListTool AddFontListTool( string key , string text , System.Drawing.Image image ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.FontListTool AddFontListTool( string key , string text , System.Drawing.Image image , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.FontListTool AddFontListTool( string key , string text , System.Drawing.Image image , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.FontListTool AddFontListTool( string key , string text , System.Drawing.Image image , string commandId , System.Collections.ArrayList arguments ) ; 

		/// <summary>
		/// The ListTool overloads take no text or image, only a key and an optional command.
		/// </summary>
		public abstract Melnovo.ApplicationFramework.Presentation.ListTool AddListTool( string key ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ListTool AddListTool( string key , Melnovo.ApplicationFramework.Presentation.Command command ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ListTool AddListTool( string key , string commandId ) ; 

		public abstract Melnovo.ApplicationFramework.Presentation.ListTool AddListTool( string key , string commandId , System.Collections.ArrayList arguments ) ; 

		public abstract void Clear( ) ; 

		public abstract bool Contains( string key ) ; 

		public abstract void Remove( string key ) ; 

		public abstract event Melnovo.ApplicationFramework.Presentation.ToolEventHandler ToolAdded ; 

		public abstract event Melnovo.ApplicationFramework.Presentation.ToolEventHandler ToolRemoved ; 

		public abstract System.Collections.IEnumerator GetEnumerator( ) ; 

		public abstract bool IsSynchronized { get; } 

		public abstract int Count { get; } 

		public abstract void CopyTo( System.Array array , int index ) ; 

		public abstract object SyncRoot { get; } 
	}
}
