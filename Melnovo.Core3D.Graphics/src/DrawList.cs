using Melnovo.Core.Database;
using System.Collections.Generic;

namespace Melnovo.Core3D.Graphics
{
    /// <summary>
    /// Obtained through DrawListManager. DrawListEventArgs keeps only ID and looks the list up
    /// again with getDrawList, so ID must be a value that getDrawList accepts.
    /// </summary>
    public abstract class DrawList
    {
        /// <summary>
        /// The unique id for this specific Draw List
        /// </summary>
        public abstract int ID
        {
            get;
        }

        /// <summary>
        /// Adds the specified element including all descendents to the Draw List
        /// </summary>
        /// <param name="element">The element to add</param>
        public abstract void Add(DbElement element);

        /// <summary>
        /// Adds the specified elements including all descendents to the Draw List
        /// </summary>
        /// <param name="elements">The elements to add</param>
        public abstract void Add(DbElement[] elements);

        /// <summary>
        /// Adds the specified element to the Draw List
        /// </summary>
        /// <param name="element">The element to add</param>
        public abstract void AddOnly(DbElement element);

        /// <summary>
        /// Adds the specified elements to the Draw List
        /// </summary>
        /// <param name="elements">The elements to add</param>
        public abstract void AddOnly(DbElement[] elements);

        /// <summary>
        /// Adds the specified element and all of it's references to the Draw List.
        /// </summary>
        /// <param name="element">The element to add</param>
        public abstract void AddReferences(DbElement element);

        /// <summary>
        /// Finds all items in the database that are within view method
        /// </summary>
        /// <param name="element">The view method to use</param>
        public abstract void AddWithinVolume(DbElement element);

        /// <summary>
        /// Adds (graphically) the specified element to the selection
        /// </summary>
        /// <param name="element">The element being added to the selection</param>
        public abstract void AddToSelection(DbElement element, bool addGraphics=true);

        /// <summary>
        /// Adds (graphically) the specified elements to the selection
        /// </summary>
        /// <param name="element">An array of elements to add to the selection</param>
        public abstract void AddToSelection(DbElement[] element, bool addGraphics=true);

        /// <summary>
        /// Adds (graphically) the specified element and its descendants to the selection
        /// </summary>
        /// <param name="element">The element who's descendants are to be added to the selection</param>
        public abstract void AddChildrenToSelection(DbElement element);

        /// <summary>
        /// Removes (graphically) the specified element from the selection
        /// </summary>
        /// <param name="element">The element to be removed from the selection</param>
        public abstract void RemoveFromSelection(DbElement element);

        /// <summary>
        /// Removes (graphically) the specified elements from the selection
        /// </summary>
        /// <param name="element">An array of elements to be removed from the selection</param>
        public abstract void RemoveFromSelection(DbElement[] element);

        /// <summary>
        /// Removes all members from the graphical selection
        /// </summary>
        public abstract void ClearGraphicalSelection();

        /// <summary>
        /// Used to indicate that the members of the graphical selection have change (usually added)
        /// </summary>
        public abstract void GraphicalSelectionHasChanged();

        /// <summary>
        /// Returns true if the specified element is already a member of the draw list and its descendents to the Draw List
        /// </summary>
        /// <param name="element">The element to add</param>
        /// <returns>Returns true if the member already exists</returns>
        public abstract bool Exists(DbElement element);

        /// <summary>
        /// Returns a list of the 3D views that this draw list is attached to.
        /// </summary>
        /// <returns></returns>
        public abstract View3D[] AttachedViews();

        /// <summary>
        /// Provides an array of the elements that make up this DrawList's Graphical selection
        /// </summary>
        /// <returns></returns>
        public abstract DbElement[] GraphicalSelection();

        /// <summary>
        /// Returns an array of the members of this DrawList
        /// </summary>
        /// <returns></returns>
        public abstract DrawListMember[] Members();

        /// <summary>
        /// Obtains the DrawListMember object for a specified element
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public abstract DrawListMember GetDrawListMember(DbElement element);

        /// <summary>
        /// This value determines if newly added renderable items get added to the Draw List
        /// </summary>
        public abstract bool AddOnCreate
        {
            // The setter only changes how later creations are handled. It does not touch elements
            // already created.
            get;
            set;
        }

        /// <summary>
        /// This value determines if newly added items are Zoomed to when they are added
        /// </summary>
        public abstract bool ZoomOnAdd
        {
            // Applies to later additions only.
            get;
            set;
        }

