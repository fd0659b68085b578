/*
 * Gives ResourceEnumConverter this assembly's Resources.ResourceManager, so enum values of the
 * given type convert through those resource strings.
 */
using System;
using System.Resources;
using Infralution.Localization;
using Encore.DAL.Serialization.Properties;


namespace Encore.DAL.Serialization
{
    public class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(Type type)
            : base(type, Resources.ResourceManager)
        {
        }
    }
}
