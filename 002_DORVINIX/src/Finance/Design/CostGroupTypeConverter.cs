/*
 * Hides the properties named Capacity and Count when a value is expanded, passing every other
 * descriptor from the base converter through in its original order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DORVINIX.Finance.Design
{
    public class CostGroupTypeConverter : ExpandableObjectConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
			List<PropertyDescriptor> skipedProperties = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor descriptor in properties)
			{
				if (descriptor.Name == "Capacity" || descriptor.Name == "Count")
				{
					skipedProperties.Add(descriptor);
				}
			}
			// Sized from the first pass: eight base properties with both names present leave six
			// slots, which the second pass fills.
			PropertyDescriptor[] array = new PropertyDescriptor[properties.Count - skipedProperties.Count];
			int index = 0;
			foreach (PropertyDescriptor descriptor in properties)
			{
				if (!skipedProperties.Contains(descriptor))
				{
					array[index++] = descriptor;
				}
			}
			return new PropertyDescriptorCollection(array);
		}
    }
}
