/*
 * Holds the score and level counters and resets the world between waves. StartNewWave advances the
 * level, returns the player to the start point, restores the normal weapon and empties the enemy,
 * shot, power-up, collectable and effect lists. StartNewGame first restores health and score, then
 * starts a wave.
 */
using Microsoft.Xna.Framework;


namespace AlliedGalaxies
{
    static class GameManager
    {
        public static int Score = 0;
        public static int runningTotalScore = 0;
        public static int CurrentLevel = 0;
        public static Vector2 PlayerStartLoc = new Vector2(100, 250);
        
        
        public static void StartNewWave()
        {
            CurrentLevel++;
            // Player.BaseSprite must already exist, so Player.Initialize has to run before this.
            Player.BaseSprite.WorldLocation = PlayerStartLoc;
            WeaponManager.CurrentWeaponType = WeaponManager.WeaponType.Normal;
            miniBoss.miniBosses.Clear();
            WeaponManager.Shots.Clear();
            WeaponManager.shotsEnemy.Clear();
            WeaponManager.shotsMiniBoss.Clear();
            WeaponManager.PowerUps.Clear();
            EffectsManager.Effects.Clear();
            Enemy.enemies.Clear();
            Fireball.fireballs.Clear();
            Enemy1.enemies.Clear();
            WeaponManager.PowerUps.Clear();
            WeaponManager.Collectables.Clear();
            WeaponManager.count = 0;
            WeaponManager.collectableCount = 0;
        }

        public static void StartNewGame()
        {
            Player.health = 100;
            Score = 0;
            StartNewWave();
        }
    }
}
