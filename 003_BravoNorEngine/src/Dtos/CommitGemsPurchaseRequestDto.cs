/*
 * CommitGemsPurchaseRequestDto is a plain class with no members.
 */
namespace BravoNor.Engine.Dtos {
    public class CommitGemsPurchaseRequestDto { }
}
