/*
 * Stand-in for XNA's Video and VideoPlayer, which MonoGame declares but does not implement on
 * DesktopGL. Game1 names them inside namespace AlliedGalaxies, so these classes take their place.
 * The video stays real content built by the pipeline (H264Importer, VideoProcessor): VideoReader
 * reads what that .xnb holds, and VideoPlayer plays for the video's duration and hands out a blank
 * frame of the video's size. Nothing is decoded.
 */
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace AlliedGalaxies
{
    class Video
    {
        public GraphicsDevice GraphicsDevice;
        public TimeSpan Duration;
        public int Width;
        public int Height;
    }

    class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            Video video = new Video();
            video.GraphicsDevice = ((IGraphicsDeviceService)input.ContentManager.ServiceProvider
                .GetService(typeof(IGraphicsDeviceService))).GraphicsDevice;
            input.ReadObject<string>(); // the .mp4's path: nothing is decoded
            video.Duration = TimeSpan.FromMilliseconds(input.ReadObject<int>());
            video.Width = input.ReadObject<int>();
            video.Height = input.ReadObject<int>();
            input.ReadObject<float>(); // frames per second
            input.ReadObject<int>(); // soundtrack type
            return video;
        }
    }

    class VideoPlayer
    {
        Video video;
        Texture2D frame;
        Stopwatch clock = new Stopwatch();

        // Puts VideoReader in the place of MonoGame's reader, which this platform cannot run. A
        // disposed Game clears the readers put in, so each new player puts it in again.
        public VideoPlayer()
        {
            ContentTypeReaderManager.ClearTypeCreators();
            ContentTypeReaderManager.AddTypeCreator("Microsoft.Xna.Framework.Content.VideoReader", () => new VideoReader());
        }

        public MediaState State
        {
            get
            {
                if (!clock.IsRunning || clock.Elapsed >= video.Duration)
                    return MediaState.Stopped;
                return MediaState.Playing;
            }
        }

        public void Play(Video newVideo)
        {
            video = newVideo;
            frame = new Texture2D(video.GraphicsDevice, video.Width, video.Height);
            frame.SetData(new Color[video.Width * video.Height]);
            clock.Restart();
        }

        public void Stop()
        {
            clock.Reset();
        }

        public Texture2D GetTexture()
        {
            return frame;
        }
    }
}
