/// <summary>
/// A Facebook user as the score and invite lists return them. ID is the user ID for friend scores
/// and the invite token for invitable friends; Score is 0 where the list carries none.
/// </summary>
public class FBFriend
{
    public string ID { get; set; }

    public string Name { get; set; }

    public long Score { get; set; }

    public string PictureURL { get; set; }

    public FBFriend() { }
}
