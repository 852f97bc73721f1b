using System.Runtime.CompilerServices;

// The tests drive the internal controls (ListEditor, ToolTipControl) as the forms do.
[assembly: InternalsVisibleTo("Tests")]
