/*
 * Shares its name with System.Environment, so code importing both namespaces must qualify it.
 */
namespace BravoNor.Engine.Components {
    public class Environment : Component { }
}
