/*
 * Marks the app as rated, then opens its store page.
 */
using UnityEngine;

public static class AppRating
{
    public static void Rate()
    {
        Contexts.sharedInstance.app.isAppRated = true;
        // The market: URL is built from this build's application identifier.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
