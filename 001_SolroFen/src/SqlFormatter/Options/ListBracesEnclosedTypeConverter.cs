/*
 * Supplies a type descriptor that passes each property through unchanged, except the one named
 * Spaces, which is rebuilt as a ListBracesEnclosedOptions property with
 * SpaceStyleWithNoSpaceEditor as its TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace SolroFen.SqlFormatter.Options
{
    public class ListBracesEnclosedOptionsTypeProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Wraps the provider registered for object, so all descriptor work other than the property
        /// list uses that default behavior.
        /// </summary>
        public ListBracesEnclosedOptionsTypeProvider() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type type, object instance)
        {
            return new ListBracesEnclosedOptionsTypeDescriptor(base.GetTypeDescriptor(type, instance));
        }
    }

    public partial class ListBracesEnclosedOptionsTypeDescriptor : CustomTypeDescriptor
    {
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return new PropertyDescriptorCollection(
                base
                    .GetProperties(attributes)
                    .Cast<PropertyDescriptor>()
                    .Select(it => it.Name != nameof(ListBracesEnclosedOptions.Spaces)
                        ? it
                        : TypeDescriptor.CreateProperty(
                            typeof(ListBracesEnclosedOptions),
                            it,
                            new TypeConverterAttribute(typeof(SpaceStyleWithNoSpaceEditor))))
                    .ToArray());
        }

        /// <summary>
        /// Goes through the filtered overload, so both overloads replace Spaces in the same way.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }
    }
}
