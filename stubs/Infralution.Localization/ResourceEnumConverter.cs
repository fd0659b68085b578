// Stand-in for the third-party Infralution.Localization library, which no package registry serves.
// It holds only what this library calls: an enum converter that shows each member by a text from
// a ResourceManager and reads such a text back.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infralution.Localization
{
    /// <summary>
    /// Gives an enum member the text of the resource named "EnumName_Member", or the member's name
    /// where the resources hold no such entry, and turns such a text back into the member.
    /// </summary>
    public class ResourceEnumConverter : EnumConverter
    {
        private readonly ResourceManager resourceManager;

        public ResourceEnumConverter(Type type, ResourceManager resourceManager)
            : base(type)
        {
            this.resourceManager = resourceManager;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
            {
                return GetText(value, culture);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                foreach (object member in Enum.GetValues(EnumType))
                {
                    if (GetText(member, culture) == text)
                    {
                        return member;
                    }
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        private string GetText(object value, CultureInfo culture)
        {
            string name = value.ToString();
            string text = resourceManager.GetString(EnumType.Name + "_" + name, culture);
            return text ?? name;
        }
    }
}
