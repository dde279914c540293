/// <summary>
/// Something the interact button of an InteractionCanvas below it can start.
/// </summary>
public interface IInteractObject
{
    void SetInteraction(bool isInteracting);
}
