/*
 * Reads the player's pending app requests and deletes handled ones, reporting each outcome through
 * one of two delegates as an FBCallbackState plus a message. Public calls check their argument,
 * then initialization, then login, and report the first failed check at once as FAIL. Otherwise
 * the Facebook SDK calls back into a private handler. A successful read rebuilds both local lists
 * before its delegate runs, and a successful delete removes that ID from both lists, so the lists
 * follow the inbox as this class last saw it. An error or failure leaves the lists untouched.
 */
using Facebook;
using Facebook.MiniJSON;
using System.Collections.Generic;

namespace PRIRORA.MivatixFB.Notify
{
    /// <summary>
    /// Wraps the player's app-request inbox: reading every pending request, split into invites and
    /// other requests by their Data tag, and deleting a request once handled. Each action reports
    /// through its own delegate, argument and state failures included.
    /// </summary>
    public class FBNotifier
    {
        /// <summary>
        /// On SUCCESS the message is the raw reply text, on ERROR it is Facebook's error text, and
        /// on FAIL it is a short reason, or empty when the reply had neither error nor text.
        /// </summary>
        public delegate void FBNotifyDelegate(FBCallbackState state, string message);
        private FBNotifyDelegate m_readAllRequestsCallback = null;
        private FBNotifyDelegate m_deleteRequestCallback = null;

        // Pending requests tagged FBData.INVITE_DATA go to the invite list, all others to the
        // request list. Both are null until the first successful read.
        private List<FBRequest> m_requestList = null;
        private List<FBRequest> m_inviteList = null;
        /// <summary>
        /// These return the stored lists themselves. A read replaces both list objects, so a
        /// reference taken earlier keeps the old contents.
        /// </summary>
        public List<FBRequest> RequestList { get { return m_requestList; } }
        public List<FBRequest> InviteList { get { return m_inviteList; } }

        public FBNotifier() { }

        // Set delegates
        public void SetReadAllRequestsDelegate(FBNotifyDelegate fbDelegate)
        { m_readAllRequestsCallback = fbDelegate; }

        public void SetDeleteRequestDelegate(FBNotifyDelegate fbDelegate)
        { m_deleteRequestCallback = fbDelegate; }




        ///////////////////////////////////////////////////////////
        // FB Request methods
        ///////////////////////////////////////////////////////////

        /// <summary>
        /// Checks run in a fixed order (initialization, then login), and only the first failing
        /// check is reported.
        /// </summary>
        public void CallFBReadAllRequests()
        {
            if (FB.IsInitialized)
            {
                if (FB.IsLoggedIn)
                {
                    // The path is fixed to the logged-in user's requests, and the reply goes to
                    // _ReadAllRequestsCallback.
                    FB.API("/me/apprequests", HttpMethod.GET, _ReadAllRequestsCallback);
                }
                else _OnReadAllRequestsFail("User not Logged In");
            }
            else _OnReadAllRequestsFail("Facebook is Uninitialized");
        }

        /// <summary>
        /// On success the request is also removed from the local lists.
        /// </summary>
        public void CallFBDeleteRequest(string requestID)
        {
            if (!string.IsNullOrEmpty(requestID))
            {
                if (FB.IsInitialized)
                {
                    if (FB.IsLoggedIn)
                    {
                        // The lambda captures requestID so the callback can remove that entry from
                        // the local lists. For example, deleting "123" sends DELETE to "/123" and
                        // later removes every local entry whose ID is "123".
                        FB.API("/" + requestID, HttpMethod.DELETE, (FBResult result) => { _DeleteRequestCallback(requestID, result); });
                    }
                    else _OnDeleteRequestFail("User not Logged In");
                }
                else _OnDeleteRequestFail("Facebook is Uninitialized");
            }
            else _OnDeleteRequestFail("Empty Request ID");
        }

        public void CallFBDeleteRequest(FBRequest request)
        {
            if (request != null)
            {
                // A request whose ID is null or empty falls through to the string overload and
                // fails there with "Empty Request ID", not with "Empty Request".
                CallFBDeleteRequest(request.ID);
            }
            else _OnDeleteRequestFail("Empty Request");
        }
        ///////////////////////////////////////////////////////////

