/*
 * Sends game invites to a chosen set of friends and fetches the list of friends who can be
 * invited. Every outcome becomes a call on one of two delegates, with an FBCallbackState and a
 * message. Each public call checks its input and the Facebook session itself and reports a failed
 * check as FAIL at once. Otherwise the Facebook SDK calls back later into a private handler, which
 * sorts the result into ERROR, SUCCESS or FAIL. A report whose delegate is unset is dropped.
 */
using Facebook;
using Facebook.MiniJSON;
using System.Collections.Generic;

namespace PRIRORA.MivatixFB.Invite
{
    /// <summary>
    /// Wraps inviting friends to the game and reading the list of friends who can be invited.
    /// Each action reports through its own delegate, argument and state failures included.
    /// </summary>
    public class FBInviter
    {
        /// <summary>
        /// Both delegates share this signature. On SUCCESS the message is the raw reply text, on
        /// ERROR it is Facebook's error text, and on FAIL it is a short reason, or empty when the
        /// reply had neither error nor text.
        /// </summary>
        public delegate void FBInviteDelegate(FBCallbackState state, string message);
        private FBInviteDelegate m_sendInviteCallback = null;
        private FBInviteDelegate m_invitableFriendCallback = null;

        // Friends who can be invited; ID holds the invite token. Null until the first successful
        // read.
        private List<FBFriend> m_friendList = null;
        /// <summary>
        /// Returns the stored list itself. It is replaced wholesale on each successful read, while
        /// an error or failure keeps the previous list.
        /// </summary>
        public List<FBFriend> FriendList { get { return m_friendList; } }

        public FBInviter() { }

        // Set delegates
        public void SetSendInviteDelegate(FBInviteDelegate fbDelegate)
        { m_sendInviteCallback = fbDelegate; }

        public void SetInvitableFriendDelegate(FBInviteDelegate fbDelegate)
        { m_invitableFriendCallback = fbDelegate; }




        ///////////////////////////////////////////////////////////
        // FB Request methods
        ///////////////////////////////////////////////////////////

        /// <summary>
        /// Null entries in the list are skipped. Checks run in a fixed order (arguments, then
        /// initialization, then login), and only the first failing check is reported.
        /// </summary>
        public void CallFBSendInvite(List<FBFriend> friendList, string title, string message)
        {
            // IDs are gathered first so that a list holding only nulls counts as empty and fails
            // with "Empty Friend List". For example, [null, A, null] yields ["A"] and sends one
            // invite.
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
            }

            if (friendIDList.Count > 0)
            {
                if (FB.IsInitialized)
                {
                    if (FB.IsLoggedIn)
                    {
                        // The request carries FBData.INVITE_DATA as its data. FBNotifier matches
                        // this same tag on the receiving side to sort incoming requests into its
                        // invite list.
                        FB.AppRequest(message, friendIDList.ToArray(), FBData.INVITE_DATA, title, _SendInviteCallback);
                    }
                    else _OnSendInviteFail("User not Logged In");
                }
                else _OnSendInviteFail("Facebook is Uninitialized");
            }
            else _OnSendInviteFail("Empty Friend List");
        }

        public void CallFBInvitableFriends()
        {
            if (FB.IsInitialized)
            {
                if (FB.IsLoggedIn)
                {
                    // The path is fixed to the logged-in user, and the reply goes to
                    // _InvitableFriendCallback.
                    FB.API("/me/invitable_friends", HttpMethod.GET, _InvitableFriendCallback);
                }
                else _OnInvitableFriendFail("User not Logged In");
            }
            else _OnInvitableFriendFail("Facebook is Uninitialized");
        }
        ///////////////////////////////////////////////////////////

        private void _SendInviteCallback(FBResult result)
        {
            // Error takes precedence over text, so a result carrying both is reported as ERROR. A
            // result with neither is reported as FAIL with an empty message.
            if (!string.IsNullOrEmpty(result.Error)) { _OnSendInviteError(result.Error); }
            else if (!string.IsNullOrEmpty(result.Text)) { _OnSendInviteSuccess(result.Text); }
            else { _OnSendInviteFail(string.Empty); }
        }

