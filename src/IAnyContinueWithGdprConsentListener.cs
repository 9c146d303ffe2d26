/*
 * Callback receiving the AppEntity and the continue-with-GDPR-consent bool value.
 */
using Entitas;

public interface IAnyContinueWithGdprConsentListener
{
    void OnAnyContinueWithGdprConsent(AppEntity entity, bool value);
}
