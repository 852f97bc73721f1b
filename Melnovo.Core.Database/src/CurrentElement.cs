namespace Melnovo.Core.Database
{
    using System;

    /// <summary>
    /// Handles the CurrentElementChanged event of CurrentElement.
    /// </summary>
    public delegate void CurrentElementChangedEventHandler(object sender, CurrentElementChangedEventArgs e);

    /// <summary>
    /// Carries the element that has become the current element.
    /// </summary>
    public class CurrentElementChangedEventArgs : EventArgs
    {
        private DbElement _element;
        public CurrentElementChangedEventArgs(DbElement element)
        {
            _element = element;
        }

        public DbElement Element
        {
            get{ return _element; }
        }
    }

    /// <summary>
    /// The current element of the session, shared by every caller.
    /// </summary>
    public static class CurrentElement
    {
        private static DbElement _element;

        /// <summary>
        /// Null until an element is made current. Setting another element raises
        /// CurrentElementChanged; setting the same one again does not.
        /// </summary>
        public static DbElement Element
        {
            get { return _element; }
            set
            {
                if (value == _element) {
                    return;
                }
                _element = value;
                if (CurrentElementChanged != null) {
                    CurrentElementChanged(null, new CurrentElementChangedEventArgs(value));
                }
            }
        }

        public static event CurrentElementChangedEventHandler CurrentElementChanged;
    }
}
