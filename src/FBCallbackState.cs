/// <summary>
/// Outcome handed to every FacebookManager delegate: SUCCESS when Facebook answered with data,
/// FAIL when the call could not be made or came back empty, ERROR when Facebook returned an error.
/// </summary>
public enum FBCallbackState
{
    SUCCESS = 0,
    FAIL,
    ERROR
}
