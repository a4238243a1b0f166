/*
 * Gives the field names a Property print sheet offers, as strings in fixed order.
 */
using System;
using System.Collections.Generic;
using DORVINIX.MSOffice;
using DORVINIX.Core;

namespace DORVINIX.RealEstate
{
	public class PropertyPrintSheet : PrintSheet<Property>
	{
		protected override IEnumerable<Object> GetAvailableFields()
		{
			// The order of these names is the order in which the fields are offered.
			yield return "Street Address";
			yield return "City";
			yield return "State";
			yield return "Zip Code";

			yield return "School District";

			yield return "MLS Number";
			yield return "MLS Price";
			yield return "Owner";

			yield return "House Code";
			yield return "Square Footage";
			yield return "Bedrooms";
			yield return "Bathrooms";

			yield return "Basement";
		}
	}
}
