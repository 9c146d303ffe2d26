/// <summary>
/// Notification outcome kinds: None, Success, Warning or Error.
/// </summary>
public enum NotificationFeedback
{
    None,
    Success,
    Warning,
    Error
}
