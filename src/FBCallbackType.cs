/// <summary>
/// Which FacebookManager call a delegate report belongs to.
/// </summary>
public enum FBCallbackType
{
    LOGIN = 0,
    LOGOUT,
    FRIEND_SCORE,
    POST_SCORE,
    PUBLISH_POST,
    SEND_INVITE,
    INVITABLE_FRIENDS,
    READ_ALL_REQUESTS,
    DELETE_REQUEST,
    SEND_GIFT
}
