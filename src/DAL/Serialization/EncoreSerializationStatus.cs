namespace Encore.DAL.Serialization
{
    /// <summary>
    /// This enum provides information about the success or failure when encore data is
    /// serialized or deserialized.
    /// </summary>
    public enum EncoreSerializationStatus
    {
        /// <summary>
        /// This is the default value (0), so an uninitialized status reads as Unknown rather than
        /// Success.
        /// </summary>
        Unknown,

        /// <summary>
        /// The serialization operation completed successfully.
        /// </summary>
        Success,

        /// <summary>
        /// There was a failure with reading/writing versions properly in the serialization operation.
        /// </summary>
        Failure_Versioning,

        /// <summary>
        /// There was a failure with the actual piece of the serialization operation.
        /// </summary>
        Failure_Serializing,

        /// <summary>
        /// The type of the data passed to the serialization operation was invalid. This most commonly
        /// occurs when data is sent to the versioning operation because it is versionable but had
        /// already been versioned.
        /// </summary>
        Failure_BadInputType,

        /// <summary>
        /// The data passed to the serialization operation was invalid for some reason.
        /// </summary>
        Failure_BadInputData,

        /// <summary>
        /// The record handed to a read holds another kind of data than the read expects.
        /// </summary>
        Failure_Deserializing
    }
}
