/*
 * Base contract: an enumerable of property names and a string value looked up per name.
 */
using System.Collections.Generic;

namespace FSM5000FSIAPI
{
	public interface IFSM5000FSIAPI
	{
		IEnumerable<string> PropertyNames { get; }
		string GetPropertyValue(string propertyName);
	}
}
