/*
 * Checks menus and controls through the running game. Title buttons lead to their screens, back
 * and the credits timer return to the title, and the tutorial moves, shoots, sends enemies and
 * ends at 300 points. Other tests cover pause, the gamepad input methods, music, menu button
 * fading and clicking, and player speed and bounds. Some tests call private members by reflection
 * through the helpers at the end.
 */
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace AlliedGalaxies.Tests
{
    public class MenuTests
    {
        [Theory]
        [InlineData("playButton", "PlayingLevel1")]
        [InlineData("tutorialButton", "PlayingTutorial")]
        [InlineData("creditsButton", "PlayingCredits")]
        [InlineData("controlsButton", "PlayingControls")]
        public void Title_EachButtonLeadsToItsScreen(string button, string screen) => GameThread.Play(game =>
        {
            game.Press(button);
            Assert.Equal(screen, game.State);
        });

        [Theory]
        [InlineData("creditsButton")]
        [InlineData("controlsButton")]
        public void ControlsAndCredits_BackReturnsToTheTitle(string button) => GameThread.Play(game =>
        {
            game.Press(button);
            game.Click("backButton");
            game.Step();
            Assert.Equal("TitleScreen", game.State);
        });

        [Fact]
        public void Credits_ReturnToTheTitleByThemselvesAfter15Seconds() => GameThread.Play(game =>
        {
            game.Press("creditsButton");
            // The credits hold for 14.5 seconds and have left by 15.
            game.Seconds(14.5);
            Assert.Equal("PlayingCredits", game.State);
            game.Seconds(0.5);
            Assert.Equal("TitleScreen", game.State);
        });

        [Fact]
        public void Tutorial_MovesShootsBringsEnemies_AndEndsAtExactly300() => GameThread.Play(game =>
        {
            game.Press("tutorialButton");
            Vector2 start = Player.BaseSprite.WorldLocation;
            // D and S move the player right and down; Space fires.
            TestGame.Hold(Keys.D, Keys.S, Keys.Space);
            game.Seconds(0.25);
            Assert.True(Player.BaseSprite.WorldLocation.X > start.X && Player.BaseSprite.WorldLocation.Y > start.Y);
            Assert.NotEmpty(WeaponManager.Shots);

            TestGame.Hold();
            game.Seconds(1);
            Assert.NotEmpty(Enemy.enemies);
            Assert.NotEmpty(Enemy1.enemies);

            // Running out of health in the tutorial refills it without costing one of the five
            // lives.
            Player.health = 0;
            game.Step();
            Assert.Equal(100, Player.health);
            Assert.Equal(5, Player.lives);

            // Clearing shots keeps a hit from adding 10 points before the score is checked at
            // exactly 300.
            WeaponManager.Shots.Clear();
            GameManager.Score = 300;
            game.Step();
            Assert.Equal("TutorialOver", game.State);
            game.Seconds(3);
            Assert.Equal("TitleScreen", game.State);
        });

        [Fact]
        public void Pause_EscHoldsTheLevel_ResumeGoesOn_QuitCloses() => GameThread.Play(game =>
        {
            game.Press("playButton");
            TestGame.Hold(Keys.Escape);
            game.Step();
            Assert.True((bool)game["paused"]);

            Vector2 at = Player.BaseSprite.WorldLocation;
            TestGame.Hold(Keys.D);
            // Held movement does nothing while paused.
            game.Seconds(0.5);
            Assert.Equal(at, Player.BaseSprite.WorldLocation);

            game.Click("resumeButton");
            // Two steps after resume, the still-held D key has moved the player right.
            game.Step(2);
            Assert.False((bool)game["paused"]);
            Assert.True(Player.BaseSprite.WorldLocation.X > at.X);

            TestGame.Hold(Keys.Escape);
            game.Step();
            game.Click("quitButton");
            game.Step();
            Assert.True(game.Exited);
        });

        [Fact]
        public void GamePad_LeftStickMoves_XFires()
        {
            GamePadState pad = new GamePadState(new GamePadThumbSticks(new Vector2(0, 1), Vector2.Zero),
                new GamePadTriggers(), new GamePadButtons(Buttons.X), new GamePadDPad());
            // The stick's upward Y of 1 becomes a screen move of -1, since screen Y grows
            // downward. The X button fires straight right, and an empty pad gives no shot.
            Assert.Equal(new Vector2(0, -1), PlayerInput("handleGamePadMovement", pad));
            Assert.Equal(new Vector2(1, 0), PlayerInput("handleGamePadShots", pad));
            Assert.Equal(Vector2.Zero, PlayerInput("handleGamePadShots", new GamePadState()));
        }

        [Fact]
        public void Music_LevelSongOnPlay_SilenceInTheTutorial() => GameThread.Play(game =>
        {
            game.Press("playButton");
            Assert.Same(game["fireSong"], MediaPlayer.Queue.ActiveSong);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            game.Press("tutorialButton");
            // Going to the tutorial stops the music.
            Assert.Equal(MediaState.Stopped, MediaPlayer.State);
        });

        [Fact]
        public void MenuButton_FadesWhileHovered_ClickedOnlyUnderTheMouse() => GameThread.Play(game =>
        {
            menuButton button = new menuButton((Microsoft.Xna.Framework.Graphics.Texture2D)game["btnPlay"], game.GraphicsDevice);
            button.setPosition(new Vector2(650, 330));
            SoundEffect click = (SoundEffect)game["clickEffect"];
            MouseState over = Mouse(660, 335, ButtonState.Released);

            button.Update(over, click);
            // Hovering lowers alpha by 3 each update: 255 to 252. After 84 more updates it reaches
            // 0 (85 times 3 is 255), and then it climbs back to 3.
            Assert.Equal(252, Alpha(button));
            for (int i = 0; i < 84; i++)
                button.Update(over, click);
            Assert.Equal(0, Alpha(button));
            button.Update(over, click);
            Assert.Equal(3, Alpha(button));
            Assert.False(button.isClicked);

            // A press away from the button is ignored. A press over it sets isClicked, and a later
            // update away clears it.
            button.Update(Mouse(100, 100, ButtonState.Pressed), click);
            Assert.False(button.isClicked);
            button.Update(Mouse(660, 335, ButtonState.Pressed), click);
            Assert.True(button.isClicked);

            button.Update(Mouse(100, 100, ButtonState.Released), click);
            Assert.False(button.isClicked);
            // The three updates since alpha was 3 have each added 3, reaching 12.
            Assert.Equal(12, Alpha(button));
        });

        [Fact]
        public void Player_MovesAt400PixelsASecond_AndStaysInTheWorld() => GameThread.Play(game =>
        {
            SoundEffect gun = (SoundEffect)game["gunEffect"];
            GameTime tenth = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.1));
            Player.BaseSprite.WorldLocation = new Vector2(300, 250);
            TestGame.Hold(Keys.W, Keys.A);
            Player.Update(tenth, gun);
            // At 400 pixels per second for 0.1 seconds the diagonal move is 40 pixels, about 28.28
            // on each axis, so the player ends near (271.72, 221.72).
            Assert.Equal(300 - 40 / MathF.Sqrt(2), Player.BaseSprite.WorldLocation.X, 3);
            Assert.Equal(250 - 40 / MathF.Sqrt(2), Player.BaseSprite.WorldLocation.Y, 3);

            TestGame.Hold();
            Player.BaseSprite.WorldLocation = new Vector2(-50, 1000);
            Player.Update(tenth, gun);
            // Positions are clamped: (-50, 1000) becomes (0, 410), and (900, -20) becomes (768,
            // 50). This bounds X to 0–768 and Y to 50–410.
            Assert.Equal(new Vector2(0, 410), Player.BaseSprite.WorldLocation);
            Player.BaseSprite.WorldLocation = new Vector2(900, -20);
            Player.Update(tenth, gun);
            Assert.Equal(new Vector2(768, 50), Player.BaseSprite.WorldLocation);
        });

        /// <summary>
        /// Calls a private static Player method that maps a pad state to a direction.
        /// </summary>
        static Vector2 PlayerInput(string method, GamePadState pad) =>
            (Vector2)typeof(Player).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { pad });

        static MouseState Mouse(int x, int y, ButtonState left) =>
            new MouseState(x, y, 0, left, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);

        /// <summary>
        /// Reads the private colour field to get the button's alpha.
        /// </summary>
        static int Alpha(menuButton button) =>
            ((Color)typeof(menuButton).GetField("colour", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(button)).A;
    }
}
