/*
 * Lets a collection report its asset Type at run time.
 */
using System;

namespace elbeRo.Database
{
	public interface IGenericCollection
	{
		Type AssetType { get; }
	}
}
