/*
 * Tests the lives ("egg") bookkeeping on UserInfo. One life regrows for every LifeRespawnDelay
 * minutes since eggtime, up to maxegg, and eggtime is stored as DateTime.ToBinary. The tests also
 * cover the weekly score reset and the bounds on upgrade slots.
 */
using System;
using Xunit;

namespace JesusLib.Tests
{
    public class UserInfoTests
    {
        /// <summary>
        /// Builds a user whose regrowth timer started the given number of minutes ago.
        /// </summary>
        static UserInfo User(int egg, int maxegg, double minutesAgo)
        {
            return new UserInfo { egg = egg, maxegg = maxegg, eggtime = DateTime.UtcNow.AddMinutes(-minutesAgo).ToBinary() };
        }

        static double MinutesSinceEggtime(UserInfo user)
        {
            return (DateTime.UtcNow - DateTime.FromBinary(user.eggtime)).TotalMinutes;
        }

        [Fact]
        public void LivesRegrowPerDelayAndCarryTheRestOver()
        {
            // After 2.5 delays with 1 life, GetRawLife still reports the stored 1. GetLife adds
            // two regrown lives to give 3 and moves eggtime forward by those two delays, which
            // keeps the half-delay remainder.
            UserInfo user = User(1, 5, 2.5 * UserInfo.LifeRespawnDelay);
            Assert.Equal(1, user.GetRawLife());
            Assert.Equal(3, user.GetLife());
            Assert.InRange(MinutesSinceEggtime(user), 0.49 * UserInfo.LifeRespawnDelay, 0.51 * UserInfo.LifeRespawnDelay);

            // Regrowth stops at maxegg, so even 100 delays give only 5.
            Assert.Equal(5, User(1, 5, 100 * UserInfo.LifeRespawnDelay).GetLife());

            user = User(2, 5, 1.5 * UserInfo.LifeRespawnDelay);
            // AddLife first applies regrowth, turning 2 into 3 after 1.5 delays, then adds 2 to
            // give 5.
            user.AddLife(2);
            Assert.Equal(5, user.GetRawLife());
        }

        [Fact]
        public void ReduceLifeRestartsTimerOnlyWhenDroppingFromFull()
        {
            UserInfo full = User(5, 5, 1000);
            // Dropping below full restarts the timer at the current time.
            full.ReduceLife(1);
            Assert.Equal(4, full.GetRawLife());
            Assert.InRange(MinutesSinceEggtime(full), 0, 0.1);

            UserInfo partial = User(3, 5, 0.5 * UserInfo.LifeRespawnDelay);
            // When already below full, the running timer is kept, so the half delay that has
            // passed still counts.
            partial.ReduceLife(1);
            Assert.Equal(2, partial.GetRawLife());
            Assert.InRange(MinutesSinceEggtime(partial), 0.49 * UserInfo.LifeRespawnDelay, 0.51 * UserInfo.LifeRespawnDelay);
        }

        [Fact]
        public void LivesAboveTheCapAreKept()
        {
            UserInfo user = User(5, 5, 1000);
            // Lives that are added or set can exceed maxegg; only regrowth is capped.
            user.AddLife(2);
            Assert.Equal(7, user.GetLife());
            user.SetLife(9);
            Assert.Equal(9, user.GetLife());
        }

        [Fact]
        public void ScoreOfAnEarlierWeekReadsZero()
        {
            // The score counts only when weekNum equals curWeekNum; for any other week
            // GetThisWeekScore gives 0.
            var entry = new UserInfo_Simple { weekNum = UserInfo_Simple.curWeekNum, thisWeekScore = 700 };
            Assert.Equal(700, entry.GetThisWeekScore());
            entry.weekNum = UserInfo_Simple.curWeekNum - 1;
            Assert.Equal(0, entry.GetThisWeekScore());
        }

        [Fact]
        public void UpgradeSlotsOutsideZeroToTwoAreRejected()
        {
            var user = new UserInfo();
            user.SetUpgrade(2, 4);
            Assert.Equal(4, user.GetUpgrade(2));
            Assert.Equal(4, user.upgrade2);

            // Slot 3 is ignored and no field changes. GetUpgrade returns -1 for any slot outside 0
            // to 2.
            user.SetUpgrade(3, 9);
            Assert.Equal((0, 0, 4), (user.upgrade0, user.upgrade1, user.upgrade2));
            Assert.Equal(-1, user.GetUpgrade(3));
            Assert.Equal(-1, user.GetUpgrade(-1));
        }
    }
}
