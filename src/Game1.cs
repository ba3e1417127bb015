/*
 * Runs a side-scrolling shooter as one state machine, driven by the framework's Initialize,
 * LoadContent, Update and Draw calls. LoadContent builds the textures, sounds, buttons and the
 * static Player, projectile and effect managers, and starts the intro cutscene. Update switches on
 * gameState each frame: the title, credits, controls and cutscene screens, three levels with
 * optional bonus levels, timed transition screens, a final score screen and game over. Draw also
 * changes shared state: it runs the death and wave-complete checks, empties enemy and boss lists,
 * and resets bonusTimer, so level progress depends on Draw running after each Update. State is
 * shared through gameState, the timer fields, GameManager's score and the static lists on the
 * enemy classes.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace AlliedGalaxies
{
    /// <summary>
    /// Keeps the whole game in one class whose fields carry state between Update and Draw; levels
    /// reuse the same timers and flags, so each transition has to reset the ones the next state
    /// reads.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Created in the constructor, before Initialize, because the framework needs a graphics
        /// manager before it can create the device.
        /// </summary>
        GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;

        /// <summary>
        /// Passed to Player.Initialize together with the main sprite sheet.
        /// </summary>
        Texture2D healthSheet;
        /// <summary>
        /// The first font is used for the HUD and banners; the second is used only for the tutorial
        /// help text.
        /// </summary>
        SpriteFont pericles14, pericles142;
        /// <summary>
        /// The intro video, played once in LoadContent; its current frame is copied into
        /// cutsceneTexture every time Draw runs.
        /// </summary>
        Video cutscene;
        VideoPlayer cutscenePlayer;
        Texture2D cutsceneTexture;
        /// <summary>
        /// Covers the whole viewport, so the video is stretched to the 800 by 500 back buffer.
        /// </summary>
        Rectangle cutsceneRectangle;
               
        /// <summary>
        /// A single static generator shared by every instance; Next(100, 400) excludes the upper
        /// bound, so the value assigned on the next line is between 100 and 399.
        /// </summary>
        static public Random randomLocation = new Random();
        public int randomLocationSet = randomLocation.Next(100, 400);

        Song fireSong;
        Song iceSong;
        Song rockSong;
        Song bonusSong;

        /// <summary>
        /// Shared by all playing states. While it is true, a playing state updates only the resume
        /// and quit buttons, and Draw adds the pause overlay whatever the state is.
        /// </summary>
        bool paused = false;
        Texture2D pausedTexture;
        Rectangle pausedRectangle;

        /// <summary>
        /// The title buttons are read through isClicked. Every non-title state sets these flags
        /// back to false each frame, so a click made earlier does not fire again when the title
        /// screen returns.
        /// </summary>
        menuButton playButton;
        menuButton tutorialButton;
        menuButton creditsButton;
        menuButton resumeButton;

        /// <summary>
        /// The resume and quit buttons appear only on the pause overlay; the back button is shared
        /// by the credits and controls screens.
        /// </summary>
        menuButton quitButton;
        menuButton controlsButton;
        menuButton backButton;

        Texture2D spritesheet;
        Texture2D btnPlay;
        Texture2D titlescreen;
        Texture2D btnTutorial;
        Texture2D btnCredits;
        Texture2D endScore;
        Texture2D btnResume;
        Texture2D btnQuit;
        Texture2D livesIcon;
        Texture2D btnControls;
        Texture2D xboxControls;
        Texture2D btnBack;
        Texture2D creditsPage;
        /// <summary>
        /// Backgrounds are used in pairs: 1 and 2 for level 1, 3 and 4 for level 2, 5 and 6 for
        /// level 3, 7 and 8 for bonus level 1, 9 and 10 for bonus level 2, 11 and 12 for bonus
        /// level 3. The first of each pair starts at X 0 and the second at X 800, so together they
        /// fill the screen.
        /// </summary>
        Scrolling scrolling1, scrolling2, scrolling3,
            scrolling4, scrolling5, scrolling6,
            scrolling7, scrolling8, scrolling9,
            scrolling10, scrolling11, scrolling12;

        /// <summary>
        /// The gun effects are passed into Player and enemy updates, explosionEffect into the
        /// projectile and weapon managers, and blackedOut into the checkPlayerDeath methods.
        /// </summary>
        SoundEffect gunEffect, enemygunEffect, clickEffect, explosionEffect, blackedOut, powerUp;
        Song titleSong;

        /// <summary>
        /// WaveComplete, WaveComplete2 and WaveComplete3 follow levels 1 to 3. WaveComplete4,
        /// WaveComplete5 and WaveComplete6 follow bonus levels 1 to 3. CreditsScore is the final
        /// score screen, and GameOver is entered when the last life is lost.
        /// </summary>
        enum GameState { TitleScreen, PlayingTutorial, PlayingCredits, PlayingControls, PlayingCutscene, TutorialOver, 
        PlayingLevel1, PlayingLevel2, PlayingLevel3, BonusLevel1, BonusLevel2, BonusLevel3, WaveComplete, 
        WaveComplete2, WaveComplete3, WaveComplete4, WaveComplete5, WaveComplete6, CreditsScore, GameOver }
            
        /// <summary>
        /// The game starts on the intro cutscene, which LoadContent starts playing.
        /// </summary>
        GameState gameState = GameState.PlayingCutscene;
        
        /// <summary>
        /// Each pair is an accumulator and its threshold in seconds. The accumulator grows by the
        /// frame's elapsed time and is set back to 0 when the state it belongs to moves on.
        /// </summary>
        float gameOverTimer = 0f, gameOverDelay = 3f;
        float waveCompleteTimer = 0f, waveCompleteDelay = 3f;
        float creditsTimer = 0f, creditsDelay = 15f;
        float scoreTimer = 0f, scoreDelay = 6f;
        /// <summary>
        /// The level countdown in seconds. It is set to 500 at the start of each level, lowered by
        /// elapsed time while playing, and what remains is added to gameTimerScore when a wave ends
        /// or the last life is lost. For example, finishing with 412.6 seconds left adds 412.6
        /// points.
        /// </summary>
        float gameTimer = 500;
        float bossTimer = 0f, bossDelay = 3f;
        float bonusTimer = 0f, bonusDelay = 2f;
        float gameTimerScore = 0;
        /// <summary>
        /// Recomputed each frame on the game-over and final-score screens as
        /// GameManager.runningTotalScore plus gameTimerScore. Draw shows it rounded to a whole
        /// number.
        /// </summary>
        float overallScore = 0;

       /// <summary>
       /// The instance generator that gives the Y positions of spawned enemies and mini-bosses.
       /// </summary>
       Random random = new Random();

       /// <summary>
       /// Seconds since the last enemy spawn. The LoadEnemies methods spawn once it reaches 1 and
       /// then set it back to 0, so new enemies arrive about once a second.
       /// </summary>
       float spawn;
        /// <summary>
        /// Only sets up the graphics manager and the content root; all loading waits for
        /// LoadContent.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Runs from Draw for level 1, its wave-complete screen and game over. When health is 0 or
        /// lower, one life is lost and health goes back to 100. If that was the last life, the
        /// remaining countdown is banked and the state becomes GameOver. The wave check comes
        /// afterwards, so on a frame where WeaponManager.count is exactly 5 the state becomes
        /// WaveComplete even if GameOver was just set.
        /// </summary>
        private void checkPlayerDeath(SoundEffect gameover)
        {
            if (Player.health <= 0)
            {
                Player.lives--;
                Player.health = 100;
                if (Player.lives == 0)
                {
                    gameTimerScore = gameTimerScore + gameTimer;
                    gameState = GameState.GameOver;
                }
            }
            if (WeaponManager.count == 5)
            {
                gameState = GameState.WaveComplete;
            }
        }
        /// <summary>
        /// Same rules as checkPlayerDeath, but a finished wave leads to WaveComplete2. Draw calls
        /// it for level 2, its wave-complete screen and game over.
        /// </summary>
        private void checkPlayerDeath2(SoundEffect gameover)
        {
            if (Player.health <= 0)
            {
                Player.lives--;
                Player.health = 100;
                if (Player.lives == 0)
                {
                    gameTimerScore = gameTimerScore + gameTimer;
                    gameState = GameState.GameOver;
                    
                }
            }
            if (WeaponManager.count == 5)
            {
                gameState = GameState.WaveComplete2;
            }
        }
        /// <summary>
        /// Same rules as checkPlayerDeath, but a finished wave leads to WaveComplete3. Draw calls
        /// it for level 3, its wave-complete screen, the final score screen and game over.
        /// </summary>
        private void checkPlayerDeath3(SoundEffect gameover)
        {
            if (Player.health <= 0)
            {
                Player.lives--;
                Player.health = 100;
                if (Player.lives == 0)
                {
                    gameTimerScore = gameTimerScore + gameTimer;
                    gameState = GameState.GameOver;
                    
                }
            }
            if (WeaponManager.count == 5)
            {
                gameState = GameState.WaveComplete3;
            }
        }
        /// <summary>
        /// Same rules as checkPlayerDeath, but a finished wave leads to WaveComplete4. Draw calls
        /// it for bonus level 1, its completion screen and game over.
        /// </summary>
        private void checkPlayerDeath4(SoundEffect gameover)
        {
            if (Player.health <= 0)
            {
                Player.lives--;
                Player.health = 100;
                if (Player.lives == 0)
                {
                    gameTimerScore = gameTimerScore + gameTimer;
                    gameState = GameState.GameOver;
                    
                }
            }
            if (WeaponManager.count == 5)
            {
                gameState = GameState.WaveComplete4;
            }
        }
        /// <summary>
        /// Same rules as checkPlayerDeath, but a finished wave leads to WaveComplete5. Draw calls
        /// it for bonus level 2, its completion screen and game over.
        /// </summary>
        private void checkPlayerDeath5(SoundEffect gameover)
        {
            if (Player.health <= 0)
            {
                Player.lives--;
                Player.health = 100;
                if (Player.lives == 0)
                {
                    gameTimerScore = gameTimerScore + gameTimer;
                    gameState = GameState.GameOver;
                    
                }
            }
            if (WeaponManager.count == 5)
            {
                gameState = GameState.WaveComplete5;
            }
        }
        /// <summary>
        /// Same rules as checkPlayerDeath, but a finished wave leads to WaveComplete6. Draw calls
        /// it for bonus level 3, its completion screen, the final score screen and game over. On
        /// GameOver, Draw runs all six checks in turn, so this last one decides the state if the
        /// wave count is 5.
        /// </summary>
        private void checkPlayerDeath6(SoundEffect gameover)
        {
            if (Player.health <= 0)
            {
                Player.lives--;
                Player.health = 100;
                if (Player.lives == 0)
                {
                    gameTimerScore = gameTimerScore + gameTimer;
                    gameState = GameState.GameOver;
                    
                }
            }
            if (WeaponManager.count == 5)
            {
                gameState = GameState.WaveComplete6;
            }
        }
        /// <summary>
        /// Runs from Draw during the tutorial. Health is refilled without losing a life, so the
        /// player cannot die. The test is for equality, so the tutorial ends only on a frame where
        /// the score is exactly 300.
        /// </summary>
        private void checkTutorialOver()
        {
            if (Player.health <= 0)
            {
                Player.health = 100;
            }
            if (GameManager.Score == 300)
            {
                gameState = GameState.TutorialOver;
            }
        }
        /// <summary>
        /// Sets an 800 by 500 back buffer, which matches the camera world and the background
        /// rectangles. The VideoPlayer is created before base.Initialize because base.Initialize
        /// triggers LoadContent, which starts the cutscene on it.
        /// </summary>
        protected override void Initialize()
        {
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 500;
            graphics.ApplyChanges();
            cutscenePlayer = new VideoPlayer();
            IsMouseVisible = true;
            base.Initialize();
        }
        /// <summary>
        /// Loads every asset once at startup. It also creates the buttons, sets up the camera and
        /// the static game managers, and starts both the title music and the cutscene. Update
        /// depends on all of these already existing.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            //Loading Textures using spritesheet
            spritesheet = Content.Load<Texture2D>("Textures\\SpriteSheet");
            // The health sheet goes to Player.Initialize below, which draws the health display.
            healthSheet = Content.Load<Texture2D>("Textures\\hp");
            livesIcon = Content.Load<Texture2D>("Textures\\livesIcon");
            xboxControls = Content.Load<Texture2D>("Textures\\xboxControls");
            creditsPage = Content.Load<Texture2D>("Textures\\credits");
            btnPlay = Content.Load<Texture2D>("Textures\\playButton");
            btnTutorial = Content.Load<Texture2D>("Textures\\tutorialButton");
            btnCredits = Content.Load<Texture2D>("Textures\\creditsButton");
            btnBack = Content.Load<Texture2D>("Textures\\backButton");
            btnResume = Content.Load<Texture2D>("Textures\\resumeButton");
            btnQuit = Content.Load<Texture2D>("Textures\\quitButton");
            btnControls = Content.Load<Texture2D>("Textures\\controlsButton");
            titlescreen = Content.Load<Texture2D>("Textures\\titlescreen");
            endScore = Content.Load<Texture2D>("Textures\\endScore");
            // Each pair of backgrounds sits side by side, one at X 0 and one at X 800. Update
            // moves a panel back to the right of its partner once it has scrolled fully off the
            // left edge.
            scrolling1 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background1"), new Rectangle(0, 0, 800, 500));
            scrolling2 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background2"), new Rectangle(800, 0, 800, 500));
            scrolling3 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background3"), new Rectangle(0, 0, 800, 500));
            scrolling4 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background4"), new Rectangle(800, 0, 800, 500));
            scrolling5 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background5"), new Rectangle(0, 0, 800, 500));
            scrolling6 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background6"), new Rectangle(800, 0, 800, 500));
            scrolling7 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background7"), new Rectangle(0, 0, 800, 500));
            scrolling8 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background8"), new Rectangle(800, 0, 800, 500));
            scrolling9 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background9"), new Rectangle(0, 0, 800, 500));
            scrolling10 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background10"), new Rectangle(800, 0, 800, 500));
            scrolling11 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background11"), new Rectangle(0, 0, 800, 500));
            scrolling12 = new Scrolling(Content.Load<Texture2D>("Backgrounds/Background12"), new Rectangle(800, 0, 800, 500));
            pericles14 = Content.Load<SpriteFont>("Fonts\\Pericles14");
            pericles142 = Content.Load<SpriteFont>("Fonts\\Pericles142");
            clickEffect = Content.Load<SoundEffect>("Sounds\\buttonClick");
            gunEffect = Content.Load<SoundEffect>("Sounds\\Playergun");
            enemygunEffect = Content.Load<SoundEffect>("Sounds\\enemyGun");
            explosionEffect = Content.Load<SoundEffect>("Sounds\\explosionPlayer");
            powerUp = Content.Load<SoundEffect>("Sounds\\powerupToken");
            blackedOut = Content.Load<SoundEffect>("Sounds\\BlackedOut");
            titleSong = Content.Load<Song>("Sounds\\Introduction");
            fireSong = Content.Load<Song>("Sounds\\level1Song");
            iceSong = Content.Load<Song>("Sounds\\level2Song");
            rockSong = Content.Load<Song>("Sounds\\level3Song");
            bonusSong = Content.Load<Song>("Sounds\\bonusSong");
            pausedTexture = Content.Load<Texture2D>("Textures\\paused");
            // The overlay is drawn at its own size, with its top-left corner at (220, 20).
            pausedRectangle = new Rectangle(220, 20, pausedTexture.Width, pausedTexture.Height);
            

            // The pause buttons are made before the title buttons; the order does not matter
            // because none of them is used before Update runs.
            resumeButton = new menuButton(btnResume, graphics.GraphicsDevice);
            quitButton = new menuButton(btnQuit, graphics.GraphicsDevice);
            
            // The title song starts under the cutscene and repeats. Later states replace it
            // through MediaPlayer.Play or stop it.
            MediaPlayer.Play(titleSong);
            MediaPlayer.IsRepeating = true;
            
            cutscene = Content.Load<Video>("cutscene1");
            cutsceneRectangle = new Rectangle(GraphicsDevice.Viewport.X, GraphicsDevice.Viewport.Y, GraphicsDevice.Viewport.Width,
            GraphicsDevice.Viewport.Height);
            // The video starts at once. The PlayingCutscene state in Update watches this player's
            // state to know when it has finished.
            cutscenePlayer.Play(cutscene);

            playButton = new menuButton(btnPlay, graphics.GraphicsDevice);
            tutorialButton = new menuButton(btnTutorial, graphics.GraphicsDevice);
            creditsButton = new menuButton(btnCredits, graphics.GraphicsDevice);
            controlsButton = new menuButton(btnControls, graphics.GraphicsDevice);
            backButton = new menuButton(btnBack, graphics.GraphicsDevice);
            // These are fixed screen positions: the four title buttons stack down the right side,
            // and the resume and quit buttons sit at the centre of the pause overlay.
            playButton.setPosition(new Vector2(650, 330));
            tutorialButton.setPosition(new Vector2(650, 370));
            creditsButton.setPosition(new Vector2(650, 410));
            backButton.setPosition(new Vector2(700, 430));
            controlsButton.setPosition(new Vector2(650, 450));
            resumeButton.setPosition(new Vector2(320, 200));
            quitButton.setPosition(new Vector2(320, 250));

            // The camera world is exactly one screen, 800 by 500. Draw uses Camera.WorldRectangle
            // to stretch full-screen images such as the title and credits pages.
            Camera.WorldRectangle = new Rectangle(0, 0, 800, 500);
            Camera.ViewPortWidth = 800;
            Camera.ViewPortHeight = 500;
            
            // The player's frames come from the shared sprite sheet, and it starts at the position
            // GameManager gives.
            Player.Initialize(spritesheet, healthSheet,
                new Rectangle(0, 0, 32, 32),
                4,
                GameManager.PlayerStartLoc);

            // Each level has its own projectile manager, taken from the same sprite sheet:
            // Fireball for level 1 and bonus 1, Icicle for level 2 and bonus 2, Meteor for level 3
            // and bonus 3.
            Fireball.Initialize(spritesheet, new Rectangle(0, 288, 32, 32), 9);
            Icicle.Initialize(spritesheet, new Rectangle(192, 256, 32, 32), 1);
            Meteor.Initialize(spritesheet, new Rectangle(161, 256, 32, 32), 1);
            EffectsManager.Initialize(spritesheet, new Rectangle(0, 256, 32, 32),
                                      new Rectangle(0, 256, 32, 32), 5);
            // WeaponManager draws from the same sprite sheet, so it needs the texture before any
            // level updates it.
            WeaponManager.Texture = spritesheet;
        }

        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Advances exactly one branch of the state machine per frame. Playing states follow the
        /// same order: reset the title flags, tick the timers, handle pause, scroll the
        /// backgrounds, update the player and enemies, spawn and prune, update projectiles and the
        /// boss, then update weapons and effects.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            GamePadState gamePad = GamePad.GetState(PlayerIndex.One);
            // Pressing Back on the first gamepad exits from any state, because this is checked
            // before the switch.
            GamePadButtons b = gamePad.Buttons;
            if (b.Back == ButtonState.Pressed) Exit();

            // The mouse is read once per frame, and that one state is passed to every button
            // updated this frame.
            MouseState mouse = Mouse.GetState();
            switch (gameState)
            {
                // Play starts a full run: the level 1 music, five lives, a 500-second countdown,
                // and both score totals cleared. Tutorial, credits and controls only call
                // StartNewGame and change state. Each button's flag is read before that button's
                // own Update.
                case GameState.TitleScreen:
                    if (playButton.isClicked == true)
                    {
                        MediaPlayer.Pause();
                        MediaPlayer.Play(fireSong);
                        GameManager.StartNewGame();
                        Player.lives = 5;
                        gameTimer = 500;
                        GameManager.runningTotalScore = 0;
                        gameTimerScore = 0;
                        gameState = GameState.PlayingLevel1;
                    }
                    playButton.Update(mouse, clickEffect);

                    if (tutorialButton.isClicked == true)
                    {
                        GameManager.StartNewGame();
                        gameState = GameState.PlayingTutorial;
                    }
                    tutorialButton.Update(mouse, clickEffect);

                    if (creditsButton.isClicked == true)
                    {
                        GameManager.StartNewGame();
                        gameState = GameState.PlayingCredits;
                    }
                    creditsButton.Update(mouse, clickEffect);

                    if (controlsButton.isClicked == true)
                    {
                        GameManager.StartNewGame();
                        gameState = GameState.PlayingControls;
                    }
                    controlsButton.Update(mouse, clickEffect);
                    break;

                // Returns to the title screen after 15 seconds, or sooner if Back is clicked. Both
                // paths set creditsTimer back to 0 so the next visit waits the full time again.
                case GameState.PlayingCredits:
                playButton.isClicked = false;
                tutorialButton.isClicked = false;
                creditsButton.isClicked = false;
                controlsButton.isClicked = false;
                creditsTimer = creditsTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    backButton.Update(mouse, clickEffect);
                    if (creditsTimer > creditsDelay)
                    {
                        gameState = GameState.TitleScreen;
                        creditsTimer = 0;
                    }
                    if (backButton.isClicked == true)
                    {
                        gameState = GameState.TitleScreen;
                        creditsTimer = 0;
                    }
                    break;

                // Stays on this screen while the video has not stopped and Space is not held. Once
                // the video ends or Space is pressed, playback is stopped and the title screen
                // takes over, with the title song still playing from LoadContent.
                case GameState.PlayingCutscene:
                playButton.isClicked = false;
                tutorialButton.isClicked = false;
                creditsButton.isClicked = false;
                controlsButton.isClicked = false;
                
                    if (cutscenePlayer.State != MediaState.Stopped && Keyboard.GetState().IsKeyDown(Keys.Space) == false)
                    {
                        // Ends the frame early while the video is still running.
                        break;
                    }
                    else
                    {
                        cutscenePlayer.Stop();
                        gameState = GameState.TitleScreen;
                    }
                    break;

                // Has no timeout, unlike the credits; only Back returns to the title screen.
                case GameState.PlayingControls:
                playButton.isClicked = false;
                tutorialButton.isClicked = false;
                creditsButton.isClicked = false;
                controlsButton.isClicked = false;
                     backButton.Update(mouse, clickEffect);
                    if (backButton.isClicked == true)
                    {
                        gameState = GameState.TitleScreen;
                    }
                    break;
                
                // Practice round using the level 1 enemies and backgrounds. Music is stopped on
                // every frame of the state. The tutorial ends through checkTutorialOver in Draw,
                // not here.
                case GameState.PlayingTutorial:
                playButton.isClicked = false;
                tutorialButton.isClicked = false;
                creditsButton.isClicked = false;
                controlsButton.isClicked = false;
                MediaPlayer.Stop();
                    if (paused == false)
                    {
                        // Pressing Escape pauses. resumeButton.isClicked is cleared at the same
                        // time, so a click left over from an earlier pause does not resume at
                        // once.
                        if (Keyboard.GetState().IsKeyDown(Keys.Escape) == true)
                        {
                            paused = true;
                            resumeButton.isClicked = false;
                        }
                        // Wraps each panel once its right edge passes X 0. For example, with
                        // 800-pixel-wide textures, when scrolling1 reaches X -800 it moves to
                        // scrolling2's X plus 800, which puts it just right of its partner.
                        if (scrolling1.rectangle.X + scrolling1.texture.Width <= 0)
                            scrolling1.rectangle.X = scrolling2.rectangle.X + scrolling2.texture.Width;
                        if (scrolling2.rectangle.X + scrolling2.texture.Width <= 0)
                            scrolling2.rectangle.X = scrolling1.rectangle.X + scrolling2.texture.Width;

                        scrolling1.Update();
                        scrolling2.Update();
                        Player.Update(gameTime, gunEffect);

                        // spawn is advanced before LoadEnemies runs, so a spawn can happen on the
                        // same frame the total reaches one second.
                        spawn = spawn + (float)gameTime.ElapsedGameTime.TotalSeconds;
                        foreach (Enemy enemy in Enemy.enemies)
                        {
                            enemy.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        foreach (Enemy1 enemy1 in Enemy1.enemies)
                        {
                            enemy1.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }

                        // Runs after the enemy updates, so enemies that became invisible during
                        // this frame are removed before Draw.
                        LoadEnemies();
                        WeaponManager.Update(gameTime, explosionEffect);
                        // tokenPickedUp is a one-frame signal: the power-up sound plays once and
                        // the flag is set back to false here.
                        if (WeaponManager.tokenPickedUp == true)
                        {
                            powerUp.Play();
                            WeaponManager.tokenPickedUp = false;
                        }
                        EffectsManager.Update(gameTime);
                    }
                    else
                    {
                        // While paused, only the overlay buttons are updated, so the world stays
                        // frozen. Quit exits the game rather than returning to the title screen.
                        if (paused == true)
                        {
                            if (resumeButton.isClicked == true)
                                paused = false;
                            if (quitButton.isClicked == true)
                                Exit();
                            resumeButton.Update(mouse, clickEffect);
                            quitButton.Update(mouse, clickEffect);
                        }
                    }
                    break;
                // Shows the tutorial-over banner for three seconds, then restarts the title music
                // and returns to the title screen.
                case GameState.TutorialOver:
                    gameOverTimer = gameOverTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (gameOverTimer > gameOverDelay)
                    {
                        MediaPlayer.Play(titleSong);
                        gameState = GameState.TitleScreen;
                        gameOverTimer = 0;
                    }
                    break;
                
                // Level 1 uses the Enemy and Enemy1 lists and the Fireball manager. The wave ends
                // when checkPlayerDeath, called from Draw, sees WeaponManager.count reach 5.
                case GameState.PlayingLevel1:

                playButton.isClicked = false;
                tutorialButton.isClicked = false;

                // The countdown is lowered before the pause check, so it keeps running while the
                // game is paused.
                gameTimer = gameTimer - (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                creditsButton.isClicked = false;
                controlsButton.isClicked = false;

                    if (paused == false)
                    {
                       
                        if (Keyboard.GetState().IsKeyDown(Keys.Escape) == true)
                        {
                            paused = true;
                            resumeButton.isClicked = false;
                        }
                        if (scrolling1.rectangle.X + scrolling1.texture.Width <= 0)
                            scrolling1.rectangle.X = scrolling2.rectangle.X + scrolling2.texture.Width;
                        if (scrolling2.rectangle.X + scrolling2.texture.Width <= 0)
                            scrolling2.rectangle.X = scrolling1.rectangle.X + scrolling2.texture.Width;

                        scrolling1.Update();
                        scrolling2.Update();
                        Player.Update(gameTime, gunEffect);

                        spawn = spawn + (float)gameTime.ElapsedGameTime.TotalSeconds;
                        
                        foreach (Enemy enemy in Enemy.enemies)
                        {
                            enemy.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        foreach (Enemy1 enemy1 in Enemy1.enemies)
                        {
                            enemy1.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        LoadEnemies();
                        Fireball.Update(gameTime, explosionEffect);
                        // At 200 points, bossTimer starts counting. After three more seconds the
                        // mini-boss is spawned and updated each frame. Draw shows the approaching
                        // banner during the delay and removes the regular enemies.
                        if (GameManager.Score >= 200)
                        {
                            bossTimer = bossTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                            if (bossTimer > bossDelay)
                            {
                                LoadMiniBoss1();
                                foreach (miniBoss boss in miniBoss.miniBosses)
                                {
                                    boss.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                                }
                            }
                        }
                        WeaponManager.Update(gameTime, explosionEffect);
                        if (WeaponManager.tokenPickedUp == true)
                        {
                            powerUp.Play();
                            WeaponManager.tokenPickedUp = false;
                        }
                        EffectsManager.Update(gameTime);
                    }
                    else
                    {
                        if (paused == true)
                        {
                            if (resumeButton.isClicked == true)
                                paused = false;
                            if (quitButton.isClicked == true)
                                Exit();
                            resumeButton.Update(mouse, clickEffect);
                            quitButton.Update(mouse, clickEffect);
                        }
                    }
                    break;
                // Waits three seconds, then banks the remaining countdown, resets bossTimer and
                // starts the ice music. With one or more collectables the player goes to bonus
                // level 1; with none, straight to level 2.
                case GameState.WaveComplete:
                    waveCompleteTimer = waveCompleteTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (waveCompleteTimer > waveCompleteDelay)
                    {
                        MediaPlayer.Pause();
                        MediaPlayer.Play(iceSong);
                        gameTimerScore = gameTimerScore + gameTimer;
                        bossTimer = 0;
                        if (WeaponManager.collectableCount >= 1)
                        {
                            GameManager.StartNewGame();
                            gameState = GameState.BonusLevel1;
                            gameTimer = 500;
                            bonusTimer = 0;
                            waveCompleteTimer = 0;
                        }
                        else
                        {
                            GameManager.StartNewGame();
                            gameState = GameState.PlayingLevel2;
                            gameTimer = 500;
                            waveCompleteTimer = 0;
                        }
                    }
                    break;
                
                // Uses level 1's enemies and fireballs on their own backgrounds, with the boss
                // arriving at 100 points instead of 200. bonusTimer only controls the two-second
                // bonus banner drawn in Draw.
                case GameState.BonusLevel1:

                    playButton.isClicked = false;
                    tutorialButton.isClicked = false;
                    gameTimer = gameTimer - (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    bonusTimer = bonusTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    creditsButton.isClicked = false;
                    controlsButton.isClicked = false;
                    if (paused == false)
                    {
                        if (Keyboard.GetState().IsKeyDown(Keys.Escape) == true)
                        {
                            paused = true;
                            resumeButton.isClicked = false;
                        }
                        // Both wraps use scrolling2's texture width as the panel width.
                        if (scrolling7.rectangle.X + scrolling7.texture.Width <= 0)
                            scrolling7.rectangle.X = scrolling8.rectangle.X + scrolling2.texture.Width;
                        if (scrolling8.rectangle.X + scrolling8.texture.Width <= 0)
                            scrolling8.rectangle.X = scrolling7.rectangle.X + scrolling2.texture.Width;

                        scrolling7.Update();
                        scrolling8.Update();
                        Player.Update(gameTime, gunEffect);

                        spawn = spawn + (float)gameTime.ElapsedGameTime.TotalSeconds;

                        foreach (Enemy enemy in Enemy.enemies)
                        {
                            enemy.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        foreach (Enemy1 enemy1 in Enemy1.enemies)
                        {
                            enemy1.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        LoadEnemies();
                        Fireball.Update(gameTime, explosionEffect);
                        if (GameManager.Score >= 100)
                        {
                            bossTimer = bossTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                            if (bossTimer > bossDelay)
                            {
                                LoadMiniBoss1();
                                foreach (miniBoss boss in miniBoss.miniBosses)
                                {
                                    boss.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                                }
                            }
                        }
                        WeaponManager.Update(gameTime, explosionEffect);
                        if (WeaponManager.tokenPickedUp == true)
                        {
                            powerUp.Play();
                            WeaponManager.tokenPickedUp = false;
                        }
                        EffectsManager.Update(gameTime);
                    }
                    else
                    {
                        if (paused == true)
                        {
                            if (resumeButton.isClicked == true)
                                paused = false;
                            if (quitButton.isClicked == true)
                                Exit();
                            resumeButton.Update(mouse, clickEffect);
                            quitButton.Update(mouse, clickEffect);
                        }
                    }
                        break;
                // After bonus level 1 the player goes on to level 2 with one extra life, after the
                // remaining countdown is banked.
                case GameState.WaveComplete4:
                        waveCompleteTimer = waveCompleteTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (waveCompleteTimer > waveCompleteDelay)
                    {
                        gameTimerScore = gameTimerScore + gameTimer;
                        MediaPlayer.Pause();
                        MediaPlayer.Play(iceSong);
                        GameManager.StartNewGame();
                        gameState = GameState.PlayingLevel2;
                        gameTimer = 500;
                        Player.lives++;
                        bossTimer = 0;
                        waveCompleteTimer = 0;
                    }
                    break;
                // Level 2 uses the ice enemy lists and the Icicle manager, and the boss arrives at
                // 350 points through LoadMiniBoss2.
                case GameState.PlayingLevel2:
                    playButton.isClicked = false;
                    tutorialButton.isClicked = false;
                    creditsButton.isClicked = false;
                    controlsButton.isClicked = false;
                    
                    gameTimer = gameTimer - (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (paused == false)
                    {
                        if (Keyboard.GetState().IsKeyDown(Keys.Escape) == true)
                        {
                            paused = true;
                            resumeButton.isClicked = false;
                        }
                        if (scrolling3.rectangle.X + scrolling3.texture.Width <= 0)
                            scrolling3.rectangle.X = scrolling4.rectangle.X + scrolling2.texture.Width;
                        if (scrolling4.rectangle.X + scrolling4.texture.Width <= 0)
                            scrolling4.rectangle.X = scrolling3.rectangle.X + scrolling2.texture.Width;

                        scrolling3.Update();
                        scrolling4.Update();
                        Player.Update(gameTime, gunEffect);

                        spawn = spawn + (float)gameTime.ElapsedGameTime.TotalSeconds;
                        
                        foreach (EnemyIce enemy in EnemyIce.iceEnemy)
                        {
                            enemy.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        foreach (EnemyIce2 enemy2 in EnemyIce2.iceEnemy2)
                        {
                            enemy2.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        // Spawns and prunes the ice enemies, and also removes hidden mini-bosses
                        // from the shared miniBoss list.
                        LoadEnemies2();
                        Icicle.Update(gameTime, explosionEffect);
                        if (GameManager.Score >= 350)
                        {
                            bossTimer = bossTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                            if (bossTimer > bossDelay)
                            {
                                LoadMiniBoss2();
                                foreach (miniBoss boss in miniBoss.miniBosses)
                                {
                                    boss.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                                }
                            }
                        }
                            WeaponManager.Update(gameTime, explosionEffect);
                        if (WeaponManager.tokenPickedUp == true)
                        {
                            powerUp.Play();
                            WeaponManager.tokenPickedUp = false;
                        }
                        EffectsManager.Update(gameTime);
                    }
                    else
                    {
                        if (paused == true)
                        {
                            if (resumeButton.isClicked == true)
                                paused = false;
                            if (quitButton.isClicked == true)
                                Exit();
                            resumeButton.Update(mouse, clickEffect);
                            quitButton.Update(mouse, clickEffect);
                        }
                    }
                        break;
                // Same as WaveComplete but for level 2. It starts the rock music and goes to bonus
                // level 2 if there are collectables, otherwise to level 3.
                case GameState.WaveComplete2:
                        waveCompleteTimer = waveCompleteTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (waveCompleteTimer > waveCompleteDelay)
                    {
                        MediaPlayer.Pause();
                        MediaPlayer.Play(rockSong);
                        gameTimerScore = gameTimerScore + gameTimer;
                        bossTimer = 0;
                        if (WeaponManager.collectableCount >= 1)
                        {
                            GameManager.StartNewGame();
                            gameState = GameState.BonusLevel2;
                            gameTimer = 500;
                            bonusTimer = 0;
                            waveCompleteTimer = 0;
                        }
                        else
                        {
                            GameManager.StartNewGame();
                            gameState = GameState.PlayingLevel3;
                            bossTimer = 0;
                            gameTimer = 500;
                            waveCompleteTimer = 0;
                        }
                    }
                        break;

                // Bonus version of level 2, with its own backgrounds and the boss arriving at 150
                // points.
                case GameState.BonusLevel2:

                    playButton.isClicked = false;
                    tutorialButton.isClicked = false;
                    creditsButton.isClicked = false;
                    controlsButton.isClicked = false;

                    gameTimer = gameTimer - (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    bonusTimer = bonusTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (paused == false)
                    {
                        if (Keyboard.GetState().IsKeyDown(Keys.Escape) == true)
                        {
                            paused = true;
                            resumeButton.isClicked = false;
                        }
                        if (scrolling9.rectangle.X + scrolling9.texture.Width <= 0)
                            scrolling9.rectangle.X = scrolling10.rectangle.X + scrolling2.texture.Width;
                        if (scrolling10.rectangle.X + scrolling10.texture.Width <= 0)
                            scrolling10.rectangle.X = scrolling9.rectangle.X + scrolling2.texture.Width;

                        scrolling9.Update();
                        scrolling10.Update();
                        Player.Update(gameTime, gunEffect);

                        spawn = spawn + (float)gameTime.ElapsedGameTime.TotalSeconds;

                        foreach (EnemyIce enemy in EnemyIce.iceEnemy)
                        {
                            enemy.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        foreach (EnemyIce2 enemy2 in EnemyIce2.iceEnemy2)
                        {
                            enemy2.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        LoadEnemies2();
                        Icicle.Update(gameTime, explosionEffect);
                        if (GameManager.Score >= 150)
                        {
                            bossTimer = bossTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                            if (bossTimer > bossDelay)
                            {
                                LoadMiniBoss2();
                                foreach (miniBoss boss in miniBoss.miniBosses)
                                {
                                    boss.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                                }
                            }
                        }
                        WeaponManager.Update(gameTime, explosionEffect);
                        if (WeaponManager.tokenPickedUp == true)
                        {
                            powerUp.Play();
                            WeaponManager.tokenPickedUp = false;
                        }
                        EffectsManager.Update(gameTime);
                    }
                    else
                    {
                        if (paused == true)
                        {
                            if (resumeButton.isClicked == true)
                                paused = false;
                            if (quitButton.isClicked == true)
                                Exit();
                            resumeButton.Update(mouse, clickEffect);
                            quitButton.Update(mouse, clickEffect);
                        }
                    }
                    break;
                // After bonus level 2 the player goes on to level 3 with one extra life, after the
                // remaining countdown is banked.
                case GameState.WaveComplete5:
                    waveCompleteTimer = waveCompleteTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (waveCompleteTimer > waveCompleteDelay)
                    {
                        gameTimerScore = gameTimerScore + gameTimer;
                        MediaPlayer.Pause();
                        MediaPlayer.Play(rockSong);
                        GameManager.StartNewGame();
                        Player.lives++;
                        gameState = GameState.PlayingLevel3;
                        gameTimer = 500;
                        bossTimer = 0;
                        waveCompleteTimer = 0;
                    }
                    break;
                // Level 3 uses the rock enemy lists, the Meteor manager, and RockMiniBoss instead
                // of miniBoss; the boss arrives at 400 points.
                case GameState.PlayingLevel3:
                    playButton.isClicked = false;
                    tutorialButton.isClicked = false;
                    creditsButton.isClicked = false;
                    controlsButton.isClicked = false;

                     gameTimer = gameTimer - (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (paused == false)
                    {
                        if (Keyboard.GetState().IsKeyDown(Keys.Escape) == true)
                        {
                            paused = true;
                            resumeButton.isClicked = false;
                        }
                        if (scrolling5.rectangle.X + scrolling5.texture.Width <= 0)
                            scrolling5.rectangle.X = scrolling6.rectangle.X + scrolling2.texture.Width;
                        if (scrolling6.rectangle.X + scrolling6.texture.Width <= 0)
                            scrolling6.rectangle.X = scrolling5.rectangle.X + scrolling2.texture.Width;

                        scrolling5.Update();
                        scrolling6.Update();
                        Player.Update(gameTime, gunEffect);


                        spawn = spawn + (float)gameTime.ElapsedGameTime.TotalSeconds;

                        foreach (EnemyRock enemy in EnemyRock.rockEnemy)
                        {
                            enemy.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        foreach (EnemyRock2 enemy2 in EnemyRock2.rockEnemy2)
                        {
                            enemy2.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        LoadEnemies3();
                        Meteor.Update(gameTime, explosionEffect);
                        if (GameManager.Score >= 400)
                        {
                            bossTimer = bossTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                            if (bossTimer > bossDelay)
                            {
                                LoadMiniBoss3();
                                foreach (RockMiniBoss boss in RockMiniBoss.rockMiniBosses)
                                {
                                    boss.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                                }
                            }
                        }
                        WeaponManager.Update(gameTime, explosionEffect);
                        if (WeaponManager.tokenPickedUp == true)
                        {
                            powerUp.Play();
                            WeaponManager.tokenPickedUp = false;
                        }
                        EffectsManager.Update(gameTime);
                    }
                    else
                    {
                        if (paused == true)
                        {
                            if (resumeButton.isClicked == true)
                                paused = false;
                            if (quitButton.isClicked == true)
                                Exit();
                            resumeButton.Update(mouse, clickEffect);
                            quitButton.Update(mouse, clickEffect);
                        }
                    }
                    break;
                // After level 3, collectables lead to bonus level 3; otherwise the run ends on the
                // final score screen. The rock music is started on both paths.
                case GameState.WaveComplete3:
                    waveCompleteTimer = waveCompleteTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (waveCompleteTimer > waveCompleteDelay)
                    {
                        MediaPlayer.Pause();
                        MediaPlayer.Play(rockSong);
                        gameTimerScore = gameTimerScore + gameTimer;
                        bossTimer = 0;
                        if (WeaponManager.collectableCount >= 1)
                        {
                            GameManager.StartNewGame();
                            gameState = GameState.BonusLevel3;
                            gameTimer = 500;
                            bonusTimer = 0;
                            waveCompleteTimer = 0;
                        }
                        else
                        {
                            GameManager.StartNewGame();
                            gameState = GameState.CreditsScore;
                            waveCompleteTimer = 0;
                            bossTimer = 0;
                        }
                    }
                    break;
                
                // Bonus version of level 3, with its own backgrounds and the rock boss arriving at
                // 300 points.
                case GameState.BonusLevel3:

                    playButton.isClicked = false;
                    tutorialButton.isClicked = false;
                    creditsButton.isClicked = false;
                    controlsButton.isClicked = false;
                    
                    gameTimer = gameTimer - (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    bonusTimer = bonusTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (paused == false)
                    {
                        if (Keyboard.GetState().IsKeyDown(Keys.Escape) == true)
                        {
                            paused = true;
                            resumeButton.isClicked = false;
                        }
                        if (scrolling11.rectangle.X + scrolling11.texture.Width <= 0)
                            scrolling11.rectangle.X = scrolling12.rectangle.X + scrolling2.texture.Width;
                        if (scrolling12.rectangle.X + scrolling12.texture.Width <= 0)
                            scrolling12.rectangle.X = scrolling11.rectangle.X + scrolling2.texture.Width;

                        scrolling11.Update();
                        scrolling12.Update();
                        Player.Update(gameTime, gunEffect);

                        spawn = spawn + (float)gameTime.ElapsedGameTime.TotalSeconds;

                        foreach (EnemyRock enemy in EnemyRock.rockEnemy)
                        {
                            enemy.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        foreach (EnemyRock2 enemy2 in EnemyRock2.rockEnemy2)
                        {
                            enemy2.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                        }
                        LoadEnemies3();
                        Meteor.Update(gameTime, explosionEffect);
                        if (GameManager.Score >= 300)
                        {
                            bossTimer = bossTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                            if (bossTimer > bossDelay)
                            {
                                LoadMiniBoss3();
                                foreach (RockMiniBoss boss in RockMiniBoss.rockMiniBosses)
                                {
                                    boss.Update(graphics.GraphicsDevice, gameTime, enemygunEffect);
                                }
                            }
                        }
                        WeaponManager.Update(gameTime, explosionEffect);
                        if (WeaponManager.tokenPickedUp == true)
                        {
                            powerUp.Play();
                            WeaponManager.tokenPickedUp = false;
                        }
                        EffectsManager.Update(gameTime);
                    }
                    else
                    {
                        if (paused == true)
                        {
                            if (resumeButton.isClicked == true)
                                paused = false;
                            if (quitButton.isClicked == true)
                                Exit();
                            resumeButton.Update(mouse, clickEffect);
                            quitButton.Update(mouse, clickEffect);
                        }
                    }
                    break;
                
                // After bonus level 3 the remaining countdown is banked and the music is paused
                // before the final score screen.
                case GameState.WaveComplete6:
                    waveCompleteTimer = waveCompleteTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (waveCompleteTimer > waveCompleteDelay)
                    {
                        gameTimerScore = gameTimerScore + gameTimer;
                        MediaPlayer.Pause();
                        GameManager.StartNewGame();
                        bossTimer = 0;
                        gameState = GameState.CreditsScore;
                        waveCompleteTimer = 0;
                    }
                    break;
                
                // The final score is recomputed every frame while the game-over text shows. After
                // three seconds the run values are reset and the title screen returns;
                // gameTimerScore is cleared the next time Play is pressed.
                case GameState.GameOver:
                    overallScore = GameManager.runningTotalScore + gameTimerScore;
                    gameOverTimer = gameOverTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (gameOverTimer > gameOverDelay)
                    {
                        gameState = GameState.TitleScreen;
                        Player.lives = 5;
                        gameTimer = 500;
                        gameOverTimer = 0;
                        GameManager.runningTotalScore = 0;
                    }
                    break;
                // Shows the final score for six seconds, then restarts the title song and returns
                // to the title screen. The score totals are cleared when Play is pressed again.
                case GameState.CreditsScore:
                    overallScore = GameManager.runningTotalScore + gameTimerScore;
                    scoreTimer = scoreTimer + (float)
                        (gameTime.ElapsedGameTime.TotalSeconds);
                    if (scoreTimer > scoreDelay)
                    {
                        MediaPlayer.Play(titleSong);
                        gameState = GameState.TitleScreen;
                        scoreTimer = 0;
                    }
                    break;
             }

            // Lets the framework update any registered game components after the state logic.
            base.Update(gameTime);
        }
        /// <summary>
        /// Adds one boss at X 700 and a random Y from 100 to 399 when the list is empty, then
        /// removes bosses that are no longer visible. It runs every frame after the boss delay, so
        /// once a boss is pruned the next call adds a new one; there is one boss for as long as the
        /// state lasts.
        /// </summary>
        public void LoadMiniBoss1()
        {
            int randomLocation= random.Next(100, 400);
                if (miniBoss.miniBosses.Count() < 1)
                {
                    // Content.Load is called each time a boss spawns; ContentManager returns the
                    // asset it already loaded for the same name.
                    miniBoss.miniBosses.Add(new miniBoss(spritesheet,
                        Content.Load<Texture2D>("bullet"),
                        Content.Load<Texture2D>("rocket"),
                        new Vector2(700, randomLocation)));
                }
                // Removing by index moves the next element into the same slot, so i is stepped
                // back to check that slot again. For example, with [hidden A, B], A is removed at
                // 0, i becomes -1, the loop raises it to 0, and B is checked.
                for (int i = 0; i < miniBoss.miniBosses.Count; i++)
                {
                    if (!miniBoss.miniBosses[i].isVisible)
                    {
                        miniBoss.miniBosses.RemoveAt(i);
                        i--;
                    }
                }
            
        }
        /// <summary>
        /// Works like LoadMiniBoss1 and uses the same miniBoss list and textures. Levels 1 and 2
        /// differ only in the sprite-sheet rectangle Draw uses for the boss.
        /// </summary>
        public void LoadMiniBoss2()
        {
            int randomLocation = random.Next(100, 400);
            if (miniBoss.miniBosses.Count() < 1)
            {
                miniBoss.miniBosses.Add(new miniBoss(spritesheet,
                    Content.Load<Texture2D>("bullet"),
                    Content.Load<Texture2D>("rocket"),
                    new Vector2(700, randomLocation)));
            }
            for (int i = 0; i < miniBoss.miniBosses.Count; i++)
            {
                if (!miniBoss.miniBosses[i].isVisible)
                {
                    miniBoss.miniBosses.RemoveAt(i);
                    i--;
                }
            }

        }
        
        /// <summary>
        /// Same one-boss spawn and prune pattern, applied to the RockMiniBoss list used by level 3
        /// and bonus level 3.
        /// </summary>
        public void LoadMiniBoss3()
        {
            int randomLocation = random.Next(100, 400);
            if (RockMiniBoss.rockMiniBosses.Count() < 1)
            {
                RockMiniBoss.rockMiniBosses.Add(new RockMiniBoss(spritesheet,
                    Content.Load<Texture2D>("bullet"),
                    Content.Load<Texture2D>("rocket"),
                    new Vector2(700, randomLocation)));
            }
            for (int i = 0; i < RockMiniBoss.rockMiniBosses.Count; i++)
            {
                if (!RockMiniBoss.rockMiniBosses[i].isVisible)
                {
                    RockMiniBoss.rockMiniBosses.RemoveAt(i);
                    i--;
                }
            }

        }


        /// <summary>
        /// Once a second, adds one EnemyRock and one EnemyRock2 at X 1100, both at the same random
        /// Y, each only while its list holds fewer than 20. It then removes hidden rock enemies and
        /// rock bosses with the same step-back loop. A new Y is drawn on every call, even when
        /// nothing spawns.
        /// </summary>
        public void LoadEnemies3()
        {
            int randomLocation = random.Next(100, 400);
            if (spawn >= 1)
            {
                spawn = 0;
                if (EnemyRock.rockEnemy.Count() < 20)
                {
                    EnemyRock.rockEnemy.Add(new EnemyRock(spritesheet,
                        Content.Load<Texture2D>("bullet"),
                        new Vector2(1100, randomLocation)));
                }
                if (EnemyRock2.rockEnemy2.Count() < 20)
                {
                    EnemyRock2.rockEnemy2.Add(new EnemyRock2(spritesheet,
                        Content.Load<Texture2D>("bullet"),
                        new Vector2(1100, randomLocation)));
                }
            }


            for (int i = 0; i < EnemyRock.rockEnemy.Count; i++)
            {
                if (!EnemyRock.rockEnemy[i].isVisible)
                {
                    EnemyRock.rockEnemy.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < EnemyRock2.rockEnemy2.Count; i++)
            {
                if (!EnemyRock2.rockEnemy2[i].isVisible)
                {
                    EnemyRock2.rockEnemy2.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < RockMiniBoss.rockMiniBosses.Count; i++)
            {
                if (!RockMiniBoss.rockMiniBosses[i].isVisible)
                {
                    RockMiniBoss.rockMiniBosses.RemoveAt(i);
                    i--;
                }
            }
        }
        /// <summary>
        /// Once a second, adds one of each ice enemy type at X 1100 with a shared random Y, each
        /// capped at 20. It then removes hidden ice enemies and hidden bosses from the miniBoss
        /// list.
        /// </summary>
        public void LoadEnemies2()
        {
            int randomLocation = random.Next(100, 400);
            if (spawn >= 1)
            {
                spawn = 0;
                if (EnemyIce.iceEnemy.Count() < 20)
                {
                    EnemyIce.iceEnemy.Add(new EnemyIce(spritesheet,
                        Content.Load<Texture2D>("bullet"),
                        new Vector2(1100, randomLocation)));
                }
                if (EnemyIce2.iceEnemy2.Count() < 20)
                {
                    EnemyIce2.iceEnemy2.Add(new EnemyIce2(spritesheet,
                        Content.Load<Texture2D>("bullet"),
                        new Vector2(1100, randomLocation)));
                }
            }
            

            for (int i = 0; i < EnemyIce.iceEnemy.Count; i++)
            {
                if (!EnemyIce.iceEnemy[i].isVisible)
                {
                    EnemyIce.iceEnemy.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < EnemyIce2.iceEnemy2.Count; i++)
            {
                if (!EnemyIce2.iceEnemy2[i].isVisible)
                {
                    EnemyIce2.iceEnemy2.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < miniBoss.miniBosses.Count; i++)
            {
                if (!miniBoss.miniBosses[i].isVisible)
                {
                    miniBoss.miniBosses.RemoveAt(i);
                    i--;
                }
            }
        }
        /// <summary>
        /// Once a second, adds an Enemy at X 1100 while there are fewer than 20, and an Enemy1 at X
        /// 1200 while there are fewer than 2, both at the same random Y. It then removes any that
        /// are no longer visible.
        /// </summary>
        public void LoadEnemies()
        {
            int randomLocation = random.Next(100, 400);
            if (spawn >= 1)
            {
                spawn = 0;
                if (Enemy.enemies.Count() < 20)
                {
                    Enemy.enemies.Add(new Enemy(spritesheet,
                        Content.Load<Texture2D>("bullet"),
                        new Vector2(1100, randomLocation)));
                }
                if (Enemy1.enemies.Count() < 2)
                {
                    Enemy1.enemies.Add(new Enemy1(spritesheet,
                        Content.Load<Texture2D>("bullet"),
                        new Vector2(1200, randomLocation)));
                }
            }
            

            for (int i = 0; i < Enemy.enemies.Count; i++)
            {
                if (!Enemy.enemies[i].isVisible)
                {
                    Enemy.enemies.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < Enemy1.enemies.Count; i++)
            {
                if (!Enemy1.enemies[i].isVisible)
                {
                    Enemy1.enemies.RemoveAt(i);
                    i--;
                }
            }
        }
        /// <summary>
        /// Draws inside a single SpriteBatch Begin and End pair. The state checks are separate ifs,
        /// not a switch, so one state can match several blocks; later blocks draw on top. GameOver
        /// matches all six level blocks, so every background is drawn and every death check runs.
        /// Several blocks also change game state.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {   
            GraphicsDevice.Clear(Color.Black);
            // The video frame is fetched on every draw, whatever the state; it is drawn only in
            // the cutscene state.
            cutsceneTexture = cutscenePlayer.GetTexture();
            spriteBatch.Begin();
            if (gameState == GameState.TitleScreen)
            {
                spriteBatch.Draw(titlescreen, Camera.WorldRectangle, Color.White);
                playButton.Draw(spriteBatch);
                tutorialButton.Draw(spriteBatch);
                creditsButton.Draw(spriteBatch);
                controlsButton.Draw(spriteBatch);
            }
            if (gameState == GameState.PlayingControls)
            {
                spriteBatch.Draw(xboxControls, Camera.WorldRectangle, Color.White);
                backButton.Draw(spriteBatch);
            }
            // Drawn both during and after the tutorial, so the field stays visible behind the
            // tutorial-over banner. checkTutorialOver runs here, so the tutorial ends during
            // drawing.
            if (gameState == GameState.PlayingTutorial
                || gameState == GameState.TutorialOver)
            {
                Player.Draw(spriteBatch);
                Fireball.Draw(spriteBatch);
                WeaponManager.Draw(spriteBatch);
                EffectsManager.Draw(spriteBatch);
                checkTutorialOver();
                spriteBatch.DrawString(pericles14, "Score: " + GameManager.Score.ToString(),
                new Vector2(600, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Health: ",
                new Vector2(10, 5), Color.White);
                spriteBatch.DrawString(pericles142, " W - Move Up, A - Move Left \n S - Move Down, D - Move Right \n Space - Shoot \n Esc - Pause",
                new Vector2(10, 430), Color.White);
                spriteBatch.DrawString(pericles142, "Once you reach a certain score, the boss will spawn \n kill the boss to progress to the next level \n Collect diamonds to enter bonus levels!  ",
                new Vector2(300, 430), Color.White);
                spriteBatch.DrawString(pericles14, "Reach 300 Score!",
                new Vector2(300, 5), Color.White);
                foreach (Enemy enemy in Enemy.enemies)
                {
                    enemy.Draw(spriteBatch, new Rectangle(0, 32, 32, 32), 5);
                }
                foreach (Enemy1 enemy1 in Enemy1.enemies)
                {
                    enemy1.Draw(spriteBatch, new Rectangle(0, 128, 32, 32), 5);
                }
            }
            // Level 1's world is also drawn on its wave-complete screen and on game over, behind
            // their banners.
            if (gameState == GameState.PlayingLevel1
                || gameState == GameState.WaveComplete
                || gameState == GameState.GameOver)
            {
                scrolling1.Draw(spriteBatch);
                scrolling2.Draw(spriteBatch);
                Fireball.Draw(spriteBatch);
                Player.Draw(spriteBatch);
                // Once the boss score is reached, the regular enemies and enemy shots are emptied
                // on every frame, which leaves only the boss on screen. The banner shows while
                // bossTimer is below three seconds, and the boss is drawn once it is above.
                if (GameManager.Score >= 200)
                {
                    Enemy.enemies.Clear();
                    Enemy1.enemies.Clear();
                    WeaponManager.shotsEnemy.Clear();
                    if (bossTimer < bossDelay)
                    {
                        spriteBatch.DrawString(pericles14, "B O S S  A P P R O A C H I N G!",
                new Vector2(250, 250), Color.White);
                    }
                    if (bossTimer > bossDelay)
                    {
                        
                        foreach (miniBoss boss in miniBoss.miniBosses)
                        {
                            boss.Draw(spriteBatch, new Rectangle(160, 0, 32, 32), 5);
                        }
                    }
                }
                WeaponManager.Draw(spriteBatch);
                EffectsManager.Draw(spriteBatch);
                // Any state change made here takes effect on the next Update, because the switch
                // has already run for this frame.
                checkPlayerDeath(blackedOut);
                // The "0" format rounds the countdown to a whole number; 412.6 is shown as 413.
                spriteBatch.DrawString(pericles14, gameTimer.ToString("0"),
                new Vector2(380, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Lives: ",
                    new Vector2(10, 460), Color.White);
                spriteBatch.DrawString(pericles14, " x " + Player.lives,
                new Vector2(90, 460), Color.White);
                // The icon sits between the "Lives:" label and the " x n" count drawn on either
                // side of it.
                spriteBatch.Draw(livesIcon, new Rectangle(60, 458, 32, 32), Color.White);
                spriteBatch.DrawString(pericles14, "Score: " + GameManager.Score.ToString(),
                new Vector2(600, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Health: ",
                new Vector2(10, 5), Color.White);
                foreach (Enemy enemy in Enemy.enemies)
                {
                    enemy.Draw(spriteBatch, new Rectangle(0, 32, 32, 32), 5);
                }
                foreach (Enemy1 enemy1 in Enemy1.enemies)
                {
                    enemy1.Draw(spriteBatch, new Rectangle(0, 128, 32, 32), 5);
                }
                
            }
            // Level 2's world, with the boss arriving at 350 points. It uses the same
            // clear-and-banner rule as level 1, but the boss is drawn from a different
            // sprite-sheet row.
            if (gameState == GameState.PlayingLevel2
                || gameState == GameState.WaveComplete2
                || gameState == GameState.GameOver)
            {
                scrolling3.Draw(spriteBatch);
                scrolling4.Draw(spriteBatch);
                Icicle.Draw(spriteBatch);
                Player.Draw(spriteBatch);
                if (GameManager.Score >= 350)
                {
                    EnemyIce.iceEnemy.Clear();
                    EnemyIce2.iceEnemy2.Clear();
                    WeaponManager.shotsEnemy.Clear();
                    if (bossTimer < bossDelay)
                    {
                        spriteBatch.DrawString(pericles14, "B O S S  A P P R O A C H I N G!",
                new Vector2(250, 250), Color.White);
                    }
                    if (bossTimer > bossDelay)
                    {
                        
                        foreach (miniBoss boss in miniBoss.miniBosses)
                        {
                            boss.Draw(spriteBatch, new Rectangle(160, 64, 32, 32), 5);
                        }
                    }
                }
                WeaponManager.Draw(spriteBatch);
                EffectsManager.Draw(spriteBatch);
                checkPlayerDeath2(blackedOut);
                spriteBatch.DrawString(pericles14, gameTimer.ToString("0"),
                new Vector2(380, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Lives: ",
                    new Vector2(10, 460), Color.White);
                spriteBatch.DrawString(pericles14, " x " + Player.lives,
                new Vector2(90, 460), Color.White);
                spriteBatch.Draw(livesIcon, new Rectangle(60, 458, 32, 32), Color.White);
                spriteBatch.DrawString(pericles14, "Score: " + GameManager.Score.ToString(),
                new Vector2(600, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Health: ",
                new Vector2(10, 5), Color.White);
                foreach (EnemyIce enemy in EnemyIce.iceEnemy)
                {
                    enemy.Draw(spriteBatch, new Rectangle(0, 96, 32, 32), 5);
                }
                foreach (EnemyIce2 enemy2 in EnemyIce2.iceEnemy2   )
                {
                    enemy2.Draw(spriteBatch, new Rectangle(0, 192, 32, 32), 5);
                }
            }
            // Level 3's world is also drawn under the final score screen, where the endScore image
            // drawn later covers it.
            if (gameState == GameState.PlayingLevel3
                || gameState == GameState.WaveComplete3
                || gameState == GameState.CreditsScore
                || gameState == GameState.GameOver)
            {
                scrolling5.Draw(spriteBatch);
                scrolling6.Draw(spriteBatch);
                Player.Draw(spriteBatch);
                Meteor.Draw(spriteBatch);
                if (GameManager.Score >= 400)
                {
                    EnemyRock.rockEnemy.Clear();
                    EnemyRock2.rockEnemy2.Clear();
                    WeaponManager.shotsEnemy.Clear();
                    if (bossTimer < bossDelay)
                    {
                        spriteBatch.DrawString(pericles14, "B O S S  A P P R O A C H I N G!",
                new Vector2(250, 250), Color.White);
                    }
                    if (bossTimer > bossDelay)
                    {
                        
                        foreach (RockMiniBoss boss in RockMiniBoss.rockMiniBosses)
                        {
                            boss.Draw(spriteBatch, new Rectangle(160, 96, 32, 32), 5);
                        }
                    }
                }
                WeaponManager.Draw(spriteBatch);
                EffectsManager.Draw(spriteBatch);
                checkPlayerDeath3(blackedOut);
                spriteBatch.DrawString(pericles14, gameTimer.ToString("0"),
                new Vector2(380, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Lives: ",
                    new Vector2(10, 460), Color.White);
                spriteBatch.DrawString(pericles14, " x " + Player.lives,
                new Vector2(90, 460), Color.White);
                spriteBatch.Draw(livesIcon, new Rectangle(60, 458, 32, 32), Color.White);
                spriteBatch.DrawString(pericles14, "Score: " + GameManager.Score.ToString(),
                new Vector2(600, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Health: ",
                new Vector2(10, 5), Color.White);
                foreach (EnemyRock enemy in EnemyRock.rockEnemy)
                {
                    enemy.Draw(spriteBatch, new Rectangle(0, 64, 32, 32), 5);
                }
                foreach (EnemyRock2 enemy2 in EnemyRock2.rockEnemy2)
                {
                    enemy2.Draw(spriteBatch, new Rectangle(0, 160, 32, 32), 5);
                }
            }
            // Bonus level 1 draws level 1's enemies and fireballs over its own backgrounds. Its
            // banner shows during the first two seconds, and the boss rule starts at 100 points.
            if (gameState == GameState.BonusLevel1
                || gameState == GameState.WaveComplete4
                || gameState == GameState.GameOver)
            {
                scrolling7.Draw(spriteBatch);
                scrolling8.Draw(spriteBatch);
                if (bonusTimer < bonusDelay)
                {
                    spriteBatch.DrawString(pericles14, "B O N U S  L E V E L  1!",
            new Vector2(250, 250), Color.White);
                }
                Fireball.Draw(spriteBatch);
                Player.Draw(spriteBatch);
                if (GameManager.Score >= 100)
                {
                    Enemy.enemies.Clear();
                    Enemy1.enemies.Clear();
                    WeaponManager.shotsEnemy.Clear();
                    if (bossTimer < bossDelay)
                    {
                        spriteBatch.DrawString(pericles14, "B O S S  A P P R O A C H I N G!",
                new Vector2(250, 250), Color.White);
                    }
                    if (bossTimer > bossDelay)
                    {
                        
                        foreach (miniBoss boss in miniBoss.miniBosses)
                        {
                            boss.Draw(spriteBatch, new Rectangle(160, 0, 32, 32), 5);
                        }
                    }
                }
                WeaponManager.Draw(spriteBatch);
                EffectsManager.Draw(spriteBatch);
                checkPlayerDeath4(blackedOut);
                spriteBatch.DrawString(pericles14, gameTimer.ToString("0"),
                new Vector2(380, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Lives: ",
                    new Vector2(10, 460), Color.White);
                spriteBatch.DrawString(pericles14, " x " + Player.lives,
                new Vector2(90, 460), Color.White);
                spriteBatch.Draw(livesIcon, new Rectangle(60, 458, 32, 32), Color.White);
                spriteBatch.DrawString(pericles14, "Score: " + GameManager.Score.ToString(),
                new Vector2(600, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Health: ",
                new Vector2(10, 5), Color.White);
                foreach (Enemy enemy in Enemy.enemies)
                {
                    enemy.Draw(spriteBatch, new Rectangle(0, 32, 32, 32), 5);
                }
                foreach (Enemy1 enemy1 in Enemy1.enemies)
                {
                    enemy1.Draw(spriteBatch, new Rectangle(0, 128, 32, 32), 5);
                }
            }
            // Bonus level 2 draws level 2's enemies and icicles, shows its banner for two seconds,
            // and starts the boss rule at 150 points.
            if (gameState == GameState.BonusLevel2
                || gameState == GameState.WaveComplete5
                || gameState == GameState.GameOver)
            {
                scrolling9.Draw(spriteBatch);
                scrolling10.Draw(spriteBatch);
                if (bonusTimer < bonusDelay)
                {
                    spriteBatch.DrawString(pericles14, "B O N U S  L E V E L  2!",
            new Vector2(250, 250), Color.White);
                }
                Icicle.Draw(spriteBatch);
                Player.Draw(spriteBatch);
                if (GameManager.Score >= 150)
                {
                    EnemyIce.iceEnemy.Clear();
                    EnemyIce2.iceEnemy2.Clear();
                    WeaponManager.shotsEnemy.Clear();
                    if (bossTimer < bossDelay)
                    {
                        spriteBatch.DrawString(pericles14, "B O S S  A P P R O A C H I N G!",
                new Vector2(250, 250), Color.White);
                    }
                    if (bossTimer > bossDelay)
                    {
                        
                        foreach (miniBoss boss in miniBoss.miniBosses )
                        {
                            boss.Draw(spriteBatch, new Rectangle(160, 64, 32, 32), 5);
                        }
                    }
                }
                WeaponManager.Draw(spriteBatch);
                EffectsManager.Draw(spriteBatch);
                checkPlayerDeath5(blackedOut);
                spriteBatch.DrawString(pericles14, gameTimer.ToString("0"),
                new Vector2(380, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Lives: ",
                    new Vector2(10, 460), Color.White);
                spriteBatch.DrawString(pericles14, " x " + Player.lives,
                new Vector2(90, 460), Color.White);
                spriteBatch.Draw(livesIcon, new Rectangle(60, 458, 32, 32), Color.White);
                spriteBatch.DrawString(pericles14, "Score: " + GameManager.Score.ToString(),
                new Vector2(600, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Health: ",
                new Vector2(10, 5), Color.White);
                foreach (EnemyIce enemy in EnemyIce.iceEnemy)
                {
                    enemy.Draw(spriteBatch, new Rectangle(0, 96, 32, 32), 5);
                }
                foreach (EnemyIce2 enemy2 in EnemyIce2.iceEnemy2)
                {
                    enemy2.Draw(spriteBatch, new Rectangle(0, 192, 32, 32), 5);
                }
            }
            // Bonus level 3 draws level 3's enemies and meteors, shows its banner for two seconds,
            // and starts the boss rule at 300 points; it is also drawn under the final score
            // screen.
            if (gameState == GameState.BonusLevel3
                || gameState == GameState.WaveComplete6
                || gameState == GameState.CreditsScore
                || gameState == GameState.GameOver)
            {
                scrolling11.Draw(spriteBatch);
                scrolling12.Draw(spriteBatch);
                if (bonusTimer < bonusDelay)
                {
                    spriteBatch.DrawString(pericles14, "B O N U S  L E V E L  3!",
            new Vector2(250, 250), Color.White);
                }
                Player.Draw(spriteBatch);
                Meteor.Draw(spriteBatch);
                if (GameManager.Score >= 300)
                {
                    EnemyRock.rockEnemy.Clear();
                    EnemyRock2.rockEnemy2.Clear();
                    WeaponManager.shotsEnemy.Clear();
                    if (bossTimer < bossDelay)
                    {
                        spriteBatch.DrawString(pericles14, "B O S S  A P P R O A C H I N G!",
                new Vector2(250, 250), Color.White);
                    }
                    if (bossTimer > bossDelay)
                    {
                        
                        foreach (RockMiniBoss boss in RockMiniBoss.rockMiniBosses)
                        {
                            boss.Draw(spriteBatch, new Rectangle(160, 96, 32, 32), 5);
                        }
                    }
                }
                WeaponManager.Draw(spriteBatch);
                EffectsManager.Draw(spriteBatch);
                checkPlayerDeath6(blackedOut);
                spriteBatch.DrawString(pericles14, gameTimer.ToString("0"),
                new Vector2(380, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Lives: ",
                    new Vector2(10, 460), Color.White);
                spriteBatch.DrawString(pericles14, " x " + Player.lives,
                new Vector2(90, 460), Color.White);
                spriteBatch.Draw(livesIcon, new Rectangle(60, 458, 32, 32), Color.White);
                spriteBatch.DrawString(pericles14, "Score: " + GameManager.Score.ToString(),
                new Vector2(600, 5), Color.White);
                spriteBatch.DrawString(pericles14, "Health: ",
                new Vector2(10, 5), Color.White);
                foreach (EnemyRock enemy in EnemyRock.rockEnemy)
                {
                    enemy.Draw(spriteBatch, new Rectangle(0, 64, 32, 32), 5);
                }
                foreach (EnemyRock2 enemy2 in EnemyRock2.rockEnemy2)
                {
                    enemy2.Draw(spriteBatch, new Rectangle(0, 160, 32, 32), 5);
                }
            }
            // Setting bonusTimer to 3 keeps it above the two-second bonusDelay, so the bonus
            // banners drawn above stay hidden on later game-over frames. Entering a bonus level
            // sets it back to 0.
            if (gameState == GameState.GameOver)
            {
                bonusTimer = 3;
                spriteBatch.DrawString(pericles14, "G A M E    O V E R !",
                new Vector2(300, 250), Color.White);
                spriteBatch.DrawString(pericles14, "Final Score: " + overallScore.ToString("0"),
                new Vector2(300, 300), Color.White);
            }
            // The level banner is drawn over the frozen level, and the boss list is emptied here
            // so the next level starts without the old boss.
            if (gameState == GameState.WaveComplete)
            {
                spriteBatch.DrawString(pericles14, "L E V E L   1   C O M P L E T E D !",
                new Vector2(250, 250), Color.White);
                miniBoss.miniBosses.Clear();
            }
            if (gameState == GameState.WaveComplete2)
            {
                spriteBatch.DrawString(pericles14, "L E V E L   2   C O M P L E T E D !",
                new Vector2(250, 250), Color.White);
                miniBoss.miniBosses.Clear();
            }
            // Level 3's boss lives in the RockMiniBoss list, so that list is the one emptied.
            if (gameState == GameState.WaveComplete3)
            {
                spriteBatch.DrawString(pericles14, "L E V E L   3   C O M P L E T E D !",
                new Vector2(250, 250), Color.White);
                RockMiniBoss.rockMiniBosses.Clear();
            }
            // The bonus completion screens empty the boss list that belongs to their level in the
            // same way.
            if (gameState == GameState.WaveComplete4)
            {
                spriteBatch.DrawString(pericles14, "B O N U S  L E V E L  1   C O M P L E T E D !",
                new Vector2(250, 250), Color.White);
                miniBoss.miniBosses.Clear();
            }
            if (gameState == GameState.WaveComplete5)
            {
                spriteBatch.DrawString(pericles14, "B O N U S  L E V E L  2   C O M P L E T E D !",
                new Vector2(250, 250), Color.White);
                miniBoss.miniBosses.Clear();
            }
            if (gameState == GameState.WaveComplete6)
            {
                spriteBatch.DrawString(pericles14, "B O N U S  L E V E L  3   C O M P L E T E D !",
                new Vector2(250, 250), Color.White);
                RockMiniBoss.rockMiniBosses.Clear();
            }
            if (gameState == GameState.TutorialOver)
            {
                spriteBatch.DrawString(pericles14, "T U T O R I A L    O V E R",
                new Vector2(250, 250), Color.White);
            }
            if (gameState == GameState.PlayingCredits)
            {
                spriteBatch.Draw(creditsPage, Camera.WorldRectangle, Color.White);
                backButton.Draw(spriteBatch);
            }
            // The pause overlay is drawn after the level content so it sits on top. Its buttons
            // are the ones Update polls while paused.
            if (paused == true)
            {
                spriteBatch.Draw(pausedTexture, pausedRectangle, Color.White);
                resumeButton.Draw(spriteBatch);
                quitButton.Draw(spriteBatch);
            }
            // The video is drawn full screen with the skip hint in the top right. Only the
            // cutscene state draws this, and nothing else draws in that state.
            if (gameState == GameState.PlayingCutscene)
            {
                spriteBatch.Draw(cutsceneTexture, cutsceneRectangle, Color.White);
                spriteBatch.DrawString(pericles14, "Press [SPACE] to skip...",
                new Vector2(550, 10), Color.White);
            }
            // The end image fills the screen over the backgrounds drawn earlier, and the
            // congratulation text and final score are written on top.
            if (gameState == GameState.CreditsScore)
            {
                spriteBatch.Draw(endScore, Camera.WorldRectangle, Color.White);
                spriteBatch.DrawString(pericles14, "Congratulations! ",
                new Vector2(300, 10), Color.White);
                spriteBatch.DrawString(pericles14, "You have proven yourself that you, and the Earth, are worthy.",
                new Vector2(50, 450), Color.White);
                spriteBatch.DrawString(pericles14, "Final Score: " + overallScore.ToString("0"),
                new Vector2(250, 200), Color.White);
            }
            
            // Every draw this frame goes through the one batch, so nothing is drawn after End.
            spriteBatch.End();
            
            base.Draw(gameTime);
        }
    }
}
