/// <summary>
/// Four GDPR consent states, from still needing user input through opt-in to opt-out.
/// </summary>
public enum GdprConsent
{
    RequiresUserInput,
    NotRequired,
    OptIn,
    OptOut
}
