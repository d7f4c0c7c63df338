/*
 * Reading friends' scores takes two steps: CallFBFriendScore sends a GET for the app's scores, and
 * _FriendScoreCallback parses the JSON reply into FBFriend entries kept in m_friendList before it
 * signals success. Posting sends the score as a form field to /me/scores and stores nothing. Both
 * replies are sorted the same way: a non-empty Error gives ERROR, otherwise a non-empty Text gives
 * SUCCESS with the raw text, otherwise FAIL with an empty message. Set the delegates before
 * calling, since an outcome with no delegate set is dropped silently.
 */
using Facebook;
using Facebook.MiniJSON;
using System.Collections.Generic;

namespace PRIRORA.MivatixFB.Score
{
    /// <summary>
    /// Wraps the scores API: reading the friends' scores for this app and posting the player's
    /// score. Each action reports through its own delegate, argument and state failures included.
    /// </summary>
    public class FBScorer
    {
        /// <summary>
        /// The message is Facebook's error text on ERROR and the raw JSON reply on SUCCESS. On FAIL
        /// it is a local reason such as "Empty Score", or an empty string for a reply with no text.
        /// </summary>
        public delegate void FBScoreDelegate(FBCallbackState state, string message);
        /// <summary>
        /// Each setter replaces the delegate rather than adding to it; null here means that
        /// action's outcomes are dropped.
        /// </summary>
        private FBScoreDelegate m_friendScoreCallback = null;
        private FBScoreDelegate m_postScoreCallback = null;

        // Friends and their scores, in the order Facebook returned them (best first); null until
        // the first successful read.
        private List<FBFriend> m_friendList = null;
        /// <summary>
        /// Returns the field itself; each successful read assigns a fresh list, so a reference
        /// taken earlier keeps the older contents.
        /// </summary>
        public List<FBFriend> FriendList { get { return m_friendList; } }

        public FBScorer() { }

        // Set delegates
        public void SetFriendScoreDelegate(FBScoreDelegate fbDelegate)
        { m_friendScoreCallback = fbDelegate; }

        public void SetPostScoreDelegate(FBScoreDelegate fbDelegate)
        { m_postScoreCallback = fbDelegate; }




        ///////////////////////////////////////////////////////////
        // FB Request methods
        ///////////////////////////////////////////////////////////

        /// <summary>
        /// Checks run in a fixed order (initialization, then login), and only the first failing
        /// check is reported.
        /// </summary>
        public void CallFBFriendScore()
        {
            if (FB.IsInitialized)
            {
                if (FB.IsLoggedIn)
                {
                    // The fields parameter asks for the score and user objects that
                    // _ParseFriendScores reads from each entry.
                    FB.API("/app/scores?fields=score,user", HttpMethod.GET, _FriendScoreCallback);
                }
                else _OnFriendScoreFail("User not Logged In");
            }
            else _OnFriendScoreFail("Facebook is Uninitialized");
        }

        public void CallFBPostScore(string score)
        {
            // A null or empty score fails first, before the initialization and login checks.
            if (!string.IsNullOrEmpty(score))
            {
                if (FB.IsInitialized)
                {
                    if (FB.IsLoggedIn)
                    {
                        Dictionary<string, string> scoreData = new Dictionary<string, string>();
                        // Sent as given; nothing here checks that the text is a number.
                        scoreData["score"] = score;
                        FB.API("/me/scores", HttpMethod.POST, _PostScoreCallback, scoreData);
                    }
                    else _OnPostScoreFail("User not Logged In");
                }
                else _OnPostScoreFail("Facebook is Uninitialized");
            }
            else _OnPostScoreFail("Empty Score");
        }
        ///////////////////////////////////////////////////////////

        /// <summary>
        /// A reply without a "data" list still counts as SUCCESS and leaves an empty friend list.
        /// </summary>
        private void _FriendScoreCallback(FBResult result)
        {
            if (!string.IsNullOrEmpty(result.Error)) { _OnFriendScoreError(result.Error); }
            else if (!string.IsNullOrEmpty(result.Text))
            {
                // Stored before the delegate runs, so a SUCCESS handler already sees the new
                // FriendList.
                m_friendList = _ParseFriendScores(result.Text);
                _OnFriendScoreSuccess(result.Text);
            }
            else { _OnFriendScoreFail(string.Empty); }
        }

        private void _PostScoreCallback(FBResult result)
        {
            // Nothing is parsed or kept for a posted score; the reply text is only passed on.
            if (!string.IsNullOrEmpty(result.Error)) { _OnPostScoreError(result.Error); }
            else if (!string.IsNullOrEmpty(result.Text)) { _OnPostScoreSuccess(result.Text); }
            else { _OnPostScoreFail(string.Empty); }
        }

        // Each entry looks like { "score": 12, "user": { "id": "...", "name": "..." } }; entries
        // without a user are skipped.
        private List<FBFriend> _ParseFriendScores(string jsonText)
        {
            List<FBFriend> friendList = new List<FBFriend>();

            // Text that does not come back as a JSON object makes this null, and the empty list is
            // returned.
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
                        // Entries that are not objects are skipped.
                        if (entry == null) { continue; }

                        object userObject = null;
                        entry.TryGetValue("user", out userObject);
                        Dictionary<string, object> user = userObject as Dictionary<string, object>;
                        if (user == null) { continue; }

                        FBFriend eachFriend = new FBFriend();
                        // A missing or null id or name becomes an empty string rather than null.
                        eachFriend.ID = _GetString(user, "id");
                        eachFriend.Name = _GetString(user, "name");

                        object scoreObject = null;
                        if (entry.TryGetValue("score", out scoreObject) && scoreObject != null)
                        {
                            long score = 0;
                            // A score of 12 prints as "12" and parses to 12. A score of 12.5 fails
                            // to parse and leaves 0, since TryParse outputs 0 on failure. An entry
                            // without a score skips this block.
                            long.TryParse(scoreObject.ToString(), out score);
                            eachFriend.Score = score;
                        }

                        friendList.Add(eachFriend);
                    }
                }
            }

            return friendList;
        }

        private string _GetString(Dictionary<string, object> dictio, string key)
        {
            object value = null;
            // Any non-null value is turned into text, so a numeric id such as 42 gives "42".
            if (dictio.TryGetValue(key, out value) && value != null) { return value.ToString(); }
            return string.Empty;
        }

        ///////////////////////////////////////////////////////////

        private void _OnFriendScoreError(string message)
        { if (m_friendScoreCallback != null) { m_friendScoreCallback(FBCallbackState.ERROR, message); } }
        private void _OnFriendScoreSuccess(string message)
        { if (m_friendScoreCallback != null) { m_friendScoreCallback(FBCallbackState.SUCCESS, message); } }
        /// <summary>
        /// FAIL carries both local check failures, with their reason, and empty replies, with an
        /// empty message.
        /// </summary>
        private void _OnFriendScoreFail(string message)
        { if (m_friendScoreCallback != null) { m_friendScoreCallback(FBCallbackState.FAIL, message); } }

        private void _OnPostScoreError(string message)
        { if (m_postScoreCallback != null) { m_postScoreCallback(FBCallbackState.ERROR, message); } }
        private void _OnPostScoreSuccess(string message)
        { if (m_postScoreCallback != null) { m_postScoreCallback(FBCallbackState.SUCCESS, message); } }
        private void _OnPostScoreFail(string message)
        { if (m_postScoreCallback != null) { m_postScoreCallback(FBCallbackState.FAIL, message); } }
    }
}
