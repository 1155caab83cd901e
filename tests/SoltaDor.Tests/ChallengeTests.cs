using Xunit;

namespace SoltaDor.Tests
{
    public class ChallengeTests
    {
        [Fact]
        public void LockedChallengeNpcOpensTheFunctionDescription()
        {
            Game g = Game.Instance;
            Town.Enter();
            Assert.False(PlayerModel.Instance.HasFun(msg.EMod.ModChallengeRep));
            Town.TalkTo(12);
            g.Until(() => g.Visible("FunctionDesc"), "the function description");
            Assert.False(g.Visible("ChallMap"));
        }
    }
}
