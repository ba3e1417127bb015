/*
 * Checks the game rules one at a time against a freshly started game, without stepping whole
 * frames. Tests that need the spritesheet or explosion sound run inside GameThread.Play, which
 * builds a new TestGame on the shared graphics thread. They then seed the static enemy and shot
 * lists and call WeaponManager.Update or EffectsManager.Update directly with a chosen elapsed
 * time. The Sprite and explosion tests pass null textures and need no game, so they run on the
 * test thread.
 */
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace AlliedGalaxies.Tests
{
    /// <summary>
    /// The rules under the levels: WeaponManager's shots, hits, score and damage, Sprite, effects
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Only the elapsed part carries the time step; the total time stays zero.
        /// </summary>
        static GameTime Elapsed(double seconds) => new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));

        [Fact]
        public void PlayerShots_DestroyEveryKindOfEnemyTheyReach_10PointsEach() => GameThread.Play(game =>
        {
            Texture2D sheet = (Texture2D)game["spritesheet"];
            SoundEffect explosion = (SoundEffect)game["explosionEffect"];
            // Score is zeroed so the later assertion counts only the hits made here.
            GameManager.Score = 0;
            // This enemy sits at y 400, away from every shot at y 108, so it must stay visible.
            Enemy missed = new Enemy(sheet, null, new Vector2(100, 400));
            Enemy.enemies.Add(missed);
            Enemy.enemies.Add(new Enemy(sheet, null, new Vector2(100, 100)));
            Enemy1.enemies.Add(new Enemy1(sheet, null, new Vector2(200, 100)));
            EnemyIce.iceEnemy.Add(new EnemyIce(sheet, null, new Vector2(300, 100)));
            EnemyIce2.iceEnemy2.Add(new EnemyIce2(sheet, null, new Vector2(400, 100)));
            EnemyRock.rockEnemy.Add(new EnemyRock(sheet, null, new Vector2(500, 100)));
            EnemyRock2.rockEnemy2.Add(new EnemyRock2(sheet, null, new Vector2(600, 100)));
            // Six shots, at x 108 through 608 and y 108, one for each enemy placed at y 100, all
            // with zero velocity, so one Update finds all the hits.
            for (int x = 100; x <= 600; x += 100)
                WeaponManager.FireWeapon(new Vector2(x + 8, 108), Vector2.Zero);

            WeaponManager.Update(Elapsed(0), explosion);
            Assert.Empty(WeaponManager.Shots);
            Assert.True(missed.isVisible);
            Assert.False(Enemy.enemies[1].isVisible || Enemy1.enemies[0].isVisible || EnemyIce.iceEnemy[0].isVisible
                || EnemyIce2.iceEnemy2[0].isVisible || EnemyRock.rockEnemy[0].isVisible || EnemyRock2.rockEnemy2[0].isVisible);
            // Six kills at 10 points each give 60. The running total matches because the TestGame
            // constructor set it to zero.
            Assert.Equal(60, GameManager.Score);
            Assert.Equal(60, GameManager.runningTotalScore);
            Assert.NotEmpty(EffectsManager.Effects);
        });

        [Fact]
        public void BossHits_CountUpToFiveAndNoFurther_ForBothBosses() => GameThread.Play(game =>
        {
            Texture2D sheet = (Texture2D)game["spritesheet"];
            SoundEffect explosion = (SoundEffect)game["explosionEffect"];
            // A single boss is hit again and again at one spot, so each Update can land at most
            // the one new shot.
            miniBoss.miniBosses.Add(new miniBoss(sheet, null, null, new Vector2(400, 200)));
            for (int shot = 1; shot <= 7; shot++)
            {
                WeaponManager.FireWeapon(new Vector2(400, 200), Vector2.Zero);
                WeaponManager.Update(Elapsed(0), explosion);
                // The count goes 1, 2, 3, 4, 5, then stays 5 for the sixth and seventh shots.
                Assert.Equal(Math.Min(shot, 5), WeaponManager.count);
            }
            // The two shots fired after the cap are not used up, so they remain in the list.
            Assert.Equal(2, WeaponManager.Shots.Count);

            GameManager.StartNewWave();
            RockMiniBoss.rockMiniBosses.Add(new RockMiniBoss(sheet, null, null, new Vector2(400, 200)));
            WeaponManager.FireWeapon(new Vector2(400, 200), Vector2.Zero);
            WeaponManager.Update(Elapsed(0), explosion);
            // The count reads 1 again after one hit on the rock boss, so it has to start from zero
            // after StartNewWave.
            Assert.Equal(1, WeaponManager.count);
        });

        [Fact]
        public void ShotsThatReachThePlayer_Cost10HealthEach_AndAreUsedUp() => GameThread.Play(game =>
        {
            Vector2 player = Player.BaseSprite.WorldLocation;
            WeaponManager.AddShotEnemy(player, Vector2.Zero, 0);
            WeaponManager.AddShotBoss(player, Vector2.Zero, 0);
            WeaponManager.AddRocketBoss(player, Vector2.Zero, 0);
            // This shot sits 40 units below the player and should miss.
            WeaponManager.AddShotEnemy(player + new Vector2(0, 40), Vector2.Zero, 0);
            WeaponManager.Update(Elapsed(0), (SoundEffect)game["explosionEffect"]);
            // Three hits at 10 each leave 70 of the 100 the test name implies.
            Assert.Equal(70, Player.health);
            Assert.Single(WeaponManager.shotsEnemy);
            Assert.Empty(WeaponManager.shotsMiniBoss);
        });

        [Fact]
        public void Shots_MoveAtTheirSpeed_AndAreDroppedOffScreen() => GameThread.Play(game =>
        {
            SoundEffect explosion = (SoundEffect)game["explosionEffect"];
            // After 0.1 s, x goes from 400 to 300, at 1000 units per second to the left.
            WeaponManager.AddShotEnemy(new Vector2(400, 100), new Vector2(-1000, 0), 0);
            WeaponManager.FireWeapon(new Vector2(700, 100), new Vector2(WeaponManager.WeaponSpeed, 0));
            WeaponManager.Update(Elapsed(0.1), explosion);
            Assert.Equal(new Vector2(300, 100), WeaponManager.shotsEnemy[0].WorldLocation);
            // 760 holds only if WeaponSpeed times 0.1 s is 60, moving x from 700 to 760.
            Assert.Equal(760, WeaponManager.Shots[0].WorldLocation.X, 3);
            // After 0.35 s more, the enemy shot is near x -50 and the player shot near x 970. The
            // test expects both off screen and removed.
            WeaponManager.Update(Elapsed(0.35), explosion);
            Assert.Empty(WeaponManager.shotsEnemy);
            Assert.Empty(WeaponManager.Shots);
        });

        [Fact]
        public void Weapon_WaitsBetweenShots_TripleFiresThreeInASpread() => GameThread.Play(game =>
        {
            SoundEffect explosion = (SoundEffect)game["explosionEffect"];
            WeaponManager.FireWeapon(new Vector2(100, 100), new Vector2(600, 0));
            Assert.Single(WeaponManager.Shots);
            Assert.False(WeaponManager.CanFireWeapon);
            // After 0.1 s the weapon still can't fire; after 0.2 s in total it can, so the wait
            // lies between those two.
            WeaponManager.Update(Elapsed(0.1), explosion);
            Assert.False(WeaponManager.CanFireWeapon);
            WeaponManager.Update(Elapsed(0.1), explosion);
            Assert.True(WeaponManager.CanFireWeapon);

            // The shots are cleared so the triple-shot count is read from an empty list.
            WeaponManager.Shots.Clear();
            WeaponManager.CurrentWeaponType = WeaponManager.WeaponType.Triple;
            WeaponManager.FireWeapon(new Vector2(100, 100), new Vector2(600, 0));
            Assert.Equal(3, WeaponManager.Shots.Count);
            Assert.Equal(0, WeaponManager.Shots[0].Velocity.Y);
            // The two side shots mirror each other in y around the straight centre shot.
            Assert.True(WeaponManager.Shots[1].Velocity.Y > 0);
            Assert.Equal(-WeaponManager.Shots[1].Velocity.Y, WeaponManager.Shots[2].Velocity.Y, 3);
        });

        [Fact]
        public void Sprite_MovesByItsVelocityPerSecond_AndAnimatesOnlyWhenItMayBeStopped()
        {
            // The sprite starts on frame 0 and gets a second frame below, so frames alternate
            // between 0 and 1.
            Sprite sprite = new Sprite(new Vector2(10, 20), null, new Rectangle(0, 0, 32, 32), new Vector2(400, -200));
            sprite.AddFrame(new Rectangle(32, 0, 32, 32));
            sprite.AnimateWhenStopped = false;
            sprite.Update(Elapsed(0.5));
            // (10, 20) plus half of (400, -200) gives (210, -80).
            Assert.Equal(new Vector2(210, -80), sprite.WorldLocation);
            Assert.Equal(1, Frame(sprite));
            sprite.Update(Elapsed(0.1));
            // After another 0.1 s the frame goes from 1 back to 0.
            Assert.Equal(0, Frame(sprite));

            sprite.Velocity = Vector2.Zero;
            sprite.Update(Elapsed(0.5));
            // With zero velocity and AnimateWhenStopped false, the frame stays at 0 for the full
            // 0.5 s.
            Assert.Equal(0, Frame(sprite));
            sprite.AnimateWhenStopped = true;
            sprite.Update(Elapsed(0.5));
            Assert.Equal(1, Frame(sprite));
        }

        [Fact]
        public void Sprite_CollidesWithTheCircleInsideItsPaddedFrame()
        {
            Sprite sprite = new Sprite(Vector2.Zero, null, new Rectangle(0, 0, 32, 32), Vector2.Zero);
            sprite.BoundingXPadding = 4;
            sprite.BoundingYPadding = 4;
            // Padding 4 on each side leaves 24 of the 32 units, a circle of radius 12 around (16,
            // 16). Centres 21.9 away overlap the radius-10 circle, and 22.1 away do not, on either
            // axis.
            Assert.True(sprite.IsCircleColliding(new Vector2(16 + 21.9f, 16), 10));
            Assert.False(sprite.IsCircleColliding(new Vector2(16 + 22.1f, 16), 10));
            Assert.False(sprite.IsCircleColliding(new Vector2(16, 16 + 22.1f), 10));
        }

        [Fact]
        public void Explosion_ShowsWhereItWasAdded_AndIsGoneAfterHalfASecond()
        {
            EffectsManager.Initialize(null, new Rectangle(0, 256, 32, 32), new Rectangle(0, 256, 32, 32), 5);
            EffectsManager.Effects.Clear();
            EffectsManager.AddExplosion(new Vector2(100, 200), Vector2.Zero);
            Assert.Equal(new Vector2(100, 200), EffectsManager.Effects[0].WorldLocation);
            // After 0.3 s the explosion is still listed; after 0.6 s in total it is gone.
            EffectsManager.Update(Elapsed(0.3));
            Assert.NotEmpty(EffectsManager.Effects);
            EffectsManager.Update(Elapsed(0.3));
            Assert.Empty(EffectsManager.Effects);
        }

        /// <summary>
        /// currentFrame is private, so it is read by reflection.
        /// </summary>
        static int Frame(Sprite sprite) =>
            (int)typeof(Sprite).GetField("currentFrame", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sprite);
    }
}
