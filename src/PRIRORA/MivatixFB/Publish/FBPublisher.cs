using Facebook;
using System.Collections.Generic;

namespace PRIRORA.MivatixFB.Publish
{
    /// <summary>
    /// Wraps publishing to the player's feed: a link post built by FBData.CreatePost, or a
    /// screenshot. Every outcome, including argument and state failures, is reported through the
    /// single delegate set by SetPublishPostDelegate.
    /// </summary>
    public class FBPublisher
    {
        public delegate void FBPublishDelegate(FBCallbackState state, string message);
        private FBPublishDelegate m_publishPostCallback = null;

        public FBPublisher() { }

        // Set delegate
        public void SetPublishPostDelegate(FBPublishDelegate fbDelegate)
        { m_publishPostCallback = fbDelegate; }




        ///////////////////////////////////////////////////////////
        // FB Request methods
        ///////////////////////////////////////////////////////////

        /// <summary>
        /// Posts the link with its name, caption, description and picture. Checks run in a fixed
        /// order (argument, then initialization, then login), and only the first failing check is
        /// reported.
        /// </summary>
        public void CallFBPublishPost(FBPost post)
        {
            if (post != null)
            {
                if (FB.IsInitialized)
                {
                    if (FB.IsLoggedIn)
                    {
                        FB.Feed(
                            link: post.LinkURL,
                            linkName: post.LinkName,
                            linkCaption: post.LinkCaption,
                            linkDescription: post.LinkDescription,
                            picture: post.ImageURL,
                            mediaSource: post.MediaSource,
                            actionName: post.ActionName,
                            actionLink: post.ActionLink,
                            reference: post.Reference,
                            callback: _PublishPostCallback);
                    }
                    else _OnPublishPostFail("User not Logged In");
                }
                else _OnPublishPostFail("Facebook is Uninitialized");
            }
            else _OnPublishPostFail("Empty Post");
        }

        /// <summary>
        /// Sends a photo upload request for the screenshot, reported through the same delegate as a
        /// post. The picture is named, not encoded: the build has no PNG encoder, and nothing in the
        /// game calls this yet.
        /// </summary>
        public void CallFBPublishWithScreenshot(UnityEngine.Texture2D screenShot)
        {
            if (screenShot != null)
            {
                if (FB.IsInitialized)
                {
                    if (FB.IsLoggedIn)
                    {
                        Dictionary<string, string> photoData = new Dictionary<string, string>();
                        photoData["image"] = "Screenshot.png";
                        photoData["message"] = string.Empty;
                        FB.API("/me/photos", HttpMethod.POST, _PublishPostCallback, photoData);
                    }
                    else _OnPublishPostFail("User not Logged In");
                }
                else _OnPublishPostFail("Facebook is Uninitialized");
            }
            else _OnPublishPostFail("Empty Screenshot");
        }
        ///////////////////////////////////////////////////////////

        private void _PublishPostCallback(FBResult result)
        {
            // An error string takes priority over response text; a reply with neither is reported
            // as FAIL with an empty message.
            if (!string.IsNullOrEmpty(result.Error)) { _OnPublishPostError(result.Error); }
            else if (!string.IsNullOrEmpty(result.Text)) { _OnPublishPostSuccess(result.Text); }
            else { _OnPublishPostFail(string.Empty); }
        }

        ///////////////////////////////////////////////////////////

        private void _OnPublishPostError(string message)
        { if (m_publishPostCallback != null) { m_publishPostCallback(FBCallbackState.ERROR, message); } }
        private void _OnPublishPostSuccess(string message)
        { if (m_publishPostCallback != null) { m_publishPostCallback(FBCallbackState.SUCCESS, message); } }
        private void _OnPublishPostFail(string message)
        { if (m_publishPostCallback != null) { m_publishPostCallback(FBCallbackState.FAIL, message); } }
    }
}
