/*
 * Checks the opening: a new game plays the 800 by 500 cutscene with the title song queued. It
 * stays in the cutscene for 30 frames, then goes to the title screen on the next frame. That
 * happens once Space is held or once the video has finished on its own.
 */
using System.Threading;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace AlliedGalaxies.Tests
{
    public class StartTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Start_PlaysTheCutsceneWithTitleMusic_ThenShowsTheTitle(bool skip) => GameThread.Play(game =>
        {
            VideoPlayer player = (VideoPlayer)game["cutscenePlayer"];
            Assert.Equal("PlayingCutscene", game.State);
            Assert.Equal(MediaState.Playing, player.State);
            Assert.Equal(800, player.GetTexture().Width);
            Assert.Equal(500, player.GetTexture().Height);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Assert.Same(game["titleSong"], MediaPlayer.Queue.ActiveSong);

            game.Step(30);
            Assert.Equal("PlayingCutscene", game.State);

            // Hold writes to the keyboard's static key list, so the next Step reads Space as
            // pressed.
            if (skip)
                TestGame.Hold(Keys.Space);
            else
                while (player.State == MediaState.Playing)
                    Thread.Sleep(100);
            game.Step();
            Assert.Equal("TitleScreen", game.State);
            Assert.Equal(MediaState.Stopped, player.State);
        });
    }
}
