namespace BravoNor.Engine {
    public class IdentityReconciliationSelections { }
}
