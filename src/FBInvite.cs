/// <summary>
/// An app request that invites friends to the game. Built by FBData.CreateInvite.
/// </summary>
public class FBInvite
{
    public string Title { get; set; }

    public string Message { get; set; }

    public string Data { get; set; }

    public FBInvite() { }
}