        /// <summary>
        /// Pushes the visual values (visibility, edges, transparency, etc) of all the members of the draw list onto a stack.
        /// </summary>
        public abstract void SaveVisualProperties();

        /// <summary>
        /// Pops the visual values (visibility, edges, transparency, etc) of all the members of the draw list and applies them to the members of the draw list.
        /// </summary>
        public abstract void RestoreVisualProperties();

        /// <summary>
        /// Gets the DbElements that are wthin the view method object that is passed to this method.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public abstract DbElement[] GetWithinVolume(DbElement element);

        /// <summary>
        /// Highlights the given DbElements in this drawList
        /// </summary>
        /// <param name="element"></param>
        public abstract void Highlight(DbElement element);
        /// <summary>
        /// Highlights the given DbElements in this drawList
        /// </summary>
        /// <param name="elements"></param>
        public abstract void Highlight(DbElement[] elements);
        /// <summary>
        /// Unhighlights the given DbElements in this drawList
        /// </summary>
        /// <param name="elements"></param>
        public abstract void Unhighlight(DbElement[] elements);

        /// <summary>
        ///  Unhighlights the given DbElement in this drawList
        /// </summary>
        /// <param name="element"></param>
        public abstract void Unhighlight(DbElement element);
        /// <summary>
        /// DbElement and DrawListMember overloads exist side by side, so a caller holding either
        /// form can remove without converting. The same holds for RemoveOnly and the setters below.
        /// </summary>
        public abstract void Remove(DbElement element);
        public abstract void Remove(DbElement[] elements);
        public abstract void Remove(DrawListMember member);
        public abstract void Remove(DrawListMember[] members);
        public abstract void RemoveOnly(DbElement element);
        public abstract void RemoveOnly(DbElement[] elements);
        public abstract void RemoveOnly(DrawListMember member);
        public abstract void RemoveOnly(DrawListMember[] members);
        /// <summary>
        /// Clears the whole list. For a shared list this affects every view returned by
        /// AttachedViews.
        /// </summary>
        public abstract void RemoveAll();
        /// <summary>
        /// Colour is an integer value, the same type as DrawListMember.Colour and
        /// DrawListPrimitive.Colour, not a System.Drawing.Color.
        /// </summary>
        public abstract void SetColour(DrawListMember[] members, int colour);
        public abstract void SetColour(DbElement[] elements, int colour);
        public abstract void SetEdges(DrawListMember[] members, bool edges);
        public abstract void SetEdges(DbElement[] elements, bool edges);
        public abstract void SetTransparency(DrawListMember[] members, int transparency);
        public abstract void SetTransparency(DbElement[] elements, int transparency);
        /// <summary>
        /// Visibility is applied per member. ShowHidePrimitivesBelowType works on primitives
        /// instead, so member and primitive visibility can differ.
        /// </summary>
        public abstract void SetVisibility(DrawListMember[] members, bool visibility);
        public abstract void SetVisibility(DbElement[] elements, bool visibility);
        public abstract void SetShallowRendering(DrawListMember[] members, bool shallow);
        public abstract void SetShallowRendering(DbElement[] elements, bool shallow);
        /// <summary>
        /// This overload takes no members. autoColour comes first, ahead of colour, transparency
        /// and edges.
        /// </summary>
        public abstract void SetVisualProperties(bool autoColour, int colour, int transparency, bool edges);
        /// <summary>
        /// Every argument is ref, so callers must initialise each variable before the call. The
        /// auto colour comes back as three separate double components.
        /// </summary>
        public abstract void GetVisualProperties(ref bool autoColour, ref double autoColorRed, ref double autoColorGreen, ref double autoColorBlue, ref int transparency, ref bool edges);
        /// <summary>
        /// Takes visibility in place of autoColour. The order matches
        /// DrawListMember.SetVisualProperties: visibility, colour, transparency, edges.
        /// </summary>
        public abstract void SetVisualProperties(DrawListMember[] members, bool visibility, int colour, int transparency, bool edges);
        public abstract void VisibleAll();
        /// <summary>
        /// Additions, Deletions and VisualChanges all return members, not DbElements.
        /// </summary>
        public abstract DrawListMember[] Additions();
        public abstract DrawListMember[] Deletions();
        public abstract DrawListMember[] VisualChanges();
    }
}
