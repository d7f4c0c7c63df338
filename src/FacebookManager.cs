/*
 * Wraps Facebook login, friend scores, score posting, feed publishing, invites, app-request
 * notifications and gift sending behind one singleton manager, with each area handled by its own
 * helper object. Initialization stores the instance in a static field, then builds the
 * initializer, scorer, publisher and sender and wires each helper's result callbacks to private
 * _On methods. Every public Call method forwards to its helper, or reports FAIL with the
 * uninitialized-manager message when that helper is null. All results go to the single delegate
 * given to SetFBDelegate, tagged with an FBCallbackType so one listener can tell the operations
 * apart.
 */
using System.Collections.Generic;

// FB Send Gift Reference
using Facebook;
using Facebook.MiniJSON;


public class FacebookManager : Manager
{
    /// <summary>
    /// One callback signature for every Facebook result: type names the operation, state gives its
    /// outcome, and message carries the helper's text.
    /// </summary>
    public delegate void FBDelegate(FBCallbackType type, FBCallbackState state, string message);
    /// <summary>
    /// Only one listener is held: SetFBDelegate replaces it, and any result that arrives while it
    /// is null is dropped.
    /// </summary>
    private FBDelegate m_fbDelegate = null;

    // FB Instance
    private static FacebookManager s_instance = null;
    public static FacebookManager Instance { get { return s_instance; } }

    // FB Initializer
    private PRIRORA.MivatixFB.Init.FBInitializer m_fbInit = null;

    // FB Scorer
    private PRIRORA.MivatixFB.Score.FBScorer m_fbScore = null;

    // FB Publisher
    private PRIRORA.MivatixFB.Publish.FBPublisher m_fbPublish = null;

    // FB Invite
    private PRIRORA.MivatixFB.Invite.FBInviter m_fbInvite = null;

    // FB Notifications
    private PRIRORA.MivatixFB.Notify.FBNotifier m_fbNotif = null;

    // FB Sender
    private PRIRORA.MivatixFB.Send.FBSender m_fbSender = null;

    ///////////////////////////////////////////////////////////
    // Common
    ///////////////////////////////////////////////////////////
    protected override void _Initialize(params object[] param)
    {
        // Set before any helper is built, and _HasInitialized reports false until it is non-null.
        s_instance = this;

        // The initializer comes first, and its CallFBInit runs before the login and logout
        // delegates are attached to it.
        _InitializeFBInit();
        _InitializeFBScore();
        _InitializeFBPublish();
        _InitializeFBSender();

        // Called last, after the four helper fields checked by _HasInitialized have been assigned.
        base._Initialize(param);
    }

    /// <summary>
    /// Reports ready only when the instance and the initializer, scorer, publisher and sender
    /// fields are all non-null. The invite and notification helpers are not part of this check.
    /// </summary>
    protected override bool _HasInitialized()
    {
        if (s_instance == null) { return false; }

        if (m_fbInit == null) { return false; }
        if (m_fbScore == null) { return false; }
        if (m_fbPublish == null) { return false; }
        if (m_fbSender == null) { return false; }

        return true;
    }

    // Set delegate
    public void SetFBDelegate(FBDelegate fbDelegate)
    { m_fbDelegate = fbDelegate; }







    ///////////////////////////////////////////////////////////
    // FBInit for FB "Initialize" methods
    ///////////////////////////////////////////////////////////
    private void _InitializeFBInit()
    {
        m_fbInit = new PRIRORA.MivatixFB.Init.FBInitializer();
        if (m_fbInit != null)
        {
            // CallFBInit is invoked before SetLoginDelegate and SetLogoutDelegate in this
            // sequence.
            m_fbInit.CallFBInit();
            m_fbInit.SetLoginDelegate(_OnLogin);
            m_fbInit.SetLogoutDelegate(_OnLogout);
        }
    }
    ///////////////////////////////////////////////////////////

    private const string LOGIN_PERMISSION = "publish_actions, user_friends, email, public_profile";

