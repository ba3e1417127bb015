/*
 * Handles the game's shots and pick-ups. Every frame, Update first moves each list and drops what
 * has left the world rectangle. It then tests player shots against every enemy list and both boss
 * lists. Next, enemy and boss shots that touch the player cost health. Last, the power-up tokens
 * and diamonds the player touches are applied. An enemy hit adds to both scores and may drop a
 * pick-up. A boss hit raises count, which stops at five. Texture must be set before any shot is
 * added.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace AlliedGalaxies
{
    /// <summary>
    /// Every shot in the game and the pick-ups that destroyed enemies leave behind: moves them,
    /// works out what they hit, and keeps the score, the hits on the boss and the pick-up counts
    /// </summary>
    static class WeaponManager
    {
        public enum WeaponType { Normal, Triple };

        #region Fields
        public static Texture2D Texture;
        public static WeaponType CurrentWeaponType = WeaponType.Normal;

        /// <summary>
        /// Speed of the player's shots in pixels per second
        /// </summary>
        public static float WeaponSpeed = 600f;

        /// <summary>
        /// Player shots only; the enemy and boss lists below are the ones tested against the
        /// player.
        /// </summary>
        public static List<Sprite> Shots = new List<Sprite>();
        public static List<Sprite> shotsEnemy = new List<Sprite>();
        public static List<Sprite> shotsMiniBoss = new List<Sprite>();
        public static List<Sprite> PowerUps = new List<Sprite>();
        public static List<Sprite> Collectables = new List<Sprite>();

        /// <summary>
        /// Hits on the boss of the level; Game1 ends the level at five
        /// </summary>
        public static int count = 0;
        /// <summary>
        /// Diamonds collected; each touch in Update adds one per diamond.
        /// </summary>
        public static int collectableCount = 0;
        public static bool tokenPickedUp = false;

        /// <summary>
        /// Counts seconds since the last FireWeapon. It starts at 0, so CanFireWeapon stays false
        /// until Update has added 0.15 seconds.
        /// </summary>
        static float shotTimer = 0f;
        static float shotMinTimer = 0.15f;
        static float tripleSpread = 0.25f;
        static Random rand = new Random();
        const int bossHits = 5;
        const int enemyPoints = 10;
        const int shotDamage = 10;
        /// <summary>
        /// Percent chances out of rand.Next(100): rolls 0–9 drop a power-up and 10–14 drop a
        /// diamond.
        /// </summary>
        const int powerUpChance = 10;
        const int collectableChance = 5;
        /// <summary>
        /// Pick-ups drift left at 100 pixels per second until they leave the world rectangle.
        /// </summary>
        static Vector2 pickUpVelocity = new Vector2(-100, 0);

        static Rectangle shotRectangle = new Rectangle(0, 224, 16, 16);
        static Rectangle enemyShotRectangle = new Rectangle(32, 224, 16, 16);
        static Rectangle bossShotRectangle = new Rectangle(64, 224, 16, 16);
        static Rectangle rocketRectangle = new Rectangle(96, 224, 32, 16);
        static Rectangle powerUpRectangle = new Rectangle(128, 224, 32, 32);
        static Rectangle collectableRectangle = new Rectangle(160, 224, 32, 32);
        #endregion

        #region Shots
        public static bool CanFireWeapon
        {
            get { return shotTimer >= shotMinTimer; }
        }

        /// <summary>
        /// frame picks a column to the right of shotFrame: enemy shot frame 1 uses X 32 + 16 = 48,
        /// the same row and size.
        /// </summary>
        private static void addShot(List<Sprite> shots, Rectangle shotFrame, Vector2 location, Vector2 velocity, int frame)
        {
            shots.Add(new Sprite(location, Texture,
                new Rectangle(shotFrame.X + (shotFrame.Width * frame), shotFrame.Y, shotFrame.Width, shotFrame.Height),
                velocity));
        }

        public static void AddShotEnemy(Vector2 location, Vector2 velocity, int frame)
        {
            addShot(shotsEnemy, enemyShotRectangle, location, velocity, frame);
        }

        public static void AddShotBoss(Vector2 location, Vector2 velocity, int frame)
        {
            addShot(shotsMiniBoss, bossShotRectangle, location, velocity, frame);
        }

        public static void AddRocketBoss(Vector2 location, Vector2 velocity, int frame)
        {
            addShot(shotsMiniBoss, rocketRectangle, location, velocity, frame);
        }

        /// <summary>
        /// One shot with the normal weapon; the triple weapon adds one on either side of it
        /// </summary>
        public static void FireWeapon(Vector2 location, Vector2 velocity)
        {
            // FireWeapon never checks CanFireWeapon; it only resets the timer, so callers decide
            // when a shot is allowed.
            addShot(Shots, shotRectangle, location, velocity, 0);
            if (CurrentWeaponType == WeaponType.Triple)
            {
                // Rotates the velocity by 0.25 radians either way without changing its length:
                // (600, 0) becomes about (581.3, 148.4) and (581.3, -148.4).
                addShot(Shots, shotRectangle, location, Vector2.Transform(velocity, Matrix.CreateRotationZ(tripleSpread)), 0);
                addShot(Shots, shotRectangle, location, Vector2.Transform(velocity, Matrix.CreateRotationZ(-tripleSpread)), 0);
            }
            shotTimer = 0f;
        }
        #endregion

        #region Collisions
        /// <summary>
        /// Removes the first player shot that reaches a 32x32 target and tells whether there was one
        /// </summary>
        private static bool shotHits(Vector2 location, int collisionRadius, SoundEffect explosionEffect)
        {
            // The target is treated as 32x32, so its center is 16 pixels in. A 16x16 shot with no
            // padding has radius (16+16)/4 = 8, so it hits when the centers are closer than 8 plus
            // collisionRadius.
            Vector2 center = location + new Vector2(16, 16);
            // At most one shot is used per target per frame, the latest added that overlaps.
            for (int i = Shots.Count - 1; i >= 0; i--)
            {
                if (Shots[i].IsCircleColliding(center, collisionRadius))
                {
                    Shots.RemoveAt(i);
                    EffectsManager.AddExplosion(location, Vector2.Zero);
                    explosionEffect.Play();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Scores a hit enemy and sometimes leaves a power-up token or a diamond where it was
        /// </summary>
        private static bool enemyHit(Vector2 location, int collisionRadius, SoundEffect explosionEffect)
        {
            if (!shotHits(location, collisionRadius, explosionEffect))
                return false;

            GameManager.Score += enemyPoints;
            GameManager.runningTotalScore += enemyPoints;

            // A roll of 0 gives a power-up, 12 a diamond and 50 nothing. The drop starts at the
            // enemy's top-left corner.
            int roll = rand.Next(100);
            if (roll < powerUpChance)
                PowerUps.Add(new Sprite(location, Texture, powerUpRectangle, pickUpVelocity));
            else if (roll < powerUpChance + collectableChance)
                Collectables.Add(new Sprite(location, Texture, collectableRectangle, pickUpVelocity));
            return true;
        }

        private static void bossHit(Vector2 location, int collisionRadius, SoundEffect explosionEffect)
        {
            // The && short-circuits. Once count reaches five, shotHits is no longer called for
            // bosses, so shots pass through them with no explosion or sound.
            if (count < bossHits && shotHits(location, collisionRadius, explosionEffect))
                count++;
        }

        /// <summary>
        /// Removes the sprites that touch the player and tells how many there were
        /// </summary>
        private static int touchPlayer(List<Sprite> sprites)
        {
            // The player's radius is half the frame width minus the X padding, using integer
            // division. A 64-wide frame with padding 8 gives 24. Both center offsets use the
            // width, so the frame is taken as square.
            float radius = Player.BaseSprite.FrameWidth / 2 - Player.BaseSprite.BoundingXPadding;
            Vector2 center = Player.BaseSprite.WorldLocation + new Vector2(Player.BaseSprite.FrameWidth / 2);
            int touched = 0;
            // Removes every overlapping sprite, not just the first, so two enemy shots landing
            // together count as two.
            for (int i = sprites.Count - 1; i >= 0; i--)
            {
                if (sprites[i].IsCircleColliding(center, radius))
                {
                    sprites.RemoveAt(i);
                    touched++;
                }
            }
            return touched;
        }
        #endregion

        /// <summary>
        /// Moves the sprites and drops those that have left the screen
        /// </summary>
        private static void updateSprites(List<Sprite> sprites, GameTime gameTime)
        {
            for (int i = sprites.Count - 1; i >= 0; i--)
            {
                sprites[i].Update(gameTime);
                // Only the top-left corner is tested, so a sprite is dropped as soon as that
                // corner leaves the world rectangle.
                if (!Camera.WorldRectangle.Contains(sprites[i].WorldLocation))
                    sprites.RemoveAt(i);
            }
        }

        public static void Update(GameTime gameTime, SoundEffect explosionEffect)
        {
            // Added before anything moves, so CanFireWeapon reflects this frame's time.
            shotTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Movement comes before all collision tests, so hits are judged at this frame's new
            // positions. Shots that flew off are already gone.
            updateSprites(Shots, gameTime);
            updateSprites(shotsEnemy, gameTime);
            updateSprites(shotsMiniBoss, gameTime);
            updateSprites(PowerUps, gameTime);
            updateSprites(Collectables, gameTime);

            foreach (Enemy enemy in Enemy.enemies)
                if (enemyHit(enemy.position, enemy.CollisionRadius, explosionEffect))
                    enemy.isVisible = false;
            foreach (Enemy1 enemy in Enemy1.enemies)
                if (enemyHit(enemy.position, enemy.CollisionRadius, explosionEffect))
                    enemy.isVisible = false;
            foreach (EnemyIce enemy in EnemyIce.iceEnemy)
                if (enemyHit(enemy.position, enemy.CollisionRadius, explosionEffect))
                    enemy.isVisible = false;
            foreach (EnemyIce2 enemy in EnemyIce2.iceEnemy2)
                if (enemyHit(enemy.position, enemy.CollisionRadius, explosionEffect))
                    enemy.isVisible = false;
            foreach (EnemyRock enemy in EnemyRock.rockEnemy)
                if (enemyHit(enemy.position, enemy.CollisionRadius, explosionEffect))
                    enemy.isVisible = false;
            foreach (EnemyRock2 enemy in EnemyRock2.rockEnemy2)
                if (enemyHit(enemy.position, enemy.CollisionRadius, explosionEffect))
                    enemy.isVisible = false;

            foreach (miniBoss boss in miniBoss.miniBosses)
                bossHit(boss.position, boss.CollisionRadius, explosionEffect);
            foreach (RockMiniBoss boss in RockMiniBoss.rockMiniBosses)
                bossHit(boss.position, boss.CollisionRadius, explosionEffect);

            // Every touching shot costs 10 health: two in one frame cost 20. The explosion takes
            // 1/30 of the player's velocity as momentum, so (400, 0) gives about (13.3, 0).
            int hits = touchPlayer(shotsEnemy) + touchPlayer(shotsMiniBoss);
            if (hits > 0)
            {
                Player.health -= shotDamage * hits;
                EffectsManager.AddExplosion(Player.BaseSprite.WorldLocation, Player.BaseSprite.Velocity / 30);
                explosionEffect.Play();
            }

            // Any number of tokens touched in a frame has the same effect: the triple weapon and
            // the flag.
            if (touchPlayer(PowerUps) > 0)
            {
                tokenPickedUp = true;
                CurrentWeaponType = WeaponType.Triple;
            }
            collectableCount += touchPlayer(Collectables);
        }

        public static void Draw(SpriteBatch spriteBatch)
        {
            // Drawn in list order: player shots, enemy shots, boss shots, then pick-ups.
            foreach (Sprite shot in Shots)
                shot.Draw(spriteBatch);
            foreach (Sprite shot in shotsEnemy)
                shot.Draw(spriteBatch);
            foreach (Sprite shot in shotsMiniBoss)
                shot.Draw(spriteBatch);
            foreach (Sprite powerUp in PowerUps)
                powerUp.Draw(spriteBatch);
            foreach (Sprite collectable in Collectables)
                collectable.Draw(spriteBatch);
        }
    }
}
