// Stand-in for the CAD host's draw lists: one main draw list, shared by every view, that keeps its
// members and their visual settings in memory and fires DrawListManager.Changed on each change.
// Nothing is drawn: the host's renderer is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using Melnovo.Core.Database;
using Melnovo.Core3D.Graphics;

namespace CadHost
{
    /// <summary>
    /// The host's draw list manager.
    /// </summary>
    public class HostDrawListManager : DrawListManager
    {
        /// <summary>
        /// The id of the main draw list.
        /// </summary>
        public const int MainDrawListId = 0xFFFFFF;

        private readonly HostDrawList main = new HostDrawList(MainDrawListId);

        internal static void Register()
        {
            Instance = new HostDrawListManager();
        }

        public override DrawList CurrentDrawList
        {
            get { return main; }
        }

        public override DrawList getDrawList(int sglId)
        {
            return sglId == MainDrawListId ? main : null;
        }

        public override int[] getDrawLists()
        {
            return new[] { MainDrawListId };
        }

        /// <summary>
        /// Every view shows the main draw list; an unknown view has none.
        /// </summary>
        public override DrawList getViewDrawList(int viewId)
        {
            return View3DManager.Instance.Views.ContainsKey(viewId) ? main : null;
        }

        public override bool SuppressGraphicsUpdate { set { throw new NotSupportedException(); } }
        public override void UpdateGraphics() { throw new NotSupportedException(); }
        public override void UpdateCurrentElement() { throw new NotSupportedException(); }
        public override void BeginUpdate() { throw new NotSupportedException(); }
        public override void EndUpdate() { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A draw list: its members in the order they were added.
    /// </summary>
    public class HostDrawList : DrawList
    {
        private readonly int id;
        private readonly List<HostDrawListMember> members = new List<HostDrawListMember>();

        internal HostDrawList(int id)
        {
            this.id = id;
        }

        public override int ID
        {
            get { return id; }
        }

        /// <summary>
        /// Tells the subscribers of DrawListManager.Changed that this list changed.
        /// </summary>
        internal void Fire(DrawListChange change)
        {
            DrawListManager.FireChangedEvent(new DrawListEventArgs(change, id));
        }

        public override void Add(DbElement element)
        {
            Insert(WithDescendants(element));
        }

        public override void Add(DbElement[] elements)
        {
            Insert(elements.SelectMany(WithDescendants));
        }

        public override void AddOnly(DbElement element)
        {
            Insert(new[] { element });
        }

        public override void AddOnly(DbElement[] elements)
        {
            Insert(elements);
        }

        public override bool Exists(DbElement element)
        {
            return GetDrawListMember(element) != null;
        }

        public override View3D[] AttachedViews()
        {
            return View3DManager.Instance.Views.Values.ToArray();
        }

        public override DrawListMember[] Members()
        {
            return members.ToArray();
        }

        public override DrawListMember GetDrawListMember(DbElement element)
        {
            return members.FirstOrDefault(m => m.DbElement == element);
        }

        public override void Remove(DbElement element)
        {
            Delete(WithDescendants(element));
        }

        public override void Remove(DbElement[] elements)
        {
            Delete(elements.SelectMany(WithDescendants));
        }

        public override void Remove(DrawListMember member)
        {
            Remove(member.DbElement);
        }

        public override void Remove(DrawListMember[] members)
        {
            Remove(members.Select(m => m.DbElement).ToArray());
        }

        public override void RemoveOnly(DbElement element)
        {
            Delete(new[] { element });
        }

        public override void RemoveOnly(DbElement[] elements)
        {
            Delete(elements);
        }

        public override void RemoveOnly(DrawListMember member)
        {
            RemoveOnly(member.DbElement);
        }

        public override void RemoveOnly(DrawListMember[] members)
        {
            RemoveOnly(members.Select(m => m.DbElement).ToArray());
        }

        public override void RemoveAll()
        {
            Delete(members.Select(m => m.DbElement).ToList());
        }

        public override void SetColour(DrawListMember[] members, int colour)
        {
            foreach (var member in members) member.Colour = colour;
        }

        public override void SetColour(DbElement[] elements, int colour)
        {
            SetColour(MembersOf(elements), colour);
        }

        public override void SetEdges(DrawListMember[] members, bool edges)
        {
            foreach (var member in members) member.Edges = edges;
        }

        public override void SetEdges(DbElement[] elements, bool edges)
        {
            SetEdges(MembersOf(elements), edges);
        }

        public override void SetTransparency(DrawListMember[] members, int transparency)
        {
            foreach (var member in members) member.Transparency = transparency;
        }

        public override void SetTransparency(DbElement[] elements, int transparency)
        {
            SetTransparency(MembersOf(elements), transparency);
        }

        public override void SetVisibility(DrawListMember[] members, bool visibility)
        {
            foreach (var member in members) member.Visibility = visibility;
        }

        public override void SetVisibility(DbElement[] elements, bool visibility)
        {
            SetVisibility(MembersOf(elements), visibility);
        }

        public override void SetShallowRendering(DrawListMember[] members, bool shallow)
        {
            foreach (var member in members) member.ShallowRendering = shallow;
        }

        public override void SetShallowRendering(DbElement[] elements, bool shallow)
        {
            SetShallowRendering(MembersOf(elements), shallow);
        }

        public override void SetVisualProperties(DrawListMember[] members, bool visibility, int colour, int transparency, bool edges)
        {
            foreach (var member in members) member.SetVisualProperties(visibility, colour, transparency, edges);
        }

        public override void VisibleAll()
        {
            SetVisibility(Members(), true);
        }

        private static IEnumerable<DbElement> WithDescendants(DbElement element)
        {
            return new[] { element }.Concat(element.Members().SelectMany(WithDescendants));
        }

        private DrawListMember[] MembersOf(IEnumerable<DbElement> elements)
        {
            return elements.Select(GetDrawListMember).Where(m => m != null).ToArray();
        }

        private void Insert(IEnumerable<DbElement> elements)
        {
            int count = members.Count;
            foreach (var element in elements.Where(e => !Exists(e)).ToList())
            {
                members.Add(new HostDrawListMember(this, element));
            }
            if (members.Count != count)
            {
                Fire(DrawListChange.Members);
            }
        }

        private void Delete(IEnumerable<DbElement> elements)
        {
            var gone = new HashSet<DbElement>(elements);
            if (members.RemoveAll(m => gone.Contains(m.DbElement)) > 0)
            {
                Fire(DrawListChange.Members);
            }
        }

        public override void AddReferences(DbElement element) { throw new NotSupportedException(); }
        public override void AddWithinVolume(DbElement element) { throw new NotSupportedException(); }
        public override void AddToSelection(DbElement element, bool addGraphics = true) { throw new NotSupportedException(); }
        public override void AddToSelection(DbElement[] element, bool addGraphics = true) { throw new NotSupportedException(); }
        public override void AddChildrenToSelection(DbElement element) { throw new NotSupportedException(); }
        public override void RemoveFromSelection(DbElement element) { throw new NotSupportedException(); }
        public override void RemoveFromSelection(DbElement[] element) { throw new NotSupportedException(); }
        public override void ClearGraphicalSelection() { throw new NotSupportedException(); }
        public override void GraphicalSelectionHasChanged() { throw new NotSupportedException(); }
        public override DbElement[] GraphicalSelection() { throw new NotSupportedException(); }
        public override bool AddOnCreate { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override bool ZoomOnAdd { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void SaveVisualProperties() { throw new NotSupportedException(); }
        public override void RestoreVisualProperties() { throw new NotSupportedException(); }
        public override DbElement[] GetWithinVolume(DbElement element) { throw new NotSupportedException(); }
        public override void Highlight(DbElement element) { throw new NotSupportedException(); }
        public override void Highlight(DbElement[] elements) { throw new NotSupportedException(); }
        public override void Unhighlight(DbElement[] elements) { throw new NotSupportedException(); }
        public override void Unhighlight(DbElement element) { throw new NotSupportedException(); }
        public override void SetVisualProperties(bool autoColour, int colour, int transparency, bool edges) { throw new NotSupportedException(); }
        public override void GetVisualProperties(ref bool autoColour, ref double autoColorRed, ref double autoColorGreen, ref double autoColorBlue, ref int transparency, ref bool edges) { throw new NotSupportedException(); }
        public override DrawListMember[] Additions() { throw new NotSupportedException(); }
        public override DrawListMember[] Deletions() { throw new NotSupportedException(); }
        public override DrawListMember[] VisualChanges() { throw new NotSupportedException(); }
    }

    /// <summary>
    /// An element in a draw list, with its visual settings and its one primitive.
    /// </summary>
    public class HostDrawListMember : DrawListMember
    {
        private readonly HostDrawList list;
        private readonly DbElement element;
        private readonly DrawListPrimitive[] primitives;
        private int colour;
        private bool edges;
        private int transparency;
        private bool visibility = true;
        private bool shallow;

        internal HostDrawListMember(HostDrawList list, DbElement element)
        {
            this.list = list;
            this.element = element;
            primitives = new DrawListPrimitive[] { new HostDrawListPrimitive(list, element) };
        }

        public override int Colour { get { return colour; } set { colour = value; list.Fire(DrawListChange.Visual); } }

        public override bool Edges { get { return edges; } set { edges = value; list.Fire(DrawListChange.Visual); } }

        public override int Transparency { get { return transparency; } set { transparency = value; list.Fire(DrawListChange.Visual); } }

        public override bool Visibility { get { return visibility; } set { visibility = value; list.Fire(DrawListChange.Visual); } }

        public override bool ShallowRendering { get { return shallow; } set { shallow = value; list.Fire(DrawListChange.Visual); } }

        public override void SetVisualProperties(bool visibility, int colour, int transparency, bool edges)
        {
            this.visibility = visibility;
            this.colour = colour;
            this.transparency = transparency;
            this.edges = edges;
            list.Fire(DrawListChange.Visual);
        }

        public override void GetVisualProperties(ref bool visibility, ref int colour, ref int transparency, ref bool edges)
        {
            visibility = this.visibility;
            colour = this.colour;
            transparency = this.transparency;
            edges = this.edges;
        }

        public override DbElement DbElement
        {
            get { return element; }
        }

        public override DrawListPrimitive[] Primitives
        {
            get { return primitives; }
        }
    }

    /// <summary>
    /// The primary primitive of a member, with visual settings of its own.
    /// </summary>
    public class HostDrawListPrimitive : DrawListPrimitive
    {
        private readonly HostDrawList list;
        private readonly DbElement element;
        private int colour;
        private bool edges;
        private int transparency;
        private bool visibility = true;
        private bool shallow;

        internal HostDrawListPrimitive(HostDrawList list, DbElement element)
        {
            this.list = list;
            this.element = element;
        }

        public override int Colour { get { return colour; } set { colour = value; list.Fire(DrawListChange.Visual); } }

        public override bool Edges { get { return edges; } set { edges = value; list.Fire(DrawListChange.Visual); } }

        public override int Transparency { get { return transparency; } set { transparency = value; list.Fire(DrawListChange.Visual); } }

        public override bool Visibility { get { return visibility; } set { visibility = value; list.Fire(DrawListChange.Visual); } }

        public override bool ShallowRendering { get { return shallow; } set { shallow = value; list.Fire(DrawListChange.Visual); } }

        public override DbElement DbElement
        {
            get { return element; }
        }
    }
}
