using System;
using Encore.DAL.Serialization;

namespace StoreAndLoad
{
    /// <summary>
    /// A caller of the library: stores therapy data as versioned records and loads it back.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            ImEncoreVersioned empty = new ImEncoreVersioned();
            Console.WriteLine("A new record: version {0}, kind {1}", empty.Version, empty.VersionedType);
            return 0;
        }
    }
}
