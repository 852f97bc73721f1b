using Melnovo.Core.Database;

namespace Melnovo.Core3D.Graphics
{
    /// <summary>
    /// Represents a member of the Draw list which is something that is already in the draw list. 
    /// This could be the primary primitive (member.Primitives[0]), a secondary primitive (member.Primitives[1]) or a text (member.Primitives[2])
    /// Each Primitive could represent a complex piece graphical feature as defined by Tessellate.NET.
    /// </summary>
    public abstract class DrawListPrimitive
    {
        /// <summary>
        /// Primitive settings can be set apart from the owning member. ShowHidePrimitivesBelowType
        /// sets Visibility here without touching DrawListMember.Visibility.
        /// </summary>
        public abstract int Colour
        {
            get;
            set;
        }

        public abstract bool Edges
        {
            get;
            set;
        }

        public abstract int Transparency
        {
            get;
            set;
        }

        public abstract bool Visibility
        {
            get;
            set;
        }

        public abstract bool ShallowRendering
        {
            get;
            set;
        }

        public abstract DbElement DbElement
        {
            get;
        }
    }

    /// <summary>
    /// Represents a member of the Draw list which is something that is already in the draw list. This contains all the graphics pertinent to an element and all of its attributes that are part of Independent Graphics Data (IGD).
    /// This class can be used to do things such as change the colour of the graphics that has been added to the draw list.
    /// </summary>
    public abstract class DrawListMember
    {
        public abstract int Colour
        {
            get;
            set;
        }

        public abstract bool Edges
        {
            get;
            set;
        }

        public abstract int Transparency
        {
            get;
            set;
        }

        public abstract bool Visibility
        {
            get;
            set;
        }

        public abstract bool ShallowRendering
        {
            get;
            set;
        }

        /// <summary>
        /// Argument order is visibility, colour, transparency, edges. GetVisualProperties uses the
        /// same order with ref, so its variables must be initialised first.
        /// </summary>
        public abstract void SetVisualProperties(bool visibility, int colour, int transparency, bool edges);
        public abstract void GetVisualProperties(ref bool visibility, ref int colour, ref int transparency, ref bool edges);
                
        public abstract DbElement DbElement
        {
            get;
        }
        /// <summary>
        /// Code that loops over this array, as ShowHidePrimitivesBelowType does, reaches primary,
        /// secondary and text primitives alike.
        /// </summary>
        public abstract DrawListPrimitive[] Primitives
        {
            get;
        }
    }
}