    /// <summary>
    /// The default permissions are passed as one comma-separated string, and forceLogin goes
    /// straight through to the initializer.
    /// </summary>
    public void CallFBLogin(string permissions = LOGIN_PERMISSION, bool forceLogin = false)
    {
        if (m_fbInit != null)
        {
            m_fbInit.CallFBLogin(permissions, forceLogin);
        }
        else _OnLogin(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    /// <summary>
    /// Adapts the initializer's two-argument callback to the shared delegate by adding
    /// FBCallbackType.LOGIN. The uninitialized path above also reports through it.
    /// </summary>
    private void _OnLogin(FBCallbackState state, string message)
    {
        if (m_fbDelegate != null) { m_fbDelegate(FBCallbackType.LOGIN, state, message); }
    }

    ///////////////////////////////////////////////////////////

    public void CallFBLogout()
    {
        if (m_fbInit != null)
        {
            m_fbInit.CallFBLogout();
        }
        else _OnLogout(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }
    
    /// <summary>
    /// Logout counterpart of _OnLogin, tagged FBCallbackType.LOGOUT.
    /// </summary>
    private void _OnLogout(FBCallbackState state, string message)
    {
        if(m_fbDelegate != null) { m_fbDelegate(FBCallbackType.LOGOUT, state, message); }
    }
    ///////////////////////////////////////////////////////////






    ///////////////////////////////////////////////////////////
    // FBScore for FB Score methods
    ///////////////////////////////////////////////////////////
    private void _InitializeFBScore()
    {
        // Builds the scorer and routes its friend-score and post-score results to _OnFriendScore
        // and _OnPostScore.
        m_fbScore = new PRIRORA.MivatixFB.Score.FBScorer();
        if (m_fbScore != null)
        {
            m_fbScore.SetFriendScoreDelegate(_OnFriendScore);
            m_fbScore.SetPostScoreDelegate(_OnPostScore);
        }
    }
    ///////////////////////////////////////////////////////////

    // Player's FB Friend Scores
    public List<FBFriend> FriendScoreList(int startIndex = 0, int endIndex = int.MaxValue, bool ignorePlayer = false)
    {
        // Returns a new list holding the scorer's friends from startIndex to endIndex inclusive,
        // cut off at the list's end. It returns null when the scorer or its list is missing, when
        // startIndex is negative, or when endIndex is below startIndex.
        if (m_fbScore != null)
        {
            // Populated Friendlist
            List<FBFriend> fullFriendList = m_fbScore.FriendList;
            if (fullFriendList != null && startIndex >= 0 && endIndex >= startIndex)
            {
                // Sub-list created based on arguments
                List<FBFriend> subFriendList = new List<FBFriend>();
                if (subFriendList != null)
                {
                    for (int index = startIndex; index <= endIndex; index ++)
                    {
                        // Stops at the list's end, so a startIndex past Count yields an empty list
                        // rather than null.
                        if (index < fullFriendList.Count)
                        {
                            // Skipping the player extends endIndex by one, so the range still
                            // yields the requested number of entries. Example: for the list [A,
                            // player, B, C] and the range 0..2 with ignorePlayer set, index 1 is
                            // skipped and endIndex becomes 3, so the result is [A, B, C].
                            if (ignorePlayer && fullFriendList[index].ID == FB.UserId)
                            {
                                // Not extended at int.MaxValue, where an increment would overflow;
                                // an open-ended range is bounded by the Count check instead.
                                if (endIndex < int.MaxValue) { endIndex++; }
                            }
                            else subFriendList.Add(fullFriendList[index]);
                        }
                        else break;
                    }

                    return subFriendList;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Counts every entry in the scorer's list, the player included, and gives 0 while the scorer
    /// or its list is null.
    /// </summary>
    public int FriendScoreCount
    {
        get
        {
            if (m_fbScore != null && m_fbScore.FriendList != null)
            { return m_fbScore.FriendList.Count; }
            else return 0;
        }
    }


    public void CallFBGetFriendScore()
    {
        if (m_fbScore != null)
        {
            m_fbScore.CallFBFriendScore();
        }
        else _OnFriendScore(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    private void _OnFriendScore(FBCallbackState state, string message)
    {
        if(m_fbDelegate != null) { m_fbDelegate(FBCallbackType.FRIEND_SCORE, state, message); }
    }


    /// <summary>
    /// Both overloads turn the number into its decimal string and share _CallFBPostScore to reach
    /// the scorer.
    /// </summary>
    public void CallFBPostScore(int score)
    {
        _CallFBPostScore(score.ToString());
    }
    public void CallFBPostScore(long score)
    {
        _CallFBPostScore(score.ToString());
    }
    /// <summary>
    /// The scorer receives the score as text, e.g. 1500L becomes "1500".
    /// </summary>
    private void _CallFBPostScore(string score)
    {
        if (m_fbScore != null)
        {
            m_fbScore.CallFBPostScore(score);
        }
        else _OnPostScore(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    private void _OnPostScore(FBCallbackState state, string message)
    {
        if (m_fbDelegate != null) { m_fbDelegate(FBCallbackType.POST_SCORE, state, message); }   
    }
    ///////////////////////////////////////////////////////////













    ///////////////////////////////////////////////////////////
    // FBPublisher for FB Publish methods
    ///////////////////////////////////////////////////////////
    private void _InitializeFBPublish()
    {
        // Builds the publisher. Its single callback serves both publish methods below.
        m_fbPublish = new PRIRORA.MivatixFB.Publish.FBPublisher();
        if(m_fbPublish != null)
        {
            m_fbPublish.SetPublishPostDelegate(_OnPublishPost);
        }
    }
    ///////////////////////////////////////////////////////////

    public void CallFBPublishPost(FBPost post)
    {
        if(m_fbPublish != null)
        {
            m_fbPublish.CallFBPublishPost(post);
        }
        else _OnPublishPost(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    /// <summary>
    /// Reports through the same PUBLISH_POST type as CallFBPublishPost, so a listener cannot tell
    /// the two apart by type alone.
    /// </summary>
    public void CallFBPublishWithScreenshot(UnityEngine.Texture2D screenShot)
    {
        if(m_fbPublish != null)
        {
            m_fbPublish.CallFBPublishWithScreenshot(screenShot);
        }
        else _OnPublishPost(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    private void _OnPublishPost(FBCallbackState state, string message)
    {
        if(m_fbDelegate != null) { m_fbDelegate(FBCallbackType.PUBLISH_POST, state, message); }
    }
    ///////////////////////////////////////////////////////////














    ///////////////////////////////////////////////////////////
    // FBInviter for Invite and Friend List methods
    ///////////////////////////////////////////////////////////
    private void _InitializeFBInvite()
    {
        // Builds the invite helper and routes its send-invite and invitable-friend results to
        // their _On handlers. Until this runs, m_fbInvite stays null and every invite call reports
        // FAIL with the uninitialized-manager message.
        m_fbInvite = new PRIRORA.MivatixFB.Invite.FBInviter();
        if(m_fbInvite != null)
        {
            m_fbInvite.SetSendInviteDelegate(_OnSendInvite);
            m_fbInvite.SetInvitableFriendDelegate(_OnGetInvitableFriends);
        }
    }
    ///////////////////////////////////////////////////////////


    // Invitable Friends
    public List<FBFriend> InvitableFriendList(int startIndex = 0, int endIndex = int.MaxValue)
    {
        // Uses the same inclusive, end-clipped slicing as FriendScoreList, without the player
        // filter. It returns null when the helper or its list is missing, when the start is
        // negative, or when the end is below the start.
        if(m_fbInvite != null)
        {
            // Populated Friendlist
            List<FBFriend> fullFriendList = m_fbInvite.FriendList;
            if(fullFriendList != null && startIndex >= 0 && endIndex >= startIndex)
            {
                // Sub-list created based on arguments
                List<FBFriend> subFriendList = new List<FBFriend>();
                if (subFriendList != null)
                {
                    for (int index = startIndex; index <= endIndex; index++)
                    {
                        if (index < fullFriendList.Count)
                        {
                            subFriendList.Add(fullFriendList[index]);
                        }
                        else break;
                    }

                    return subFriendList;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Counts the invite helper's list, or gives 0 while the helper or its list is null.
    /// </summary>
    public int InvitableFriendCount
    {
        get
        {
            if (m_fbInvite != null && m_fbInvite.FriendList != null)
            { return m_fbInvite.FriendList.Count; }
            else return 0;
        }
    }






    /// <summary>
    /// Title and message default to FBData constants, and the friend list is passed on unchanged.
    /// </summary>
    public void CallFBSendInvite(List<FBFriend> friendList, string title = FBData.INVITE_TITLE, string message = FBData.INVITE_MESSAGE)
    {
        if (m_fbInvite != null)
        {
            m_fbInvite.CallFBSendInvite(friendList, title, message);
        }
        else _OnSendInvite(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    private void _OnSendInvite(FBCallbackState state, string message)
    {
        if (m_fbDelegate != null) { m_fbDelegate(FBCallbackType.SEND_INVITE, state, message); }
    }






    public void CallFBGetInvitableFriends()
    {
        if(m_fbInvite != null)
        {
            m_fbInvite.CallFBInvitableFriends();
        }
        else _OnGetInvitableFriends(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    private void _OnGetInvitableFriends(FBCallbackState state, string message)
    {
        if (m_fbDelegate != null) { m_fbDelegate(FBCallbackType.INVITABLE_FRIENDS, state, message); }
    }
    ///////////////////////////////////////////////////////////






    ///////////////////////////////////////////////////////////
    // FBNotifier for Notifications, Requests, and Invites
    ///////////////////////////////////////////////////////////
    private void _InitializeFBNotif()
    {
        // Builds the notification helper and routes its read-all and delete results to their _On
        // handlers. PendingRequests and PendingInvites return null until this helper exists.
        m_fbNotif = new PRIRORA.MivatixFB.Notify.FBNotifier();
        if(m_fbNotif != null)
        {
            m_fbNotif.SetReadAllRequestsDelegate(_OnReadAllRequests);
            m_fbNotif.SetDeleteRequestDelegate(_OnDeleteRequest);
        }
    }
    ///////////////////////////////////////////////////////////

    public List<FBRequest> PendingRequests
    { get { if (m_fbNotif != null) { return m_fbNotif.RequestList; } else return null; } }

    public List<FBRequest> PendingInvites
    { get { if (m_fbNotif != null) { return m_fbNotif.InviteList; } else return null; } }






    public void CallFBReadAllRequests()
    {
        if (m_fbNotif != null)
        {
            m_fbNotif.CallFBReadAllRequests();
        }
        else _OnReadAllRequests(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    private void _OnReadAllRequests(FBCallbackState state, string message)
    {
        if (m_fbDelegate != null) { m_fbDelegate(FBCallbackType.READ_ALL_REQUESTS, state, message); }
    }







    public void CallFBDeleteRequest(string requestID)
    {
        if (m_fbNotif != null)
        {
            m_fbNotif.CallFBDeleteRequest(requestID);
        }
        else _OnDeleteRequest(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    /// <summary>
    /// Both delete overloads report through the same DELETE_REQUEST type, including the
    /// uninitialized failure.
    /// </summary>
    public void CallFBDeleteRequest(FBRequest request)
    {
        if (m_fbNotif != null)
        {
            m_fbNotif.CallFBDeleteRequest(request);
        }
        else _OnDeleteRequest(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    private void _OnDeleteRequest(FBCallbackState state, string message)
    {
        if (m_fbDelegate != null) { m_fbDelegate(FBCallbackType.DELETE_REQUEST, state, message); }
    }
    ///////////////////////////////////////////////////////////

















    ///////////////////////////////////////////////////////////
    // FBSender for FB "Send Gift" methods
    ///////////////////////////////////////////////////////////
    private void _InitializeFBSender()
    {
        // Only the send-gift result is wired. The sender reports every outcome through it,
        // argument failures included.
        m_fbSender = new PRIRORA.MivatixFB.Send.FBSender();
        if(m_fbSender != null)
        {
            m_fbSender.SetSendGiftDelegate(_OnSendGift);
        }
    }
    ///////////////////////////////////////////////////////////

    public void CallFBSendGift(List<FBFriend> friendList, FBGift gift)
    {
        if (m_fbSender != null)
        {
            m_fbSender.CallFBSendGift(friendList, gift);
        }
        else _OnSendGift(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    /// <summary>
    /// Takes raw user IDs. Inside the sender, the FBFriend overload above reduces its friends to
    /// this form.
    /// </summary>
    public void CallFBSendGift(List<string> idList, FBGift gift)
    {
        if (m_fbSender != null)
        {
            m_fbSender.CallFBSendGift(idList, gift);
        }
        else _OnSendGift(FBCallbackState.FAIL, FBData.CALLBACK_UNINITIALIZED_MANAGER);
    }

    private void _OnSendGift(FBCallbackState state, string message)
    {
        if (m_fbDelegate != null) { m_fbDelegate(FBCallbackType.SEND_GIFT, state, message); }
    }

    ///////////////////////////////////////////////////////////
    
    public static bool IsSendSuccess(string jsonMessage)
    {
        // Parses a JSON response and returns true only when it yields an object that has neither
        // an "error" key nor a "cancelled" key. A result that is not an object gives false.
        // Example: {"request":"x"} counts as a success, and {"cancelled":true} does not.
        bool isSuccess = false;
        Dictionary<string, object> jsonDictio = Json.Deserialize(jsonMessage) as Dictionary<string, object>;
        if (jsonDictio != null)
        {
            object checkObject = null;
            // TryGetValue serves only as a key test here; the value placed in checkObject is never
            // read.
            if(jsonDictio.TryGetValue("error", out checkObject)) { }
            else if (jsonDictio.TryGetValue("cancelled", out checkObject)) { }
            else isSuccess = true;
        }
        return isSuccess;
    }
}
