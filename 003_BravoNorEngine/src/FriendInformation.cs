namespace BravoNor.Engine {
    public class FriendInformation { }
}
