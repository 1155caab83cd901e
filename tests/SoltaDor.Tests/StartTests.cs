using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>The start: from the intro movie through loading to the login window.</summary>
    public class StartTests
    {
        [Fact]
        public void Boot_ShowsTheLoginWindow()
        {
            Game g = Game.Instance;
            g.ToLoginWindow();
            // The stand-in servers are the intranet source: the account login, not Google's.
            Assert.True(g.Visible("Login/Local/Account"));
            Assert.False(g.Visible("Login/Google"));
            Assert.False(g.Visible("imgMovie"));
            g.Until(() => !g.Visible("loading"), "the loading screen to close");
        }
    }
}
