/// <summary>
/// A feed post: a link with its name, caption, description and picture. Built by
/// FBData.CreatePost and published through FacebookManager.CallFBPublishPost.
/// </summary>
public class FBPost
{
    public string LinkURL { get; set; }

    public string LinkName { get; set; }

    public string LinkCaption { get; set; }

    public string LinkDescription { get; set; }

    public string ImageURL { get; set; }

    public string MediaSource { get; set; }

    public string ActionName { get; set; }

    public string ActionLink { get; set; }

    public string Reference { get; set; }

    public FBPost() { }
}
