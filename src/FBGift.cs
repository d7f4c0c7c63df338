/// <summary>
/// An app request that sends an object (gift, brag or response) to friends. Built by FBData.
/// </summary>
public class FBGift
{
    public string ObjectID { get; set; }

    public string Title { get; set; }

    public string Message { get; set; }

    public string Data { get; set; }

    public FBGift() { }
}
