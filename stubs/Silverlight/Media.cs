// Stand-in for the Silverlight runtime: colours, brushes and MediaElement (opens files under Application.SiteFolder).
using System;
using System.Globalization;
using System.IO;

namespace System.Windows.Media
{
	public partial struct Color
	{
		public byte A { get; set; }
		public byte R { get; set; }
		public byte G { get; set; }
		public byte B { get; set; }

		public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color { A = a, R = r, G = g, B = b }; }

		public static bool operator ==(Color x, Color y) { return x.A == y.A && x.R == y.R && x.G == y.G && x.B == y.B; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color && (Color)o == this; }
		public override int GetHashCode() { return (A << 24) | (R << 16) | (G << 8) | B; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B); }
	}

	public sealed partial class Colors
	{
		private static Color C(uint argb) { return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb); }
		public static Color Black { get { return C(0xFF000000); } }
		public static Color Blue { get { return C(0xFF0000FF); } }
		public static Color DarkGray { get { return C(0xFFA9A9A9); } }
		public static Color Gray { get { return C(0xFF808080); } }
		public static Color Red { get { return C(0xFFFF0000); } }
		public static Color Transparent { get { return C(0x00FFFFFF); } }
		public static Color White { get { return C(0xFFFFFFFF); } }
	}

	public abstract partial class Brush : DependencyObject
	{
	}

	public sealed partial class SolidColorBrush : Brush
	{
		public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(SolidColorBrush), null);

		public SolidColorBrush() { }
		public SolidColorBrush(Color color) { Color = color; }

		public Color Color { get; set; }

		public override string ToString() { return Color.ToString(); }
	}

	public enum Stretch
	{
		None, Fill, Uniform, UniformToFill
	}

	public abstract partial class TileBrush : Brush
	{
		public Stretch Stretch { get; set; } = Stretch.Fill;
	}

	public sealed partial class ImageBrush : TileBrush
	{
		public ImageSource ImageSource { get; set; }
	}

	public abstract partial class ImageSource : DependencyObject
	{
	}
}

namespace System.Windows.Controls
{
	public enum MediaElementState
	{
		Closed, Opening, Buffering, Playing, Paused, Stopped, Individualizing, AcquiringLicense
	}

	/// <summary>No sound: a source is opened when its file exists (a relative URI like "/Music/3.mp3" under
	/// Application.SiteFolder, or a file: URI), else MediaFailed is raised. Play/Pause/Stop keep CurrentState;
	/// the stand-in helper End() plays the media to its end.</summary>
	public sealed partial class MediaElement : FrameworkElement
	{
		private Uri source;
		private MediaElementState state;

		public bool AutoPlay { get; set; } = true;
		public double Volume { get; set; } = 0.5;
		/// <summary>
		/// Playback never advances this value. It changes only when set, or when Stop or a new
		/// Source resets it to zero, whereas Silverlight moves it forward while playing.
		/// </summary>
		public TimeSpan Position { get; set; }
		public Duration NaturalDuration { get; private set; } = Duration.Automatic;

		/// <summary>Stand-in only: the local file that was opened, or null.</summary>
		public string OpenedFile { get; private set; }

		public MediaElementState CurrentState
		{
			get { return state; }
			private set
			{
				if (state == value)
					return;
				state = value;
				RoutedEventHandler h = CurrentStateChanged;
				if (h != null)
					Application.Guard(() => h(this, new RoutedEventArgs { OriginalSource = this }));
			}
		}

		public Uri Source
		{
			get { return source; }
			set
			{
				source = value;
				OpenedFile = null;
				Position = TimeSpan.Zero;
				if (value == null)
				{
					CurrentState = MediaElementState.Closed;
					return;
				}
				// Opening finishes before the setter returns, so MediaOpened or MediaFailed, and
				// autoplay, all happen inside it. Silverlight opens media asynchronously and
				// raises them later.
				CurrentState = MediaElementState.Opening;
				string file = LocalFile(value);
				if (file != null && File.Exists(file))
					Opened(file);
				else
					Failed(new FileNotFoundException("AG_E_NETWORK_ERROR", file ?? value.OriginalString));
			}
		}

		public event RoutedEventHandler MediaOpened;
		public event RoutedEventHandler MediaEnded;
		public event EventHandler<ExceptionRoutedEventArgs> MediaFailed;
		public event RoutedEventHandler CurrentStateChanged;

		private static string LocalFile(Uri uri)
		{
			if (uri.IsAbsoluteUri)
				return uri.IsFile ? uri.LocalPath : null;
			string path = uri.OriginalString.Split('?')[0].TrimStart('/');
			if (path.Length == 0 || path.Contains(".."))
				return null;
			return Path.Combine(Application.SiteFolder, path.Replace('/', Path.DirectorySeparatorChar));
		}

		/// <summary>Opens media from a stream.</summary>
		public void SetSource(Stream stream)
		{
			source = null;
			OpenedFile = null;
			CurrentState = MediaElementState.Opening;
			// The stream's data is never read, so any readable stream counts as opened.
			// Silverlight raises MediaFailed when the data is not playable media.
			if (stream != null && stream.CanRead)
				Opened(null);
			else
				Failed(new ArgumentException("stream"));
		}

		private void Opened(string file)
		{
			OpenedFile = file;
			// NaturalDuration is always zero here, unlike Silverlight, where it holds the opened
			// media's real length.
			NaturalDuration = new Duration(TimeSpan.Zero);
			CurrentState = MediaElementState.Stopped;
			RoutedEventHandler h = MediaOpened;
			if (h != null)
				Application.Guard(() => h(this, new RoutedEventArgs { OriginalSource = this }));
			if (AutoPlay && CurrentState == MediaElementState.Stopped)
				Play();
		}

		private void Failed(Exception ex)
		{
			CurrentState = MediaElementState.Closed;
			EventHandler<ExceptionRoutedEventArgs> h = MediaFailed;
			if (h != null)
				Application.Guard(() => h(this, new ExceptionRoutedEventArgs(ex) { OriginalSource = this }));
		}

		public void Play()
		{
			if (state != MediaElementState.Closed && state != MediaElementState.Opening)
				CurrentState = MediaElementState.Playing;
		}

		public void Stop()
		{
			if (state != MediaElementState.Closed && state != MediaElementState.Opening)
			{
				Position = TimeSpan.Zero;
				CurrentState = MediaElementState.Stopped;
			}
		}

		/// <summary>Stand-in helper: the playing media reaches its end (state Paused, MediaEnded raised). False when nothing plays.</summary>
		public bool End()
		{
			if (state != MediaElementState.Playing)
				return false;
			CurrentState = MediaElementState.Paused;
			RoutedEventHandler h = MediaEnded;
			if (h != null)
				Application.Guard(() => h(this, new RoutedEventArgs { OriginalSource = this }));
			return true;
		}

		/// <summary>Leaving the tree stops the media, as in Silverlight.</summary>
		internal override void OnUnloadedInternal()
		{
			Stop();
		}
	}
}
