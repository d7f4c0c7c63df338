/*
 * Sends a gift to Facebook friends as an app request and reports the outcome through one callback
 * carrying an FBCallbackState. Friend objects are reduced to their IDs. The ID overload then
 * checks the gift, the list, SDK initialization and login in turn before calling FB.AppRequest.
 * _SendGiftCallback classifies the response. Each outcome, every argument check failure included,
 * passes through one of three helpers, and those helpers skip silently when no delegate is set.
 */
using Facebook;
using System.Collections.Generic;

namespace PRIRORA.MivatixFB.Send
{
    public class FBSender
    {
        public delegate void FBSendDelegate(FBCallbackState state, string message);
        private FBSendDelegate m_sendGiftCallback = null;

        public FBSender() { }

        // Set delegate
        public void SetSendGiftDelegate(FBSendDelegate fbDelegate)
        { m_sendGiftCallback = fbDelegate; }










        ///////////////////////////////////////////////////////////
        // FB Request methods
        ///////////////////////////////////////////////////////////

        public void CallFBSendGift(List<FBFriend> friendList, FBGift gift)
        {
            // Null entries are skipped. If every entry is null, the other overload rejects the
            // resulting empty ID list as "Empty Friend List".
            List<string> friendIDList = new List<string>();
            if (friendList != null)
            {
                for (int index = 0; index < friendList.Count; index++)
                {
                    FBFriend eachFriend = friendList[index];
                    if (eachFriend != null)
                    {
                        friendIDList.Add(eachFriend.ID);
                    }
                }
                CallFBSendGift(friendIDList, gift);
            }
            else _OnSendGiftFail("Send Gift Failed");
        }

        public void CallFBSendGift(List<string> idList, FBGift gift)
        {
            // Checks run outermost first, so a null gift or an empty list reports "Empty Friend
            // List" even when Facebook is also uninitialized.
            if(gift != null && idList != null && idList.Count > 0)
            {
                if(FB.IsInitialized)
                {
                    if (FB.IsLoggedIn)
                    {
                        string[] friendIDs = idList.ToArray();
                        if (friendIDs != null && friendIDs.Length > 0)
                        {
                            // The gift's message, object ID, data and title go into a Send-type
                            // app request, and the outcome arrives later in _SendGiftCallback.
                            FB.AppRequest(gift.Message, OGActionType.Send, gift.ObjectID, friendIDs,
                                gift.Data, gift.Title, _SendGiftCallback);
                        }
                        else _OnSendGiftFail("Send Gift Failed");
                    }
                    else _OnSendGiftFail("User not Logged In");
                }
                else _OnSendGiftFail("Facebook is Uninitialized");
            }
            else _OnSendGiftFail("Empty Friend List");
        }
        ///////////////////////////////////////////////////////////

        private void _SendGiftCallback(FBResult result)
        {
            // An error string takes precedence over text. Text is forwarded raw as SUCCESS, and a
            // response with neither is reported as FAIL with an empty message.
            if (!string.IsNullOrEmpty(result.Error)) { _OnSendGiftError(result.Error); }
            else if (!string.IsNullOrEmpty(result.Text)) { _OnSendGiftSuccess(result.Text); }
            else { _OnSendGiftFail(string.Empty); }
        }

        ///////////////////////////////////////////////////////////

        private void _OnSendGiftError(string message)
        { if (m_sendGiftCallback != null) { m_sendGiftCallback(FBCallbackState.ERROR, message); } }
        private void _OnSendGiftSuccess(string message)
        { if (m_sendGiftCallback != null) { m_sendGiftCallback(FBCallbackState.SUCCESS, message); } }
        private void _OnSendGiftFail(string message)
        { if (m_sendGiftCallback != null) { m_sendGiftCallback(FBCallbackState.FAIL, message); } }
    }
}
