/*
 * Wraps the FB SDK calls for start-up, login and logout, and reports each outcome through
 * caller-supplied FBInitDelegate callbacks. CallFBLogin and CallFBLogout first check
 * FB.IsInitialized and FB.IsLoggedIn, then either call the SDK or report a failure immediately.
 * Login results come back through _LoginCallback, which sorts them into ERROR, FAIL or SUCCESS.
 * Outcomes raised while no delegate is set are dropped, so callers set the delegates before
 * calling.
 */
namespace PRIRORA.MivatixFB.Init
{
    public class FBInitializer
    {
        /// <summary>
        /// Receives the outcome state and a message: SDK error text, SDK result text, or a fixed
        /// status string.
        /// </summary>
        public delegate void FBInitDelegate(FBCallbackState state, string message);

        private FBInitDelegate m_loginCallback = null;
        private FBInitDelegate m_logoutCallback = null;

        public FBInitializer ()
        {

        }

        /// <summary>
        /// Method that initalizes Facebook if Facebook is not initialized
        /// </summary>
        public void CallFBInit ()
        {
            // The IsInitialized guard keeps repeated calls from running FB.Init again. The
            // completion and hide handlers passed here have empty bodies.
            if (FB.IsInitialized == false)
                FB.Init (_OnInitComplete, _OnHideUnity);
        }

        private void _OnInitComplete ()
        {

        }

        private void _OnHideUnity (bool isGameShown)
        {

        }

        /// <summary>
        /// Method that sets the login callback delegate
        /// </summary>
        /// <param name="fbDelegate">Specified the FBInitDelegate to call OnLogin</param>
        public void SetLoginDelegate (FBInitDelegate fbDelegate)
        {
            m_loginCallback = fbDelegate;
        }

        /// <summary>
        /// Method that calls for a login
        /// </summary>
        /// <param name="forceLogin">flag that forces the login to happen</param>
        public void CallFBLogin (string permissions, bool forceLogin)
        {
            // Two cases report FAIL at once without calling Login: an uninitialized SDK, and an
            // existing session when forceLogin is false.
            if (FB.IsInitialized == true)
            {
                if (FB.IsLoggedIn == true)
                {
                    if (forceLogin == true)
                    {
                        // With forceLogin, the current session is ended before Login is requested
                        // with the given permissions.
                        FB.Logout();
                        FB.Login(permissions, _LoginCallback);
                    }

                    else
                        _OnLoginFail("User already Logged In");
                }

                else
                    FB.Login(permissions, _LoginCallback);
            }

            else
                _OnLoginFail("Facebook is Uninitialized");
        }

        private void _LoginCallback (FBResult result)
        {
            // Error text is checked first, so a result carrying an error reports ERROR even if
            // FB.IsLoggedIn is true. Otherwise the login state decides FAIL or SUCCESS, and both
            // pass result.Text.
            if (string.IsNullOrEmpty(result.Error) == false)
                _OnLoginError(result.Error);

            else if (FB.IsLoggedIn == false)
                _OnLoginFail(result.Text);

            else
                _OnLoginSuccess(result.Text);
        }

        private void _OnLoginError (string message)
        {
            if (m_loginCallback != null)
                m_loginCallback(FBCallbackState.ERROR, message);
        }

        private void _OnLoginFail (string message)
        {
            if (m_loginCallback != null)
                m_loginCallback(FBCallbackState.FAIL, message);
        }

        private void _OnLoginSuccess (string message)
        {
            if (m_loginCallback != null)
                m_loginCallback(FBCallbackState.SUCCESS, message);
        }


        /// <summary>
        /// Method that sets the logout callback delegate
        /// </summary>
        /// <param name="fbDelegate">specified the FBInitDelegate to call OnLogout</param>
        public void SetLogoutDelegate (FBInitDelegate fbDelegate)
        {
            m_logoutCallback = fbDelegate;
        }

        /// <summary>
        /// Method that initializes a logout
        /// </summary>
        public void CallFBLogout ()
        {
            if (FB.IsInitialized == true)
            {
                if (FB.IsLoggedIn == true)
                    FB.Logout();

                // Success is reported whenever the SDK is initialized, whether or not there was a
                // session to end.
                _OnLogoutSuccess("Logout Success");
            }

            else
                _OnLogoutFail("Facebook is Uninitialized");
        }

        private void _OnLogoutSuccess(string message)
        {
            if (m_logoutCallback != null)
                m_logoutCallback(FBCallbackState.SUCCESS, message);
        }

        private void _OnLogoutFail(string message)
        {
            if (m_logoutCallback != null)
                m_logoutCallback(FBCallbackState.FAIL, message);
        }
    }
}
