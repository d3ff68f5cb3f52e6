/*
 * Plays background music, one random track at a time, inside the root's music container. A track
 * that ends starts another; a failed one is removed without retry. Whether music is playing is
 * told by whether the container holds an element, and Stop or a restart empties it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Cyvavio.Model;
using System.Windows.Resources;

namespace Cyvavio
{
    public class Music
    {
        private static ModelLocator model = ModelLocator.GetInstance();

        public static void Play()
        {
            Play(false);
        }

        public static void Play(bool restart)
        {
            if (restart)
            {
                model.Root.MusicContainer.Children.Clear();
            }
            if (model.Settings.MusicVolume > 0)
            {
                // A non-empty container means a track is already playing, so a plain Play call
                // leaves it running.
                if (model.Root.MusicContainer.Children.Count == 0)
                {
                    string url = string.Format("/Music/{0}.mp3", model.Random.Next(1, 11));

                    MediaElement soundFile = new MediaElement();
                    model.Root.MusicContainer.Children.Add(soundFile);
                    // The setting is divided by ten, so a setting of 5 gives volume 0.5.
                    soundFile.Volume = model.Settings.MusicVolume / 10d;
                    soundFile.AutoPlay = false;
                    soundFile.MediaOpened += (ss, ee) =>
                    {
                        soundFile.Play();
                    };
                    // Clearing first empties the container, so the following Play call creates a
                    // new element with a newly picked track.
                    soundFile.MediaEnded += (ss, ee) =>
                    {
                        model.Root.MusicContainer.Children.Clear();
                        Music.Play();
                    };
                    soundFile.MediaFailed += (ss, ee) =>
                    {
                        model.Root.MusicContainer.Children.Clear();
                    };
                    // Source is set only after the handlers are attached, so opening, ending and
                    // failure are all handled.
                    soundFile.Source = new Uri(url, UriKind.Relative);
                }
           }
        }

        public static void Stop()
        {
            model.Root.MusicContainer.Children.Clear();
        }
    }
}
