extern alias server;
using msg;
using UnityEngine;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>
    /// Horses and horse gear: the stable opened from the town HUD's horse tile, and the horse
    /// rules of the stand-in game server.
    /// </summary>
    public class HorseTests
    {
        static Game G { get { return Game.Instance; } }

        [Fact]
        public void StableStandsEveryHorse()
        {
            GearTests.OpenFunction(EMod.ModHorse);
            G.Until(() => G.Visible("Horse/m_closeBtn"), "the stable");
            // One model a horse (the stalls of the stable scene are not shipped).
            G.Until(() => Object.FindObjectsOfType<HorseInteraction>().Length == HorseModel.Instance.AllHorse.Count, "the horse models");
            foreach (HorseInteraction horse in Object.FindObjectsOfType<HorseInteraction>())
            {
                Assert.NotNull(HorseModel.Instance.GetHorse(horse.m_horse.horseSn));
            }
            G.Click("Horse/m_closeBtn");
            G.Until(() => !G.Visible("Horse"), "the stable to close");
        }

    }
}
