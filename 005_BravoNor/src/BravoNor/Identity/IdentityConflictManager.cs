/*
 * Declares contracts for detecting identity conflicts, listing the conflicting ids and resolving
 * them by a chosen id, with a handler that receives a persona-level resolver.
 */
namespace BravoNor.Identity
{
    public interface IdentityConflictManager
    {
        bool HasConflict();
        string[] GetConflictingIds();
        void ResolveConflict(string identityToUse);
    }
    public interface IdentityConflictResolver
    {
        void HandleConflict(PersonaConflictResolver resolver);
    }
    public interface PersonaConflictResolver
    {
        void ResolveConflict(string activePersonaId);
        bool IsInvalid { get; }
        string[] GetConflictedPersonaIds();
    }
}
