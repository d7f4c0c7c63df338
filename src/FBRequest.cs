/// <summary>
/// A pending app request read from the player's inbox. Data holds the tag the sender put in the
/// request (see the FBData tags), which tells invites from gifts.
/// </summary>
public class FBRequest
{
    public string ID { get; set; }

    public string FromID { get; set; }

    public string FromName { get; set; }

    public string Message { get; set; }

    public string Data { get; set; }

    public FBRequest() { }
}
