/*
 * Draws a button that refreshes the current Facebook access token and passes the result to
 * HandleResult.
 */
namespace Facebook.Unity.Example
{
    internal class AccessTokenMenu : MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Refresh Access Token"))
            {
                FB.Mobile.RefreshCurrentAccessToken(HandleResult);
            }
        }
    }
}
