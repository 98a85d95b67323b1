using System;

namespace BravoNor.Core.Annotations
{
	/// <summary>
	/// Marks a member that is set or read by reflection (loaded data), so it is not reported as unused.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class UsedImplicitlyAttribute : Attribute
	{
	}
}
