using System;

namespace Encore.DAL.Serialization
{
    /// <summary>
    /// Provides the version and the stored data type of a versionable encore type.
    /// </summary>
    internal interface IVersionEncoreTypes
    {
        /// <summary>
        /// Gets the version of the type.
        /// </summary>
        int Version { get; }

        /// <summary>
        /// Gets the stored therapy data type.
        /// </summary>
        Zentevik.Obtedex.TherapyDataContainers.Base.StoredTherapyDataTypes Type { get; }
    }
}
