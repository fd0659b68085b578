using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Encore.DAL.Serialization
{
    /// <summary>
    /// Binds a stored type without the assembly versions it was written with, so that records
    /// written by any version of an assembly load with the version that is present now.
    /// </summary>
    internal sealed class AllowAllAssemblyVersionsDeserializationBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The type name of a generic type names the assemblies of its arguments too.
            string versionFree = Regex.Replace(typeName + ", " + assemblyName, @", Version=[^,\]]*", string.Empty);

            // A null result lets the formatter bind the type the default way.
            return Type.GetType(versionFree);
        }
    }
}
