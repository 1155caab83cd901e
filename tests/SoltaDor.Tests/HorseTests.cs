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

        [Fact]
        public void AHorseTrainsOnlyAfterTheHorseThatUnlocksItAndRidesOnlyWhenActive()
        {
            GearClient c = new GearClient("horseTrain");
            c.Send(new CSHorseRide { horseSn = 2 });
            Assert.NotEqual(0, c.Wait<SCHorseRide>().sysMsg);
            c.Change(r => r.Horses[1].isActivate = false);
            c.Send(new CSHorseActivate { horseSn = 2 });
            Assert.NotEqual(0, c.Wait<SCHorseActivate>().sysMsg);
            c.Change(r => r.Horses[1].isActivate = true);
            // 50 exp a training, 100 to unlock.
            c.Send(new CSHorseActivate { horseSn = 2 });
            Assert.Equal(50, c.Wait<SCHorseActivate>().addExp);
            Assert.False(c.Role.Horses[2].isActivate);
            c.Send(new CSHorseActivate { horseSn = 2 });
            c.Wait<SCHorseActivate>();
            Assert.True(c.Wait<SCHorseInfo>().horse[0].isActivate);
            c.Send(new CSHorseRide { horseSn = 2 });
            SCHorseRide ride = c.Wait<SCHorseRide>();
            Assert.Equal(0, ride.sysMsg);
            Assert.Equal(2, c.Role.RideHorseSn);
        }

        [Fact]
        public void HorseGearGoesOnAnOpenSlotAndLevelsByTheItemsFed()
        {
            GearClient c = new GearClient("horseGear");
            // The saddle (item 201) is held three times; horse 1 has one slot.
            c.Send(new CSHorseEquipAdv { horseSn = 1, itemSn = 201, pos = (EHorseEquipPart)2 });
            Assert.NotEqual(0, c.Wait<SCHorseEquipAdv>().sysMsg);
            c.Send(new CSHorseEquipAdv { horseSn = 1, itemSn = 201, pos = (EHorseEquipPart)1 });
            Assert.Equal(0, c.Wait<SCHorseEquipAdv>().sysMsg);
            Assert.Equal(2, c.Role.HorseItems[201]);
            // 2 x 60 devour exp: level 1 needs 100, level 2 is the last row.
            CSHorseEquipAddLv feed = new CSHorseEquipAddLv { horseSn = 1, pos = (EHorseEquipPart)1 };
            feed.itemSn.Add(201);
            feed.itemNum.Add(2);
            c.Send(feed);
            DHorseEquip equip = c.Wait<SCHorseEquipAddLv>().equip;
            Assert.Equal(2, equip.level);
            Assert.Equal(20, equip.exp);
            Assert.False(c.Role.HorseItems.ContainsKey(201));
        }
    }
}
