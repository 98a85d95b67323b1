namespace BravoNor.Engine {
    public class FriendsInformationCache { }
}
