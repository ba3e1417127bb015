/*
 * Runs the game through TestGame and GameThread to check level play. Each level scrolls, sends
 * enemies, brings its boss once the score is reached, and moves on after five boss hits, to a
 * bonus level when a diamond is held. Other tests cover hazards costing health, pick-up effects,
 * lives and game over, and the final score screen. Tests set game state by name, jump to it, and
 * advance time with Step or Seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace AlliedGalaxies.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// Each row gives the level, the number of its scrolling field, the score that brings its
        /// boss, and whether a diamond is held. It also gives the wave-complete state, the state
        /// after it, and the song then expected, or null to skip that check.
        /// </summary>
        [Theory]
        [InlineData("PlayingLevel1", 1, 200, false, "WaveComplete", "PlayingLevel2", "iceSong")]
        [InlineData("PlayingLevel1", 1, 200, true, "WaveComplete", "BonusLevel1", "iceSong")]
        [InlineData("PlayingLevel2", 3, 350, false, "WaveComplete2", "PlayingLevel3", "rockSong")]
        [InlineData("PlayingLevel2", 3, 350, true, "WaveComplete2", "BonusLevel2", "rockSong")]
        [InlineData("PlayingLevel3", 5, 400, false, "WaveComplete3", "CreditsScore", "rockSong")]
        [InlineData("PlayingLevel3", 5, 400, true, "WaveComplete3", "BonusLevel3", "rockSong")]
        [InlineData("BonusLevel1", 7, 100, false, "WaveComplete4", "PlayingLevel2", "iceSong")]
        [InlineData("BonusLevel2", 9, 150, false, "WaveComplete5", "PlayingLevel3", "rockSong")]
        [InlineData("BonusLevel3", 11, 300, false, "WaveComplete6", "CreditsScore", null)]
        public void Level_ScrollsAndSendsEnemies_BossAtItsScore_FiveHitsLeadOn(
            string level, int background, int bossScore, bool diamond, string completed, string next, string song) => GameThread.Play(game =>
        {
            game.Press("playButton");
            game.State = level;
            game.Seconds(1.1);
            // After 1.1 seconds the background has begun to move left.
            Assert.True(((Scrolling)game["scrolling" + background]).rectangle.X < 0);
            // Cast<object> gives the conditional a type the other enemy lists also convert to.
            // Levels ending in 1, 2 or other use the plain, ice and rock enemies.
            Assert.NotEmpty(level.EndsWith("1") ? Enemy.enemies.Cast<object>()
                : level.EndsWith("2") ? EnemyIce.iceEnemy : EnemyRock.rockEnemy);

            GameManager.Score = bossScore;
            // Together these checks place the boss's arrival between 4.0 and 4.2 seconds into the
            // level, after the score is set. Levels ending in 3 use RockMiniBoss and the others
            // miniBoss.
            game.Seconds(2.9);
            Assert.Empty(miniBoss.miniBosses);
            Assert.Empty(RockMiniBoss.rockMiniBosses);
            game.Seconds(0.2);
            Func<Vector2> boss = level.EndsWith("3") ? () => RockMiniBoss.rockMiniBosses.Single().position
                : () => miniBoss.miniBosses.Single().position;

            // A held diamond is what turns the wave's end towards the bonus level. The rows pair
            // true with a Bonus next state.
            WeaponManager.collectableCount = diamond ? 1 : 0;
            int lives = Player.lives;
            for (int hit = 1; hit <= 5; hit++)
            {
                Assert.Equal(level, game.State);
                // The shot sits on the boss's top-left with no speed. Its center is about 11.3
                // pixels from the boss center, inside 8 plus the boss radius, so each step lands
                // exactly one hit.
                WeaponManager.FireWeapon(boss(), Vector2.Zero);
                game.Step();
                Assert.Equal(hit, WeaponManager.count);
            }
            // The state holds through four hits and changes on the fifth.
            Assert.Equal(completed, game.State);
            game.Seconds(3);
            Assert.Equal(next, game.State);
            // Only leaving a bonus level for a normal one adds a life.
            Assert.Equal(lives + (level.StartsWith("Bonus") && next.StartsWith("Playing") ? 1 : 0), Player.lives);
            if (song != null)
                Assert.Same(game[song], MediaPlayer.Queue.ActiveSong);
        });

        [Theory]
        [InlineData("PlayingLevel1", typeof(Fireball), "addFireball", "fireballs")]
        [InlineData("PlayingLevel2", typeof(Icicle), "addIce", "iceList")]
        [InlineData("PlayingLevel3", typeof(Meteor), "addMeteor", "meteors")]
        public void Hazards_EveryOneMoves_AndOneThatHitsCosts10Health(string level, Type hazard, string add, string list) => GameThread.Play(game =>
        {
            game.Press("playButton");
            game.State = level;
            // Reaches the hazard's static list and timer by name. Clearing the list and zeroing
            // the timer leaves just the two hazards added next.
            List<Sprite> hazards = (List<Sprite>)TestGame.Static(hazard, list);
            hazards.Clear();
            TestGame.Static(hazard, "initialTimer", 0f);
            hazard.GetMethod(add).Invoke(null, null);
            hazard.GetMethod(add).Invoke(null, null);
            Vector2[] before = hazards.Select(h => h.WorldLocation).ToArray();
            game.Step();
            // Both hazards cover the same distance in one step, so they share a speed. The second
            // assert shows they moved at all.
            Assert.Equal(Vector2.Distance(before[0], hazards[0].WorldLocation), Vector2.Distance(before[1], hazards[1].WorldLocation));
            Assert.NotEqual(before[0], hazards[0].WorldLocation);

            hazards[0].WorldLocation = Player.BaseSprite.WorldLocation;
            int health = Player.health;
            game.Step();
            Assert.Equal(health - 10, Player.health);
            // The hazard that reached the player costs exactly 10 health and is removed; the other
            // stays.
            Assert.Single(hazards);
        });

        [Fact]
        public void PowerUpToken_GivesTheTripleShotUntilTheNextWave() => GameThread.Play(game =>
        {
            // Roll 0 is below the power-up chance of 10, so the enemy drops a token.
            CollectDrop(game, WeaponManager.PowerUps, 0);
            Assert.Equal(WeaponManager.WeaponType.Triple, WeaponManager.CurrentWeaponType);
            // tokenPickedUp is already false again after the collecting step, though the weapon
            // stays triple.
            Assert.False(WeaponManager.tokenPickedUp);
            WeaponManager.Shots.Clear();
            WeaponManager.FireWeapon(Player.BaseSprite.WorldLocation, new Vector2(600, 0));
            Assert.Equal(3, WeaponManager.Shots.Count);
            // A new wave puts the weapon back to normal.
            GameManager.StartNewWave();
            Assert.Equal(WeaponManager.WeaponType.Normal, WeaponManager.CurrentWeaponType);
        });

        [Fact]
        public void Diamond_CountsTowardsTheBonusLevel() => GameThread.Play(game =>
        {
            // Roll 10 misses the power-up range (below 10) but falls in the diamond range (below
            // 15).
            CollectDrop(game, WeaponManager.Collectables, 10);
            Assert.Equal(1, WeaponManager.collectableCount);
            Assert.Equal(WeaponManager.WeaponType.Normal, WeaponManager.CurrentWeaponType);
        });

        [Fact]
        public void Damage_CostsHealth_ALifeAtNone_GameOverAtNoLives_ThenTheTitle() => GameThread.Play(game =>
        {
            game.Press("playButton");
            WeaponManager.AddShotEnemy(Player.BaseSprite.WorldLocation, Vector2.Zero, 0);
            game.Step();
            // One enemy shot costs 10 of the starting 100.
            Assert.Equal(90, Player.health);

            Player.health = 10;
            WeaponManager.AddShotBoss(Player.BaseSprite.WorldLocation, Vector2.Zero, 0);
            game.Step();
            // Health 10 minus 10 reaches zero, which costs a life and refills health to 100.
            Assert.Equal(4, Player.lives);
            Assert.Equal(100, Player.health);

            Player.lives = 1;
            Player.health = 10;
            GameManager.runningTotalScore = 120;
            WeaponManager.AddRocketBoss(Player.BaseSprite.WorldLocation, Vector2.Zero, 0);
            game.Step(2);
            Assert.Equal("GameOver", game.State);
            // The time score is the remaining game timer, just under its starting 500. Overall
            // adds it to the running total.
            Assert.InRange((float)game["gameTimerScore"], 499, 500);
            Assert.Equal(120 + (float)game["gameTimerScore"], (float)game["overallScore"]);

            game.Seconds(3);
            Assert.Equal("TitleScreen", game.State);
            // Returning to the title restores five lives and clears the running total.
            Assert.Equal(5, Player.lives);
            Assert.Equal(0, GameManager.runningTotalScore);
        });

        [Fact]
        public void EndScreen_ShowsThePointsPlusTheTimeLeft_ThenTheTitleAfter6Seconds_AndTheNextRunStartsAfresh() => GameThread.Play(game =>
        {
            game.Press("playButton");
            Player.lives = 2;
            game["gameTimer"] = 300f;
            game.State = "WaveComplete3";
            GameManager.runningTotalScore = 250;
            game.Seconds(3);
            Assert.Equal("CreditsScore", game.State);
            game.Step();
            // With the timer at 300 and a running total of 250, the end screen shows 300 for time
            // and 550 in all.
            Assert.Equal(300f, (float)game["gameTimerScore"]);
            Assert.Equal(550f, (float)game["overallScore"]);

            game.Seconds(6);
            Assert.Equal("TitleScreen", game.State);
            Assert.Same(game["titleSong"], MediaPlayer.Queue.ActiveSong);

            game.Press("playButton");
            Assert.Equal(5, Player.lives);
            Assert.InRange((float)game["gameTimer"], 499, 500);
            Player.lives = 1;
            Player.health = 0;
            game.Step(2);
            Assert.Equal("GameOver", game.State);
            // An overall score of 499 to 500 after losing at once shows the new run started with a
            // running total of zero.
            Assert.InRange((float)game["overallScore"], 499, 500);
        });

        /// <summary>
        /// Shoots down an enemy in Level 1 with the drop roll fixed, then flies onto what it leaves
        /// </summary>
        static void CollectDrop(TestGame game, List<Sprite> drops, int roll)
        {
            game.Press("playButton");
            // Swaps WeaponManager's random source so the drop roll is fixed.
            TestGame.Static(typeof(WeaponManager), "rand", new FixedRandom(roll));
            Enemy enemy = new Enemy((Texture2D)game["spritesheet"], null, new Vector2(400, 250));
            Enemy.enemies.Add(enemy);
            // A shot at the enemy's top-left with zero velocity, which the next step counts as a
            // hit.
            WeaponManager.FireWeapon(enemy.position, Vector2.Zero);
            game.Step();
            Assert.False(enemy.isVisible);
            Assert.Equal(10, GameManager.Score);
            Assert.Single(drops);

            // Putting the player on the drop lets the next step's touch test collect it.
            Player.BaseSprite.WorldLocation = drops[0].WorldLocation;
            game.Step();
            Assert.Empty(drops);
        }

        class FixedRandom : Random
        {
            readonly int value;
            public FixedRandom(int value) => this.value = value;
            /// <summary>
            /// Only Next(int), the overload enemyHit calls, is fixed; maxValue is ignored.
            /// </summary>
            public override int Next(int maxValue) => value;
        }
    }
}
