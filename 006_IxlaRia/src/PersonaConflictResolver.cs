/// <summary>
/// Settles a persona conflict by naming the persona to keep (PersonaConflictResolverWrapper).
/// </summary>
public interface PersonaConflictResolver
{
	void ResolveConflict(string activePersonaId);
	bool IsInvalid { get; }
	string[] GetConflictedPersonaIds();
}
