using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlliedGalaxies.Tests
{
    /// <summary>
    /// MonoGame binds graphics to the thread that made the first GraphicsDevice, so every game
    /// in the tests runs on this one thread.
    /// </summary>
    static class GameThread
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static GameThread()
        {
            new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
        }

        public static void Play(Action<TestGame> test)
        {
            ExceptionDispatchInfo failure = null;
            using ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try
                {
                    using TestGame game = new TestGame();
                    test(game);
                }
                catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                finally { done.Set(); }
            });
            done.Wait();
            failure?.Throw();
        }
    }

    /// <summary>
    /// Game1 started as Program starts it, then stepped one 60th of a second at a time
    /// </summary>
    class TestGame : Game1
    {
        static readonly TimeSpan frame = TimeSpan.FromSeconds(1 / 60.0);
        TimeSpan total;

        public TestGame()
        {
            Player.lives = 5;
            GameManager.runningTotalScore = 0;
            EnemyIce.iceEnemy.Clear();
            EnemyIce2.iceEnemy2.Clear();
            EnemyRock.rockEnemy.Clear();
            EnemyRock2.rockEnemy2.Clear();
            RockMiniBoss.rockMiniBosses.Clear();
            Icicle.iceList.Clear();
            Meteor.meteors.Clear();
            Static(typeof(WeaponManager), "rand", new Random());
            Hold();
            RunOneFrame();
            GameManager.StartNewGame();
        }

        public void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                total += frame;
                GameTime time = new GameTime(total, frame);
                Update(time);
                Draw(time);
            }
        }

        public void Seconds(double seconds) => Step((int)Math.Ceiling(seconds * 60) + 1);

        public object this[string field]
        {
            get => typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            set
            {
                FieldInfo info = typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
                info.SetValue(this, info.FieldType.IsEnum ? Enum.Parse(info.FieldType, (string)value) : value);
            }
        }

        public string State
        {
            get => this["gameState"].ToString();
            set => this["gameState"] = value;
        }

        /// <summary>
        /// What a mouse click on the button leaves behind
        /// </summary>
        public void Click(string button) => ((menuButton)this[button]).isClicked = true;

        /// <summary>
        /// Clicks a button of the title screen and lets the game go on to its screen
        /// </summary>
        public void Press(string button)
        {
            State = "TitleScreen";
            Click(button);
            Step(2);
        }

        public bool Exited => (bool)typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);

        /// <summary>
        /// Holds these keys down, as the window's key events do
        /// </summary>
        public static void Hold(params Keys[] keys)
        {
            List<Keys> down = (List<Keys>)Static(typeof(Keyboard), "_keys");
            down.Clear();
            down.AddRange(keys);
        }

        public static object Static(Type type, string field, object value = null)
        {
            FieldInfo info = type.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
            if (value != null)
                info.SetValue(null, value);
            return info.GetValue(null);
        }
    }
}
