using System;

namespace FSM5000FSILoader.LibFinder
{
    /// <summary>
    /// The name of a library: the simple name of its assembly. Compared by value, so it serves as
    /// a dictionary key.
    /// </summary>
    [Serializable]
    public struct LibraryId
    {
        private readonly string id;

        private LibraryId(string id)
        {
            this.id = id;
        }

        public static explicit operator LibraryId(string id)
        {
            return new LibraryId(id);
        }

        public override string ToString()
        {
            return id;
        }
    }
}
