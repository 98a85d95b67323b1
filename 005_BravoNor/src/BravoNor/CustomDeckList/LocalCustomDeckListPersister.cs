/*
 * Persister for the custom deck collection; it only supplies the file name the base class stores
 * the collection under.
 */
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.CustomDeckList
{
    public class LocalCustomDeckListPersister : AbstractIdentityBasedPersister<CustomDeckListCollection>
    {
        protected override string GetFileName()
        {
            return "CustomDecks";
        }
    }
}