        /// <summary>
        /// A reply without a "data" list still counts as SUCCESS and leaves an empty friend list.
        /// </summary>
        private void _InvitableFriendCallback(FBResult result)
        {
            if (!string.IsNullOrEmpty(result.Error)) { _OnInvitableFriendError(result.Error); }
            else if (!string.IsNullOrEmpty(result.Text))
            {
                // The list is parsed before the success report, so a delegate that reads
                // FriendList sees the new entries.
                m_friendList = _ParseInvitableFriends(result.Text);
                _OnInvitableFriendSuccess(result.Text);
            }
            else { _OnInvitableFriendFail(string.Empty); }
        }

        // Each entry looks like { "id": "<token>", "name": "...", "picture": { "data": { "url": "..." } } }.
        private List<FBFriend> _ParseInvitableFriends(string jsonText)
        {
            List<FBFriend> friendList = new List<FBFriend>();

            // If the top level is not an object, or "data" is not a list, the result is an empty
            // list. Entries that are not objects are skipped one by one.
            Dictionary<string, object> jsonDictio = Json.Deserialize(jsonText) as Dictionary<string, object>;
            object dataObject = null;
            if (jsonDictio != null && jsonDictio.TryGetValue("data", out dataObject))
            {
                List<object> entries = dataObject as List<object>;
                if (entries != null)
                {
                    for (int index = 0; index < entries.Count; index++)
                    {
                        Dictionary<string, object> entry = entries[index] as Dictionary<string, object>;
                        if (entry == null) { continue; }

                        FBFriend eachFriend = new FBFriend();
                        eachFriend.ID = _GetString(entry, "id");
                        eachFriend.Name = _GetString(entry, "name");
                        // PictureURL defaults to empty so that a missing or malformed picture
                        // block still gives a usable entry. It is filled only when both "picture"
                        // and its "data" are objects.
                        eachFriend.PictureURL = string.Empty;

                        object pictureObject = null;
                        entry.TryGetValue("picture", out pictureObject);
                        Dictionary<string, object> picture = pictureObject as Dictionary<string, object>;
                        if (picture != null)
                        {
                            object pictureDataObject = null;
                            picture.TryGetValue("data", out pictureDataObject);
                            Dictionary<string, object> pictureData = pictureDataObject as Dictionary<string, object>;
                            if (pictureData != null) { eachFriend.PictureURL = _GetString(pictureData, "url"); }
                        }

                        friendList.Add(eachFriend);
                    }
                }
            }

            return friendList;
        }

        /// <summary>
        /// A missing key and a null value both come back as the empty string, so parsed fields are
        /// never null. Non-string values, such as numbers, come back through ToString.
        /// </summary>
        private string _GetString(Dictionary<string, object> dictio, string key)
        {
            object value = null;
            if (dictio.TryGetValue(key, out value) && value != null) { return value.ToString(); }
            return string.Empty;
        }

        ///////////////////////////////////////////////////////////

        private void _OnSendInviteError(string message)
        { if (m_sendInviteCallback != null) { m_sendInviteCallback(FBCallbackState.ERROR, message); } }
        /// <summary>
        /// Like its siblings, this helper does nothing when the matching delegate is unset.
        /// </summary>
        private void _OnSendInviteSuccess(string message)
        { if (m_sendInviteCallback != null) { m_sendInviteCallback(FBCallbackState.SUCCESS, message); } }
        private void _OnSendInviteFail(string message)
        { if (m_sendInviteCallback != null) { m_sendInviteCallback(FBCallbackState.FAIL, message); } }

        private void _OnInvitableFriendError(string message)
        { if (m_invitableFriendCallback != null) { m_invitableFriendCallback(FBCallbackState.ERROR, message); } }
        private void _OnInvitableFriendSuccess(string message)
        { if (m_invitableFriendCallback != null) { m_invitableFriendCallback(FBCallbackState.SUCCESS, message); } }
        private void _OnInvitableFriendFail(string message)
        { if (m_invitableFriendCallback != null) { m_invitableFriendCallback(FBCallbackState.FAIL, message); } }
    }
}
