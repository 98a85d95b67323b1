/*
 * Adapts a bridge persona conflict resolver to the PersonaConflictResolver interface. It rejects a
 * null resolver at construction and forwards conflict lookup, validity checks and resolution to
 * it.
 */
using System;

public class PersonaConflictResolverWrapper : PersonaConflictResolver
{
	private readonly NimbleBridge_NexusPersonaConflictResolver WrappedResolver;

	public PersonaConflictResolverWrapper (NimbleBridge_NexusPersonaConflictResolver resolver)
	{
		if (resolver == null)
		{
			throw new ArgumentNullException ("resolver");
		}
		WrappedResolver = resolver;
	}

	public void ResolveConflict (string activePersonaId)
	{
		WrappedResolver.ResolveConflict (activePersonaId);
	}

	public bool IsInvalid {
		get {
			return WrappedResolver.IsInvalid;
		}
	}

	public string[] GetConflictedPersonaIds ()
	{
		return WrappedResolver.GetConflictedPersonaIds ();
	}
}