        /// <summary>
        /// A reply without a "data" list still counts as SUCCESS and leaves both lists empty.
        /// </summary>
        private void _ReadAllRequestsCallback(FBResult result)
        {
            // Error takes precedence over text, and the lists are rebuilt only when text is
            // present.
            if (!string.IsNullOrEmpty(result.Error)) { _OnReadAllRequestsError(result.Error); }
            else if (!string.IsNullOrEmpty(result.Text))
            {
                _ParseRequests(result.Text);
                _OnReadAllRequestsSuccess(result.Text);
            }
            else { _OnReadAllRequestsFail(string.Empty); }
        }

        private void _DeleteRequestCallback(string requestID, FBResult result)
        {
            if (!string.IsNullOrEmpty(result.Error)) { _OnDeleteRequestError(result.Error); }
            else if (!string.IsNullOrEmpty(result.Text))
            {
                // The ID is removed from both lists, which covers the request whichever list it
                // was sorted into. A list never read is still null and is skipped by
                // _RemoveRequest.
                _RemoveRequest(m_requestList, requestID);
                _RemoveRequest(m_inviteList, requestID);
                _OnDeleteRequestSuccess(result.Text);
            }
            else { _OnDeleteRequestFail(string.Empty); }
        }

        // Each entry looks like { "id": "...", "from": { "id": "...", "name": "..." }, "message": "...", "data": "..." }.
        private void _ParseRequests(string jsonText)
        {
            // Both lists are replaced up front. A reply that parses to nothing therefore still
            // leaves empty, non-null lists, and entries from an earlier read never linger.
            m_requestList = new List<FBRequest>();
            m_inviteList = new List<FBRequest>();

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

                        FBRequest eachRequest = new FBRequest();
                        eachRequest.ID = _GetString(entry, "id");
                        eachRequest.Message = _GetString(entry, "message");
                        eachRequest.Data = _GetString(entry, "data");
                        // The sender fields default to empty, so an entry without a "from" object
                        // is still sorted and kept.
                        eachRequest.FromID = string.Empty;
                        eachRequest.FromName = string.Empty;

                        object fromObject = null;
                        entry.TryGetValue("from", out fromObject);
                        Dictionary<string, object> from = fromObject as Dictionary<string, object>;
                        if (from != null)
                        {
                            eachRequest.FromID = _GetString(from, "id");
                            eachRequest.FromName = _GetString(from, "name");
                        }

                        // Sorting uses an exact string match on the data tag. An entry with no
                        // "data" reads as empty, so it goes to the request list, as does any tag
                        // other than FBData.INVITE_DATA.
                        if (eachRequest.Data == FBData.INVITE_DATA) { m_inviteList.Add(eachRequest); }
                        else m_requestList.Add(eachRequest);
                    }
                }
            }
        }

        private void _RemoveRequest(List<FBRequest> requestList, string requestID)
        {
            if (requestList == null) { return; }
            // Every entry with a matching ID is removed, so duplicates go together, and an unknown
            // ID removes nothing.
            requestList.RemoveAll((FBRequest eachRequest) => { return eachRequest.ID == requestID; });
        }

        /// <summary>
        /// A missing key and a null value both come back as the empty string, so parsed fields are
        /// never null.
        /// </summary>
        private string _GetString(Dictionary<string, object> dictio, string key)
        {
            object value = null;
            if (dictio.TryGetValue(key, out value) && value != null) { return value.ToString(); }
            return string.Empty;
        }

        ///////////////////////////////////////////////////////////

        private void _OnReadAllRequestsError(string message)
        { if (m_readAllRequestsCallback != null) { m_readAllRequestsCallback(FBCallbackState.ERROR, message); } }
        /// <summary>
        /// Each report helper does nothing when its delegate is unset, so a result that arrives
        /// before the delegate is set is lost.
        /// </summary>
        private void _OnReadAllRequestsSuccess(string message)
        { if (m_readAllRequestsCallback != null) { m_readAllRequestsCallback(FBCallbackState.SUCCESS, message); } }
        private void _OnReadAllRequestsFail(string message)
        { if (m_readAllRequestsCallback != null) { m_readAllRequestsCallback(FBCallbackState.FAIL, message); } }

        private void _OnDeleteRequestError(string message)
        { if (m_deleteRequestCallback != null) { m_deleteRequestCallback(FBCallbackState.ERROR, message); } }
        private void _OnDeleteRequestSuccess(string message)
        { if (m_deleteRequestCallback != null) { m_deleteRequestCallback(FBCallbackState.SUCCESS, message); } }
        private void _OnDeleteRequestFail(string message)
        { if (m_deleteRequestCallback != null) { m_deleteRequestCallback(FBCallbackState.FAIL, message); } }
    }
}
