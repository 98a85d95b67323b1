namespace BravoNor.Engine {
    public class IdentityReconciliationHistory { }
}
