/*
 * Plays level 0 through the shared fixture and checks running, jumping, shooting, the speed cap,
 * damage, death, falling out, pause and the boss fight. Each test first calls OpenLevel0, because
 * every test in the collection shares one game and its static state. Some tests also call
 * RunOneFrame, which runs a full MonoGame frame with drawing, between input frames.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BeautifulDemo.Tests
{
    [Collection("game")]
    public class LevelTests
    {
        private readonly GameFixture game;
        public LevelTests(GameFixture fixture) { game = fixture; }

        /// <summary>
        /// Resets the flags this file changes and reloads level 0 through ExitAndLoad. It then
        /// waits 30 empty frames, and the assert stops the test at once if the opening is not
        /// finished by then.
        /// </summary>
        private void OpenLevel0()
        {
            Data.Invincible = false;
            Data.levelIndex = 0;
            ScreenManager.Level.processInput = true;    // as closing LevelComplete or a dialog leaves it
            ScreenManager.ExitAndLoad(ScreenManager.Level);
            game.Frames(30);
            Assert.Equal(DisplayState.Opened, ScreenManager.Level.displayState);
        }

        [Fact]
        public void TheHeroRunsAndJumpsInLevel0()
        {
            OpenLevel0();
            float startX = Pool.Hero.physics.currentX;
            game.Frames(20, Keys.Right);
            Assert.True(Pool.Hero.physics.currentX > startX + 10, "ran " + (Pool.Hero.physics.currentX - startX));

            // Thirty empty frames let the hero stop and land before its Y is taken as the ground.
            // After that, six frames of A must lift it more than 5 units.
            game.Frames(30);
            float groundY = Pool.Hero.physics.currentY;
            game.Frames(6, Keys.A);
            Assert.Equal(HeroState.Jumping, Pool.Hero.state);
            Assert.True(Pool.Hero.physics.currentY < groundY - 5, "rose " + (groundY - Pool.Hero.physics.currentY));
            game.Game.RunOneFrame();
        }
    
        [Fact]
        public void HoldingYShootsAgainAfterEachLaserWait()
        {
            OpenLevel0();
            game.Frames(30);
            // Marks per slot whether the projectile was a hero laser last frame. A shot is counted
            // only when a slot becomes one, so a laser that stays alive over many frames counts
            // once.
            bool[] wasActive = new bool[Pool.ProjectilesCount];
            int shots = 0;
            for (int i = 0; i < 3 * Pool.Hero.laserWait; i++)
            {
                game.Frame(Keys.Y);
                for (int x = 0; x < Pool.ProjectilesCount; x++)
                {
                    bool active = Pool.Projectiles[x].active && Pool.Projectiles[x].ID == ProjectileID.Laser_Hero;
                    if (active && !wasActive[x]) { shots++; }
                    wasActive[x] = active;
                }
            }
            Assert.True(shots >= 3, "shots " + shots);
        }

        [Fact]
        public void SpeedToTheLeftIsCappedAsToTheRight()
        {
            OpenLevel0();
            float x = Pool.Hero.physics.currentX;
            Pool.Hero.physics.lastX = x + 20;   // thrown hard to the left
            // One physics step may move projectedX at most terminalVelocity to the left. The cloth
            // PointMass gets the same 20-unit push, lastX 120 against the 100 it is checked from.
            Functions.Hero_ApplyPhysics();
            Assert.True(Pool.Hero.physics.projectedX >= x - Data.terminalVelocity, "moved " + (x - Pool.Hero.physics.projectedX));

            PointMass pm = new PointMass(100, 100, 0, 1, 1);
            pm.physics.lastX = 120;
            Functions.Cloth_Physics(pm);
            Assert.True(pm.physics.projectedX >= 100 - Data.terminalVelocity, "moved " + (100 - pm.physics.projectedX));
        }

        [Fact]
        public void AnExplosiveMayStartOnTheLastFrameOfItsAnimation()
        {
            // Calls SetType again up to 200 times until one call leaves the animation on its last
            // frame.
            LevelObject obj = new LevelObject();
            bool lastFrame = false;
            for (int i = 0; i < 200 && !lastFrame; i++)
            {
                Functions.LevelObj_SetType(obj, ObjID.Object_Explosive_Sm);
                lastFrame = obj.anim.index == obj.anim.Frames.Count - 1;
            }
            Assert.True(lastFrame);
        }

        [Fact]
        public void AnEnemyLaserLowersHpAndFlashesHitEffectOverTheRunningLevel()
        {
            OpenLevel0();
            game.Frames(30);
            // The enemy laser starts 20 units right of the hero and flies left. Frames run until
            // HP leaves 3, for at most 20.
            Functions.Spawn_Projectile(Pool.Hero.physics.currentX + 20, Pool.Hero.physics.currentY + 8, ProjectileID.Laser_Enemy, Direction.Left);
            for (int i = 0; i < 20 && Pool.Hero.HP == 3; i++)
            {
                game.Frame();
            }
            Assert.Equal(2, Pool.Hero.HP);
            Assert.Equal(HeroState.Hit, Pool.Hero.state);
            Assert.Same(ScreenManager.HitEffect, ScreenManager.activeScreen);
            game.Game.RunOneFrame();

            // A rising hitCounter shows the level still updates under HitEffect. Thirty frames
            // later, Level is alone again.
            int hitCounter = Pool.Hero.hitCounter;
            game.Frames(5);
            Assert.True(Pool.Hero.hitCounter > hitCounter, "the level under the flash stopped");
            game.Frames(30);
            Assert.Same(ScreenManager.Level, ScreenManager.activeScreen);
            Assert.Single(ScreenManager.screens);
        }

        [Fact]
        public void AtZeroHpTheLevelFadesOutAndReloadsWithOneMoreDeath()
        {
            OpenLevel0();
            int deaths = ScreenManager.Level.deathCounter;
            // Three damage kills the hero at once. The loops wait for the death exit with one more
            // death counted, then for the reopening. After one more frame, HP is back to 3.
            Functions.Hero_TakeDamage(3);
            Assert.Equal(HeroState.Dead, Pool.Hero.state);
            for (int i = 0; i < 200 && ScreenManager.Level.displayState != DisplayState.Closing; i++)
            {
                game.Frame();
            }
            Assert.Equal(ExitAction.CloseLevel_HeroDied, ScreenManager.Level.exitAction);
            Assert.Equal(deaths + 1, ScreenManager.Level.deathCounter);
            for (int i = 0; i < 200 && ScreenManager.Level.displayState != DisplayState.Opening; i++)
            {
                game.Frame();
            }
            Assert.Equal(DisplayState.Opening, ScreenManager.Level.displayState);
            game.Frame();
            Assert.Equal(3, Pool.Hero.HP);
            Assert.NotEqual(HeroState.Dead, Pool.Hero.state);
        }

        [Fact]
        public void FallingOutOfTheLevelKillsTheHero()
        {
            OpenLevel0();
            Functions.Teleport_Hero(Pool.Hero.spawnX, Data.levelHeight);
            game.Frame();
            Assert.Equal(HeroState.Dead, Pool.Hero.state);
            Assert.Equal(DisplayState.Closing, ScreenManager.Level.displayState);
        }

        [Fact]
        public void StartPausesTheLevelAndStartAgainGivesPlayBack()
        {
            OpenLevel0();
            game.Frames(5);
            game.Frame(Keys.Enter);
            Assert.True(Data.Paused);
            Assert.Same(ScreenManager.Pause, ScreenManager.activeScreen);
            Assert.False(ScreenManager.Level.levelTimer.IsRunning);

            float x = Pool.Hero.physics.currentX;
            game.Frames(10, Keys.Right);
            Assert.Equal(x, Pool.Hero.physics.currentX);
            game.Game.RunOneFrame();

            game.Frame(Keys.Enter);
            Assert.False(Data.Paused);
            Assert.Same(ScreenManager.Level, ScreenManager.activeScreen);
            game.Frames(10, Keys.Right);
            Assert.True(Pool.Hero.physics.currentX > x);
            Assert.True(ScreenManager.Level.levelTimer.IsRunning);
        }

        [Fact]
        public void HeroLasersDefeatTheBossAndTheLevelClosesAsWon()
        {
            OpenLevel0();
            Data.Invincible = true;
            // Invincible keeps the boss from killing the hero. Each of the 10 lasers starts 24
            // units left of the boss and gets 32 frames to land.
            Functions.Boss_Reset();
            for (int hit = 0; hit < 10; hit++)
            {
                Functions.Spawn_Projectile(Pool.Boss.physics.currentX - 24, Pool.Boss.physics.currentY, ProjectileID.Laser_Hero, Direction.Right);
                game.Frames(32);
            }
            Assert.Equal(0, Pool.Boss.HP_target);
            Assert.Equal(BossState.Defeated, Pool.Boss.state);
            game.Game.RunOneFrame();
            for (int i = 0; i < 200 && ScreenManager.Level.displayState == DisplayState.Opened; i++)
            {
                game.Frame();
            }
            // Cleared before the asserts so a failing assert cannot leave it set.
            Data.Invincible = false;
            Assert.Equal(ExitAction.CloseLevel_HeroWon, ScreenManager.Level.exitAction);
            Assert.Contains(ScreenManager.LevelComplete, ScreenManager.screens);
        }
    }
}
