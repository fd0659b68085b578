/*
 * Holds one serialized payload together with a type tag and a version number, in a container
 * marked [Serializable] so the wrapper itself can be serialized. A new instance starts with
 * version -1, type None and a null payload, and keeps those values until a caller sets each
 * property.
 */
using System;

using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Encore.DAL.Serialization
{
    [Serializable()]
    public class ImEncoreVersioned
    {

        public ImEncoreVersioned()
            : base()
        {
            version = -1;
            versionedType = StoredTherapyDataTypes.None;
            data = null;
        }

        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        public StoredTherapyDataTypes VersionedType
        {
            get { return versionedType; }
            set { versionedType = value; }
        }

        /// <summary>
        /// Array of serialised data of versioned type.
        /// </summary>
        public byte[] SerializedData
        {
            get { return data; }
            set { data = value; }
        }


        int version;
        StoredTherapyDataTypes versionedType;
        byte[] data;
    }
}
