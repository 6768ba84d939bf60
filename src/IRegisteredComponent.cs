using System;
using UnityEngine;

/// <summary>
/// Interface that allows registrable components to expose the type generic 
/// argument that they must be registered with. 
/// </summary>
public interface IRegisteredComponent
{
	/// <summary>
	/// Returns the type this component must be registered under.
	/// </summary>
	Type GetRegisteredComponentBaseClassType();
}
