using System;
using System.ComponentModel;
using Encore.DAL.Serialization;
using Encore.DataContainers;

namespace StoreAndLoad
{
    /// <summary>
    /// A caller of the library: stores therapy data as versioned records and loads it back.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            TypeConverter modeNames = TypeDescriptor.GetConverter(typeof(TherapyModes));
            Console.WriteLine("Therapy mode {0} shows as \"{1}\"", TherapyModes.AutoCPAPwithCFlex, modeNames.ConvertToString(TherapyModes.AutoCPAPwithCFlex));
            return 0;
        }
    }
}
